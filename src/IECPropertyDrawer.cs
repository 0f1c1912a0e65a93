/*
 * Measures and draws one column of boxed text rows. Each visible item in the display properties
 * gives one row, holding either its header label or the component value that its DisplayElement
 * selects. The measure methods return the widest text plus 10 as width, and font height plus 5 per
 * visible row as height. The draw and print methods walk the same items in order, draw each string
 * and box it, stepping down by that row height. Header cells take their width from MeasureHeader;
 * component cells take it from the tag width plus a caller-given offset. Null arguments yield an
 * empty Size or no drawing.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Norrarel
{
	public class IECPropertyDrawer
	{	
		/// <summary>
		/// Only the two measure methods use this, to get text width; the draw methods measure with
		/// the Graphics object instead.
		/// </summary>
		private StringDrawer sd = new StringDrawer();

		public IECPropertyDrawer()
		{
		}

		/// <summary>
		/// Picks the same value string for each item as DrawIEC, so the returned height matches the
		/// column DrawIEC draws. The width comes from the text, while DrawIEC sizes its cells by
		/// the tag width instead.
		/// </summary>
		public Size MeasureIEC(IElectricComponents iec, Font font, Graphics g, QuadroDisplayPropertyes properties)
		{
			if (font == null)
			{
				return new Size();
			}
			if (iec == null)
			{
				return new Size();
			}			
			if (g == null)
			{
				return new Size();
			}			
			if (properties == null)
			{
				return new Size();
			}			
			
			int maxvalue = 0;
			int o = 0;
			// Vertical gap per row. It matches the 5 pixels that the draw and print methods add
			// below each row, so measured and drawn heights agree.
			float gap = 5;
			string toshow = "";
			bool itemVisible;

			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				// Reset on each item, so a DisplayElement with no case leaves an empty string,
				// which still adds a row when visible.
				toshow = "";
				itemVisible = qdi.Visible;
				switch(qdi.DisplayElement)
				{
					case QuadroDisplayTypes.CadutaDiTesnsione:
						// Each selected property must be non-null, since Clone is called on it;
						// Clone on a string returns the same instance.
						toshow = iec.CDTlCDTt.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceArticolo:
						toshow = iec.CodiceArticolo.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceMorsetti:
						toshow = iec.CodiceMorsetti.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteImpiego:
						toshow = iec.CorrenteImpiego.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteNominale:
						toshow = iec.CorrenteNominale.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteRegolata:
						toshow = iec.CorrenteRegolata.Clone() as string;
						break;
					case QuadroDisplayTypes.FasiLinea:
						toshow = iec.FasiLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.IdiffTdiff:
						toshow = iec.IDiffTDiff.Clone() as string;
						break;
					case QuadroDisplayTypes.KuKc:
						toshow = iec.KuKc.Clone() as string;
						break;
					case QuadroDisplayTypes.LunghezzaLinea:
						toshow = iec.LunghezzaLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.ModuloDifferenziale:
						toshow = iec.ModuloDifferenziale.Clone() as string;
						break;
					case QuadroDisplayTypes.PortataFase:
						toshow = iec.PortataFase.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaEffettiva:
						toshow = iec.PotenzaEffettiva.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaTotale:
						toshow = iec.PotenzaTotale.Clone() as string;
						break;
					case QuadroDisplayTypes.PotereInterruzione:
						toshow = iec.PotereInterruzione.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneFase:
						toshow = iec.SezioneFase.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneNeutro:
						toshow = iec.SezioneNeutro.Clone() as string;
						break;
					case QuadroDisplayTypes.SezionePE:
						toshow = iec.SezionePE.Clone() as string;
						break;
					case QuadroDisplayTypes.Nome:
						toshow = iec.Text.Clone() as string;
						break;
					default:
						break;
				}

				if (itemVisible)
				{
					SizeF nesize = (SizeF)sd.MeasureString(g, toshow, font);
					// Only the width comes from the measured text. The height is replaced by the
					// font height, so every row has the same height whatever its text.
					nesize = new SizeF(nesize.Width, font.Height);
					int n_x = (int)System.Math.Ceiling(nesize.Width);
					int n_y = (int)System.Math.Ceiling(nesize.Height);
			
					if (n_x > maxvalue)
					{
						maxvalue = n_x;
					}
					
					o += (int)gap + n_y; 
				}
			}
			// Adds 10 pixels of horizontal margin. Example: with a 13-pixel font and three visible
			// rows whose widest text measures 57.3, the result is (58 + 10, 3 × (5 + 13)) = (68,
			// 54). With no visible items it is (10, 0).
			return new Size(maxvalue + 10, o);
		}
		
		/// <summary>
		/// Same computation as MeasureIEC, run over the items' header labels, and it needs no
		/// component. DrawHeader and PrintHeader call it to get their cell width.
		/// </summary>
		public Size MeasureHeader(Font font, Graphics g, QuadroDisplayPropertyes properties)
		{
			if (font == null)
			{
				return new Size();
			}			
			if (g == null)
			{
				return new Size();
			}			
			if (properties == null)
			{
				return new Size();
			}			
			int maxvalue = 0;
			int o = 0;
			float gap = 5;
			string toshow = "";
			bool itemVisible;
			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				// Header rows show DisplayText for every item, whatever its DisplayElement.
				toshow = qdi.DisplayText;
				itemVisible = qdi.Visible;
				if (itemVisible)
				{
					SizeF nesize = (SizeF)sd.MeasureString(g, toshow, font);
					nesize = new SizeF(nesize.Width, font.Height);
					int n_x = (int)System.Math.Ceiling(nesize.Width);
					int n_y = (int)System.Math.Ceiling(nesize.Height);
			
					if (n_x > maxvalue)
					{
						maxvalue = n_x;
					}
					o += (int)gap + n_y; 
				}
			}
			return new Size(maxvalue + 10, o);
		}

		/// <summary>
		/// Draws the component's visible values top-down from Startingpos, one boxed cell per row.
		/// Passing the same properties object as the header keeps rows aligned, because both loops
		/// skip the same invisible items in the same order.
		/// </summary>
		public void DrawIEC(IElectricComponents iec, Font font, Graphics g, Point Startingpos, QuadroDisplayPropertyes properties, int ofssetbetweencomponentshor)
		{
			if (font == null)
			{
				return;
			}
			if (iec == null)
			{
				return;
			}			
			if (g == null)
			{
				return;
			}			
			if (properties == null)
			{
				return;
			}			
			
			// The y coordinate of the current row's top edge, starting at Startingpos.Y.
			int o =  Startingpos.Y;
			string toshow = "";
			bool itemVisible;
			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				toshow = "";
				itemVisible = qdi.Visible;

				// There is no default case here, unlike MeasureIEC, but toshow was reset above, so
				// an unmatched element still draws an empty row.
				switch(qdi.DisplayElement)
				{
					case QuadroDisplayTypes.CadutaDiTesnsione:
						toshow = iec.CDTlCDTt.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceArticolo:
						toshow = iec.CodiceArticolo.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceMorsetti:
						toshow = iec.CodiceMorsetti.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteImpiego:
						toshow = iec.CorrenteImpiego.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteNominale:
						toshow = iec.CorrenteNominale.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteRegolata:
						toshow = iec.CorrenteRegolata.Clone() as string;
						break;
					case QuadroDisplayTypes.FasiLinea:
						toshow = iec.FasiLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.IdiffTdiff:
						toshow = iec.IDiffTDiff.Clone() as string;
						break;
					case QuadroDisplayTypes.KuKc:
						toshow = iec.KuKc.Clone() as string;
						break;
					case QuadroDisplayTypes.LunghezzaLinea:
						toshow = iec.LunghezzaLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.ModuloDifferenziale:
						toshow = iec.ModuloDifferenziale.Clone() as string;
						break;
					case QuadroDisplayTypes.PortataFase:
						toshow = iec.PortataFase.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaEffettiva:
						toshow = iec.PotenzaEffettiva.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaTotale:
						toshow = iec.PotenzaTotale.Clone() as string;
						break;
					case QuadroDisplayTypes.PotereInterruzione:
						toshow = iec.PotereInterruzione.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneFase:
						toshow = iec.SezioneFase.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneNeutro:
						toshow = iec.SezioneNeutro.Clone() as string;
						break;
					case QuadroDisplayTypes.SezionePE:
						toshow = iec.SezionePE.Clone() as string;
						break;
					case QuadroDisplayTypes.Nome:
						toshow = iec.Text.Clone() as string;
						break;
				}

				if (itemVisible)
				{
					// The text sits at the cell's top-left corner with no padding and is not
					// clipped to the box.
					g.DrawString(toshow, font, Brushes.Black, new PointF(Startingpos.X, o));
					SizeF nesize = g.MeasureString(toshow, font);
					// The measured height is replaced; rows use the font height, as in MeasureIEC.
					nesize = new SizeF(nesize.Width, font.Height);
					IECTag t = iec.Tag;
					int n_y = (int)System.Math.Ceiling(nesize.Height);
					// The cell width is the offset plus the tag's width, not the text width, so a
					// long value can extend past the right border.
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X, o + n_y + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o + n_y + 5)); 
					// Advancing by font height plus 5 before drawing the bottom line makes that
					// line the next row's top line, which the next row draws again.
					o += (int)n_y + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o));
				}
			}
		}
		
		/// <summary>
		/// Performs the same steps as DrawIEC on the given Graphics, so both produce identical
		/// rows.
		/// </summary>
		public void PrintIEC(IElectricComponents iec, Font font, Graphics g, Point Startingpos, QuadroDisplayPropertyes properties, int ofssetbetweencomponentshor)
		{
			if (font == null)
			{
				return;
			}
			if (iec == null)
			{
				return;
			}			
			if (g == null)
			{
				return;
			}			
			if (properties == null)
			{
				return;
			}			
			
			int o =  Startingpos.Y;
			string toshow = "";
			bool itemVisible;

			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				toshow = "";
				itemVisible = qdi.Visible;
				switch(qdi.DisplayElement)
				{
					case QuadroDisplayTypes.CadutaDiTesnsione:
						toshow = iec.CDTlCDTt.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceArticolo:
						toshow = iec.CodiceArticolo.Clone() as string;
						break;
					case QuadroDisplayTypes.CodiceMorsetti:
						toshow = iec.CodiceMorsetti.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteImpiego:
						toshow = iec.CorrenteImpiego.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteNominale:
						toshow = iec.CorrenteNominale.Clone() as string;
						break;
					case QuadroDisplayTypes.CorrenteRegolata:
						toshow = iec.CorrenteRegolata.Clone() as string;
						break;
					case QuadroDisplayTypes.FasiLinea:
						toshow = iec.FasiLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.IdiffTdiff:
						toshow = iec.IDiffTDiff.Clone() as string;
						break;
					case QuadroDisplayTypes.KuKc:
						toshow = iec.KuKc.Clone() as string;
						break;
					case QuadroDisplayTypes.LunghezzaLinea:
						toshow = iec.LunghezzaLinea.Clone() as string;
						break;
					case QuadroDisplayTypes.ModuloDifferenziale:
						toshow = iec.ModuloDifferenziale.Clone() as string;
						break;
					case QuadroDisplayTypes.PortataFase:
						toshow = iec.PortataFase.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaEffettiva:
						toshow = iec.PotenzaEffettiva.Clone() as string;
						break;
					case QuadroDisplayTypes.PotenzaTotale:
						toshow = iec.PotenzaTotale.Clone() as string;
						break;
					case QuadroDisplayTypes.PotereInterruzione:
						toshow = iec.PotereInterruzione.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneFase:
						toshow = iec.SezioneFase.Clone() as string;
						break;
					case QuadroDisplayTypes.SezioneNeutro:
						toshow = iec.SezioneNeutro.Clone() as string;
						break;
					case QuadroDisplayTypes.SezionePE:
						toshow = iec.SezionePE.Clone() as string;
						break;
					case QuadroDisplayTypes.Nome:
						toshow = iec.Text.Clone() as string;
						break;
				}

				if (itemVisible)
				{
					g.DrawString(toshow, font, Brushes.Black, new PointF(Startingpos.X, o));
					SizeF nesize = g.MeasureString(toshow, font);
					nesize = new SizeF(nesize.Width, font.Height);
					IECTag t = iec.Tag;
					int n_y = (int)System.Math.Ceiling(nesize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X, o + n_y + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o + n_y + 5)); 
					o += (int)n_y + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + ofssetbetweencomponentshor + t.Size.Width, o));
				}
			}
		}

		/// <summary>
		/// Draws the visible header labels as boxed rows starting at Startingpos, one per item.
		/// These match the rows DrawIEC draws for the same properties.
		/// </summary>
		public void DrawHeader(Font font, Graphics g, Point Startingpos, QuadroDisplayPropertyes properties)
		{
			if (font == null)
			{
				return;
			}
			if (g == null)
			{
				return;
			}
			if (properties == null)
			{
				return;
			}
			
			// The width is measured over all visible labels before drawing, so every header cell
			// gets the same width: the widest label plus 10.
			Size s = MeasureHeader(font, g, properties);
			int o =  Startingpos.Y;
			string toshow = "";	
			bool itemVisible;
			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				toshow = qdi.DisplayText;
				itemVisible = qdi.Visible;
				if (itemVisible)
				{
					g.DrawString(toshow, font, Brushes.Black, new PointF(Startingpos.X, o));
					SizeF nesize = g.MeasureString(toshow, font);
					nesize = new SizeF(nesize.Width, font.Height);
					int n_y = (int)System.Math.Ceiling(nesize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + s.Width, o));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X, o + n_y + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + s.Width, o), new Point(Startingpos.X + s.Width, o + n_y + 5)); 
					o += (int)n_y + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + s.Width, o));
				}
			}
		}
		
		/// <summary>
		/// Performs the same steps as DrawHeader; the cell width still comes from MeasureHeader.
		/// </summary>
		public void PrintHeader(Font font, Graphics g, Point Startingpos, Size DrawingSize, QuadroDisplayPropertyes properties)
		{
			if (font == null)
			{
				return;
			}
			if (g == null)
			{
				return;
			}
			if (properties == null)
			{
				return;
			}
			
			Size s = MeasureHeader(font, g, properties);
			int o =  Startingpos.Y;
			string toshow = "";	
			bool itemVisible;
			foreach (QuadroDisplayItem qdi in properties.DisplayItems)
			{
				toshow = qdi.DisplayText;
				itemVisible = qdi.Visible;
				if (itemVisible)
				{
					g.DrawString(toshow, font, Brushes.Black, new PointF(Startingpos.X, o));
					SizeF nesize = g.MeasureString(toshow, font);
					nesize = new SizeF(nesize.Width, font.Height);
					int n_y = (int)System.Math.Ceiling(nesize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + s.Width, o));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X, o + n_y + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + s.Width, o), new Point(Startingpos.X + s.Width, o + n_y + 5)); 
					o += (int)n_y + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, o), new Point(Startingpos.X + s.Width, o));
				}
			}
		}
	}
}
