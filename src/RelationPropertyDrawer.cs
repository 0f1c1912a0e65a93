/*
 * Lays out a two-part table for a relation display, where each visible entry in a
 * RelationDisplayPropertyes list becomes one row holding either its label (DisplayText) or the
 * matching value read from a QuadroMeasures. The Measure methods add up row sizes to find the box
 * a column needs, and the Draw and Print methods then render the rows top to bottom as black text
 * inside black border lines. Every row is font.Height plus 5 pixels tall, and a column is its
 * widest visible text plus 10 pixels wide. The header renderers call MeasureHeader themselves for
 * their width, while the value renderers take the width from the caller's compSize, such as a Size
 * returned by MeasureText.
 */
#region Using directives

using System;
using System.Drawing;

#endregion

namespace Norrarel
{
	public class RelationPropertyDrawer
	{
    	/// <summary>
    	/// Text measurer used only by MeasureText and MeasureHeader; of its result only the width
    	/// is kept. The draw and print methods measure with g.MeasureString instead.
    	/// </summary>
    	StringDrawer sd=new StringDrawer();
		
    	public RelationPropertyDrawer(){}
		
		/// <summary>
		/// Returns the size of the value column for one QuadroMeasures, or an empty Size when font,
		/// g or properties is null. Example: two visible rows measuring 40 and 62 pixels wide with
		/// a font height of 13 give a width of 62 + 10 = 72 and a height of 2 * (13 + 5) = 36.
		/// </summary>
		public Size MeasureText(QuadroMeasures Measures, Font font,Graphics g, RelationDisplayPropertyes properties)
		{
			if (font == null){return new Size();}
			if (g == null){return new Size();}
			if (properties == null){return new Size();}
			// wi tracks the widest visible row and he the running total of row heights.
			int wi = 0;
			int he = 0;
			string text;
			bool visible;
			SizeF textSize;
			int wd;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
			{
				// Reset on every pass, so an item whose DisplayElement matches no case is measured
				// as an empty string rather than as the previous item's value.
				text="";
				visible=item.Visible;
				// Maps each DisplayElement to the QuadroMeasures member of the same name, and the
				// same mapping appears in DrawMeasure and PrintMeasure. A new display type must be
				// added to all three switches, or it shows as an empty row.
				switch (item.DisplayElement)
				{
					case RelationDisplayTypes.Altezza:
						text=Measures.Altezza.Clone() as string;
						break;
					case RelationDisplayTypes.BackUp:
						text=Measures.BackUp.Clone() as string;
						break;
					case RelationDisplayTypes.CorrenteNominale:
						text=Measures.CorrenteNominale.Clone() as string;
						break;
					case RelationDisplayTypes.DissipazioneTermica:
						text=Measures.DissipazioneTermica.Clone() as string;
						break;
					case RelationDisplayTypes.Larghezza:
						text=Measures.Larghezza.Clone() as string;
						break;
					case RelationDisplayTypes.Morsetti:
						text=Measures.Morsetti.Clone() as string;
						break;
					case RelationDisplayTypes.NomeQuadro:
						text=Measures.NomeQuadro.Clone() as string;
						break;
					case RelationDisplayTypes.Note:
						text=Measures.Note.Clone() as string;
						break;
					case RelationDisplayTypes.PiProtezioneNorma:
						text=Measures.PiProtezioneNorma.Clone() as string;
						break;
					case RelationDisplayTypes.PotereInterruzione:
						text=Measures.PotereInterruzione.Clone() as string;
						break;
					case RelationDisplayTypes.Profondita:
						text=Measures.Profondita.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneMinima:
						text=Measures.SezioneMinima.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneNeutro:
						text=Measures.SezioneNeutro.Clone() as string;
						break;
					case RelationDisplayTypes.SezionePE:
						text=Measures.SezionePE.Clone() as string;
						break;
					case RelationDisplayTypes.TensioneEsercizio:
						text=Measures.TensioneEsercizio.Clone() as string;
						break;
					case RelationDisplayTypes.TipoChiusura:
						text=Measures.TipoChiusura.Clone() as string;
						break;
					case RelationDisplayTypes.TipoDistribuzione:
						text=Measures.TipoDistribuzione.Clone() as string;
						break;
					case RelationDisplayTypes.TipoInvolucro:
						text=Measures.TipoInvolucro.Clone() as string;
						break;
					case RelationDisplayTypes.TipoLaterale:
						text=Measures.TipoLaterale.Clone() as string;
						break;
					case RelationDisplayTypes.TipoPorta:
						text=Measures.TipoPorta.Clone() as string;
						break;
					// The two numeric members are turned into text with ToString so they go
					// through the same measuring as the string members.
					case RelationDisplayTypes.NumeroFile:
						int file=Measures.NumeroFile;
						text=file.ToString().Clone() as string;
						break;
					case RelationDisplayTypes.NumeroModuli18mm:
						text=Measures.NumeroModuli18mm.ToString().Clone() as string;
						break;
				}
				// Hidden items still pass through the switch above but add nothing to the width or
				// height.
				if (visible) {
					textSize=(SizeF) sd.MeasureString(g,text, font);
					// Height is replaced by font.Height, so a row's height depends only on the
					// font and matches the rule the draw and print methods use when stepping down.
					textSize = new SizeF(textSize.Width, font.Height);
					wd= (int)Math.Ceiling(textSize.Width);
					hd= (int)Math.Ceiling(textSize.Height);
					if (wd > wi) { wi = wd; }

					// The 5 pixels of padding per row match the hd + 5 step that the renderers add
					// to minY. Changing one without the other makes the drawn rows overrun or fall
					// short of the measured box.
					he = he + 5 + hd ;
				}
			}			
			// The 10 extra pixels of width are added even when no item is visible, so an empty
			// list yields a size of (10, 0).
			return new Size((wi + 10), he);
		}
		
		/// <summary>
		/// Same sizing as MeasureText, but measures the labels in item.DisplayText, so no
		/// QuadroMeasures is needed.
		/// </summary>
		public Size MeasureHeader(Font font,Graphics g, RelationDisplayPropertyes properties)
		{
			if (font == null){return new Size();}
			if (g == null){return new Size();}
			if (properties == null){return new Size();}
			int wi = 0;
			int he = 0;
			string text;
			bool visible;
			SizeF textSize;
			int wd;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
			{
				
				text=item.DisplayText;
				visible=item.Visible;
				if (visible) {
					textSize=(SizeF) sd.MeasureString(g,text, font);
					textSize = new SizeF(textSize.Width, font.Height);
					wd= (int)Math.Ceiling(textSize.Width);
					hd= (int)Math.Ceiling(textSize.Height);
					if (wd > wi) { wi = wd; }

					he = he + 5 + hd ;
				}
			}			
			return new Size((wi + 10), he);
		}
		
		/// <summary>
		/// Draws the label column with its top-left corner at Startingpos. Each row's text sits 3
		/// pixels below the row's top, and the row is framed by a top line, left and right borders
		/// hd + 5 tall, and a bottom line. Each row's bottom line falls on the same y as the next
		/// row's top line.
		/// </summary>
		public void DrawHeader(Font font,Graphics g, Point Startingpos, RelationDisplayPropertyes properties)
		{
			if (font == null){return;}
			if (g == null){return;}
			if (properties == null){return;}
			// The width comes from MeasureHeader, so horizontal lines run across the widest label
			// plus 10 pixels and the right border lines up for every row.
			Size size=MeasureHeader(font,g,properties);
			int minY = Startingpos.Y;
			string text;
			bool visible;
			SizeF textSize;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
			{
				
				text=item.DisplayText;
				visible=item.Visible;
				if (visible) {
					g.DrawString(text, font, Brushes.Black, 
								new PointF(Startingpos.X, minY + 3));
					// Height is measured again here, but the next line overwrites it with
					// font.Height. Only the font decides the row step.
					textSize = g.MeasureString(text, font);
					textSize = new SizeF(textSize.Width, font.Height);
					hd= (int)Math.Ceiling(textSize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + size.Width, minY));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X, minY + hd + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + size.Width, minY), new Point(Startingpos.X + size.Width, minY + hd + 5));
					// Example: Startingpos.Y = 20 and font height 13 put the first text at y = 23
					// and the borders from 20 to 38, so the next row starts at 38.
					minY += hd + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + size.Width, minY));

				}
			}
			
		}
		
		/// <summary>
		/// Draws the value column for one QuadroMeasures. Only compSize.Width is used, to size the
		/// horizontal lines and place the right border. The height is set by the rows themselves.
		/// </summary>
		public void DrawMeasure(QuadroMeasures Measures,Font font,Graphics g, Point Startingpos, Size compSize, RelationDisplayPropertyes properties)
		{
			if (font == null){return;}
			if (Measures == null){return;}
			if (g == null){return;}
			if (properties == null){return;}
			int minY = Startingpos.Y;
			string text;
			bool visible;
			SizeF textSize;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
			{
				// Cleared per item so that an unmatched DisplayElement draws an empty framed row
				// instead of repeating the previous value.
				text="";
				visible=item.Visible;
				switch (item.DisplayElement)
				{
					case RelationDisplayTypes.Altezza:
						text=Measures.Altezza.Clone() as string;
						break;
					case RelationDisplayTypes.BackUp:
						text=Measures.BackUp.Clone() as string;
						break;
					case RelationDisplayTypes.CorrenteNominale:
						text=Measures.CorrenteNominale.Clone() as string;
						break;
					case RelationDisplayTypes.DissipazioneTermica:
						text=Measures.DissipazioneTermica.Clone() as string;
						break;
					case RelationDisplayTypes.Larghezza:
						text=Measures.Larghezza.Clone() as string;
						break;
					case RelationDisplayTypes.Morsetti:
						text=Measures.Morsetti.Clone() as string;
						break;
					case RelationDisplayTypes.NomeQuadro:
						text=Measures.NomeQuadro.Clone() as string;
						break;
					case RelationDisplayTypes.Note:
						text=Measures.Note.Clone() as string;
						break;
					case RelationDisplayTypes.PiProtezioneNorma:
						text=Measures.PiProtezioneNorma.Clone() as string;
						break;
					case RelationDisplayTypes.PotereInterruzione:
						text=Measures.PotereInterruzione.Clone() as string;
						break;
					case RelationDisplayTypes.Profondita:
						text=Measures.Profondita.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneMinima:
						text=Measures.SezioneMinima.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneNeutro:
						text=Measures.SezioneNeutro.Clone() as string;
						break;
					case RelationDisplayTypes.SezionePE:
						text=Measures.SezionePE.Clone() as string;
						break;
					case RelationDisplayTypes.TensioneEsercizio:
						text=Measures.TensioneEsercizio.Clone() as string;
						break;
					case RelationDisplayTypes.TipoChiusura:
						text=Measures.TipoChiusura.Clone() as string;
						break;
					case RelationDisplayTypes.TipoDistribuzione:
						text=Measures.TipoDistribuzione.Clone() as string;
						break;
					case RelationDisplayTypes.TipoInvolucro:
						text=Measures.TipoInvolucro.Clone() as string;
						break;
					case RelationDisplayTypes.TipoLaterale:
						text=Measures.TipoLaterale.Clone() as string;
						break;
					case RelationDisplayTypes.TipoPorta:
						text=Measures.TipoPorta.Clone() as string;
						break;
					case RelationDisplayTypes.NumeroFile:
						int file=Measures.NumeroFile;
						text=file.ToString().Clone() as string;
						break;
					case RelationDisplayTypes.NumeroModuli18mm:
						text=Measures.NumeroModuli18mm.ToString().Clone() as string;
						break;
				}
				// Hidden items take up no vertical space, so rows here line up with the header
				// column only if both use the same properties list.
				if (visible) {
					g.DrawString(text, font, Brushes.Black, 
								new PointF(Startingpos.X, minY + 3));
					textSize = g.MeasureString(text, font);
					textSize = new SizeF(textSize.Width, font.Height);
					hd= (int)Math.Ceiling(textSize.Height);
					// Lines span compSize.Width rather than the text width. Passing a width
					// smaller than a value's text lets that text run past the right border.
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + compSize.Width, minY));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X, minY + hd + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + compSize.Width, minY),
													new Point(Startingpos.X + compSize.Width, minY + hd + 5));
					// Row step is font.Height + 5, the same as in MeasureText, so the drawn column
					// ends where the measured height says.
					minY += hd + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + compSize.Width, minY));

				}
			}
		}
		
		/// <summary>
		/// Follows the same steps as DrawHeader: it sizes by MeasureHeader and steps each visible
		/// label down by font.Height + 5 inside a box of border lines.
		/// </summary>
		public void PrintHeader(Font font,Graphics g, Point Startingpos, RelationDisplayPropertyes properties)
		{
			if (font == null){return;}
			if (g == null){return;}
			if (properties == null){return;}
			// Width taken from the labels, so all horizontal lines and the right border share one
			// x extent.
			Size size=MeasureHeader(font,g,properties);
			int minY = Startingpos.Y;
			string text;
			bool visible;
			SizeF textSize;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
				
			{
				
				text=item.DisplayText;
				visible=item.Visible;
				if (visible) {
					g.DrawString(text, font, Brushes.Black, 
								new PointF(Startingpos.X, minY + 3));
					textSize = g.MeasureString(text, font);
					textSize = new SizeF(textSize.Width, font.Height);
					hd= (int)Math.Ceiling(textSize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + size.Width, minY));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X, minY + hd + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + size.Width, minY), new Point(Startingpos.X + size.Width, minY + hd + 5));
					minY += hd + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + size.Width, minY));

				}
			}
			
		}
		
		/// <summary>
		/// Follows the same steps as DrawMeasure, reading each value with the same switch and
		/// framing it with lines compSize.Width wide.
		/// </summary>
		public void PrintMeasure(QuadroMeasures Measures,Font font,Graphics g, Point Startingpos, Size compSize, RelationDisplayPropertyes properties)
		{
			if (font == null){return;}
			if (Measures == null){return;}
			if (g == null){return;}
			if (properties == null){return;}
			int minY = Startingpos.Y;
			string text;
			bool visible;
			SizeF textSize;
			int hd;
			foreach (RelationDisplayItem item in properties.DisplayItems)
			{
				// Reset so an unmatched DisplayElement prints as an empty framed row.
				text="";
				visible=item.Visible;
				switch (item.DisplayElement)
				{
					case RelationDisplayTypes.Altezza:
						text=Measures.Altezza.Clone() as string;
						break;
					case RelationDisplayTypes.BackUp:
						text=Measures.BackUp.Clone() as string;
						break;
					case RelationDisplayTypes.CorrenteNominale:
						text=Measures.CorrenteNominale.Clone() as string;
						break;
					case RelationDisplayTypes.DissipazioneTermica:
						text=Measures.DissipazioneTermica.Clone() as string;
						break;
					case RelationDisplayTypes.Larghezza:
						text=Measures.Larghezza.Clone() as string;
						break;
					case RelationDisplayTypes.Morsetti:
						text=Measures.Morsetti.Clone() as string;
						break;
					case RelationDisplayTypes.NomeQuadro:
						text=Measures.NomeQuadro.Clone() as string;
						break;
					case RelationDisplayTypes.Note:
						text=Measures.Note.Clone() as string;
						break;
					case RelationDisplayTypes.PiProtezioneNorma:
						text=Measures.PiProtezioneNorma.Clone() as string;
						break;
					case RelationDisplayTypes.PotereInterruzione:
						text=Measures.PotereInterruzione.Clone() as string;
						break;
					case RelationDisplayTypes.Profondita:
						text=Measures.Profondita.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneMinima:
						text=Measures.SezioneMinima.Clone() as string;
						break;
					case RelationDisplayTypes.SezioneNeutro:
						text=Measures.SezioneNeutro.Clone() as string;
						break;
					case RelationDisplayTypes.SezionePE:
						text=Measures.SezionePE.Clone() as string;
						break;
					case RelationDisplayTypes.TensioneEsercizio:
						text=Measures.TensioneEsercizio.Clone() as string;
						break;
					case RelationDisplayTypes.TipoChiusura:
						text=Measures.TipoChiusura.Clone() as string;
						break;
					case RelationDisplayTypes.TipoDistribuzione:
						text=Measures.TipoDistribuzione.Clone() as string;
						break;
					case RelationDisplayTypes.TipoInvolucro:
						text=Measures.TipoInvolucro.Clone() as string;
						break;
					case RelationDisplayTypes.TipoLaterale:
						text=Measures.TipoLaterale.Clone() as string;
						break;
					case RelationDisplayTypes.TipoPorta:
						text=Measures.TipoPorta.Clone() as string;
						break;
					case RelationDisplayTypes.NumeroFile:
						int file=Measures.NumeroFile;
						text=file.ToString().Clone() as string;
						break;
					case RelationDisplayTypes.NumeroModuli18mm:
						text=Measures.NumeroModuli18mm.ToString().Clone() as string;
						break;
				}
				// Only visible items are printed, and each moves minY down by font.Height + 5
				// after its frame is drawn.
				if (visible) {
					g.DrawString(text, font, Brushes.Black, 
								new PointF(Startingpos.X, minY + 3));
					textSize = g.MeasureString(text, font);
					textSize = new SizeF(textSize.Width, font.Height);
					hd= (int)Math.Ceiling(textSize.Height);
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + compSize.Width, minY));
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X, minY + hd + 5));
					g.DrawLine(Pens.Black, new Point(Startingpos.X + compSize.Width, minY),
													new Point(Startingpos.X + compSize.Width, minY + hd + 5));
					minY += hd + 5;
					g.DrawLine(Pens.Black, new Point(Startingpos.X, minY), new Point(Startingpos.X + compSize.Width, minY));

				}
			}	
		}
		
	}
	
}
