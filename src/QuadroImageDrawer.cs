/*
 * Lays out a tree of components, each with a bitmap, a terminal code and a cable count, as a
 * top-down diagram. It can draw onto a given Graphics surface or split the tree across page
 * bitmaps for printing. Screen drawing makes recursive passes per panel: it measures per-level row
 * sizes and attaches a fresh IECTag to each component, places components in pre-order with their
 * wires, then draws end lines and a property table row beneath. Printing measures once per panel,
 * fills portrait pages with PrePrintComponent, lets AdjustPages recompute row positions, renders
 * with DrawPages and rotates landscape pages. The passes share state through instance fields such
 * as maxsizeforlevel, RecursiveCounter, MaxSize, drawingGraphics and the tags stored on the
 * components, so measuring must precede placement.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Norrarel.QuadroDrawer;
using Norrarel.ToolsPrograms.QuadroDrawer.Print;

namespace Norrarel
{
    public class QuadroImageDrawer
    {

		#region properties
		
		/// <summary>
		/// Horizontal gap in pixels added after a component's reserved width when DrawComponent
		/// advances actualDrawingPoint.X.
		/// </summary>
		const int ofssetbetweencomponentshor = 30;

        /// <summary>
        /// Vertical gap in pixels between level rows; SumPreviousY adds it after every level
        /// height, and DrawComponent and DrawEndLine use it for the room left under components and
        /// for the length of the end drop.
        /// </summary>
        const int ofssetbetweencomponentsvert = 30;

        const int lineendincrement = 30;

		/// <summary>
		/// Vertical gap between the bottom of one panel's property table and the top of the next
		/// panel when Draw or Export handles several panels.
		/// </summary>
		const int spacebetweenquadri = 25;

        /// <summary>
        /// Running maxima for the recursive DetermineMaximumBounds; its wrapper zeroes both before
        /// the walk, so the result reflects only the current tree.
        /// </summary>
        int RecursiveSearchMaxWidth;

        int RecursiveSearchMaxHeight;

        /// <summary>
        /// Deepest Level seen among childless nodes by DetermineMaximumLevel, which resets it to 0
        /// before walking.
        /// </summary>
        int RecursiveSearchMaxlevel = -1;

        /// <summary>
        /// Counter shared by several passes and reset between them: the measuring passes advance it
        /// once per finished child, DrawComponent hands out IDs from it in pre-order starting at 0,
        /// and PrePrintComponent pre-increments it, so printed IDs start at 1 and keep counting
        /// across pages.
        /// </summary>
        int RecursiveCounter;

		/// <summary>
		/// Il Drawing object
		/// </summary>
		System.Drawing.Graphics drawingGraphics;

		/// <summary>
		/// Il font da utilizzare per la visualizzazione dei numeri dei morsetti
		/// </summary>
		Font morsettotextfont = new Font(FontFamily.GenericSerif, 8);

		/// <summary>
		/// Il font da utilizzare per la tabella
		/// </summary>
		Font propertytableitemsfont = new Font(FontFamily.GenericSerif, 10);

		/// <summary>
		/// La profondita massima
		/// </summary>
		int maxlevel;

		/// <summary>
		/// Per stampare la tabella
		/// </summary>
		IECPropertyDrawer IECPD = new IECPropertyDrawer();

		/// <summary>
		/// Le dimensioni masssime dei componenti
		/// </summary>
		Size maxcomponentssizeabs = new Size();

		/// <summary>
		/// Il punto attuale di disegno
		/// </summary>
		Point actualDrawingPoint = new Point();

		/// <summary>
		/// Le dimensioni masssime dei componenti per livello
		/// </summary>
		List<Size> maxsizeforlevel = new List<Size>();

		/// <summary>
		/// Offset
		/// </summary>
		Point offsetPoint = new Point();
		
		/// <summary>
		/// Il punto di inizio del disegno
		/// </summary>
		Point absStartingpoint = new Point(10, 10);

		/// <summary>
		/// Il bounds attuale con max altezza e larghezza
		/// </summary>
		Size MaxSize = new Size();

		/// <summary>
		/// Questa e' la grandezza del rettangolo di disegno e serve principalmente per la stampa
		/// </summary>
		Rectangle DrawingBounds = new Rectangle();

		/// <summary>
		/// Display settings stored by SetSettings and passed unchanged to every IECPropertyDrawer
		/// call; the field is null until SetSettings runs.
		/// </summary>
		QuadroDisplayPropertyes DispProp;
		
		#region Printing section

		#region Settings

		/// <summary>
		/// Lo spazio da riservare sulla parte alta della pagina 
		/// </summary>
		int PrintedSpaceForReferences = 10;

		/// <summary>
		/// Lo spazio da riservare sulla parte alta della pagina per le linee
		/// </summary>
		int PrintedSpaceForLines = 15 + Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEnd.Height;
		
		/// <summary>
		/// L'incremento della linea terminale
		/// </summary>
		int Printlineendincrement = 20;

        /// <summary>
        /// Extra downward shift for printed components; AdjustPages and PrintEndLine add it
        /// together with PrintedSpaceForReferences, 10 + 10 = 20 pixels, and Print subtracts it
        /// from the usable page height.
        /// </summary>
        int PrintFirtsComonentYOffset  = 10;

		#endregion

		private Node PrintedLastNode;
		/// <summary>
		/// Node count of the panel being printed; Print keeps making pages until PrintedItems
		/// reaches it.
		/// </summary>
		private int PrintedTotalNodes;
		private int PrintedTotalPageHeight;
		private int PrintedTotalPageWidth;
		/// <summary>
		/// Nodes placed so far across the pages of the current panel; it also serves as the index
		/// into the flattened node list where the next page starts.
		/// </summary>
		private int PrintedItems;
		/// <summary>
		/// One-based page counter; page 1 triggers the per-level print measurement, and later pages
		/// reuse that result.
		/// </summary>
		private int PrintedPage;
		#endregion

		/// <summary>
		/// Width of the property table measured for the component DrawComponent handled last.
		/// Because actualDrawingPoint.X only grows within one panel, that component is the
		/// rightmost one, and Draw adds this width to MaxSize.Width so the bounds reach past its
		/// bitmap.
		/// </summary>
		private int lastItemPositionWidth;
		#endregion

		#region Drawing Section
		/// <summary>
		/// Questo metodo disegna il quadro su cotrollo specifico
		/// </summary>
		/// <param name="g">La superficie su cui disegnare</param>
		/// <param name="quadro">Il quadro da disegnare</param>
		public void Draw(Graphics g, Quadro quadro, Rectangle drawingBounds, Point StartingPoint)
		{
			// Wraps the single panel in a list so both overloads share one layout path.
			List<Quadro> quadri = new List<Quadro>();
			quadri.Add(quadro);
			this.Draw(g, quadri, drawingBounds, StartingPoint);		
		}

		/// <summary>
		/// Lays out the panels top to bottom on g. Order matters per panel: the per-level
		/// measurement must precede DrawComponent, which reads maxsizeforlevel and the tag sizes.
		/// DrawComponent must in turn precede DrawEnd and DrawTableProp, which read the drawing
		/// points and MaxSize it leaves behind.
		/// </summary>
		public void Draw(Graphics g, List<Quadro> quadri, Rectangle drawingBounds, Point StartingPoint)
		{
			lastItemPositionWidth = 0;
			
			int refposX = StartingPoint.X; int refposY = StartingPoint.Y;

			DrawingBounds = drawingBounds;

			drawingGraphics = g;

			MaxSize = new Size();

			// The surface is cleared before the null check, so a null list still leaves a white
			// surface.
			g.Clear(Color.White);

			Size HeaderSize = IECPD.MeasureHeader(propertytableitemsfont, drawingGraphics, DispProp);

			// Components start to the right of the table header column, which DrawHeader later
			// paints at refposX; for example, starting X 10 and header width 120 put the first
			// component at X 130.
			offsetPoint = new Point(refposX + HeaderSize.Width, refposY);
      
			if (quadri == null) return;
			
			foreach (Quadro quadro in quadri)
			{

				// Horizontal placement restarts at the left edge for every panel, while
				// offsetPoint carries the panel's vertical position.
				actualDrawingPoint = new Point(0, 0);

				RecursiveCounter = 0;

				maxcomponentssizeabs = DetermineMaximumBounds(quadro);

				DetermineMaximumBoundsPerLevel(quadro);

				// The measuring pass leaves the counter at the number of finished children, so it
				// is zeroed again to make DrawComponent number from 0.
				RecursiveCounter = 0;

				DrawComponent(quadro.Tree.RootNode);
				
				DrawEnd(quadro.Tree.RootNode);

				// After DrawEnd, MaxSize.Height is the lowest component bottom plus propoffset.
				// The two additions move past the end-line symbol, whose bottom lies at that
				// height + 35, and past the terminal code text starting at + 40, so the table
				// header starts clear of both.
				MaxSize.Height += ofssetbetweencomponentsvert + Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault.Height + 5;

				MaxSize.Height += (int)g.MeasureString("test", morsettotextfont).Height + 15;

				IECPD.DrawHeader(propertytableitemsfont, drawingGraphics, new Point(refposX, MaxSize.Height), DispProp);

				DrawTableProp(quadro.Tree.RootNode);

				// The table row height comes from the root component's measurement alone and is
				// added once for the whole row.
				MaxSize.Height += IECPD.MeasureIEC(quadro.Tree.RootNode.Tag as IElectricComponents, propertytableitemsfont, drawingGraphics, DispProp).Height;

				MaxSize.Width += lastItemPositionWidth;

				// The next panel starts spacebetweenquadri pixels below this panel's table, at the
				// same X.
				offsetPoint = new Point(refposX + HeaderSize.Width, MaxSize.Height + spacebetweenquadri);
			}
		}

		/// <summary>
		/// Tells whether the rectangle overlaps DrawingBounds; a rectangle that only touches an
		/// edge counts as outside. For bounds (0, 0, 100, 100), a 20-pixel-wide item at X 100 fails
		/// the first test, while one at X 99 passes.
		/// </summary>
		bool InBound(Rectangle itemsize)
		{			
			if (DrawingBounds.Right <= itemsize.X) //Outside on the right
			{
				return false;
			}

			if (DrawingBounds.Bottom <= itemsize.Y) //Outside at the bottom
			{
				return false;
			}

			if (DrawingBounds.X >= itemsize.Right) //Outside on the left
			{
				return false;
			}

			if (DrawingBounds.Y >= itemsize.Bottom) //Outside at the top
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Places node and its subtree in pre-order. The node's position is fixed and stored in its
		/// tag before its wire is drawn and before its children are visited, so DrawConnectionLine
		/// can read the parent's DrawingPoint.
		/// </summary>
		void DrawComponent(Node node)
		{
			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			// All nodes of one level share a row, because Y is the sum of the rows above plus the
			// panel offset. With row heights 40 and 50 and offset Y 10, a level-2 node gets Y = 40
			// + 30 + 50 + 30 + 10 = 160.
			Point drawPoint = new Point(actualDrawingPoint.X + offsetPoint.X, SumPreviousY(node.Level) + offsetPoint.Y);

			// Only the bitmap is clipped to the drawing bounds; the number label below is drawn
			// regardless.
			if (InBound(new Rectangle(drawPoint, component.GraphicComponent.Bitmap.Size)))
			{
				drawingGraphics.DrawImage(component.GraphicComponent.Bitmap, drawPoint);
			}

			IECTag tag = component.Tag;

			tag.DrawingPoint = drawPoint;

			// Post-increment gives the root ID 0, but the label drawn next shows the counter after
			// the increment, so it reads ID + 1.
			tag.ID = RecursiveCounter++;

			component.Tag = tag;
			
			SizeF size = drawingGraphics.MeasureString(RecursiveCounter.ToString(), morsettotextfont);

			drawingGraphics.DrawString(RecursiveCounter.ToString(), morsettotextfont, Brushes.Black, new Point(drawPoint.X + component.GraphicComponent.Bitmap.Width + 5, drawPoint.Y + component.GraphicComponent.Bitmap.Height / 2));
			
			// Room reserved under the component for the end-line drop and its symbol, so
			// MaxSize.Height ends up below them.
			int propoffset = Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault.Height + ofssetbetweencomponentsvert + 5;

			if (MaxSize.Width < drawPoint.X + component.GraphicComponent.Bitmap.Width)
			{
				MaxSize.Width = drawPoint.X + component.GraphicComponent.Bitmap.Width;
			}

			if (MaxSize.Height < drawPoint.Y + component.GraphicComponent.Bitmap.Height + propoffset)
			{
				MaxSize.Height = drawPoint.Y + component.GraphicComponent.Bitmap.Height + propoffset;
			}

			Size propsize = IECPD.MeasureIEC(component, propertytableitemsfont, drawingGraphics, DispProp);

			Size tsize = new Size(component.GraphicComponent.Bitmap.Width + (int)size.Width + 5, component.GraphicComponent.Bitmap.Height);

			// Overwritten per component, so after the traversal it holds the table width of the
			// last component handled; negative measurements are clamped to 0.
			lastItemPositionWidth = propsize.Width;

			if (lastItemPositionWidth < 0) lastItemPositionWidth = 0;

			DrawConnectionLine(node);
           
			// The advance uses the width reserved in the measuring pass, the larger of bitmap plus
			// label and property table, so neighbouring table columns do not overlap. The next
			// component in pre-order, child or sibling, lands to the right.
			actualDrawingPoint.X += component.Tag.Size.Width + ofssetbetweencomponentshor;		
            
			if (node.Child.Count > 0)
			{
                actualDrawingPoint.Y += maxsizeforlevel[node.Level].Height + ofssetbetweencomponentsvert;
			}

			foreach (Node child in node.Child)
			{
                DrawComponent(child);
			}
		}

		/// <summary>
		/// Walks the tree so DrawEndLine can pick out the childless components; it relies on the
		/// drawing points and MaxSize left by a completed DrawComponent pass.
		/// </summary>
		void DrawEnd(Node node)
		{
			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			DrawEndLine(node);

			foreach (Node child in node.Child)
			{
                DrawEnd(child);
			}

		}

		void DrawTableProp(Node node)
		{
			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			DrawTable(node);

			foreach (Node child in node.Child)
			{
                DrawTableProp(child);
			}
		}

		void DrawTable(Node node)
		{
			IElectricComponents component = node.Tag as IElectricComponents;

			IECTag tag = component.Tag;

			// Every table column sits on the same row at MaxSize.Height, under the X of its own
			// component.
			Point tp = new Point(tag.DrawingPoint.X, MaxSize.Height);

			IECPD.DrawIEC(component, propertytableitemsfont, drawingGraphics, tp, DispProp, ofssetbetweencomponentsvert);
		}

		/// <summary>
		/// For a childless component not flagged Leaf, draws a vertical drop from its ending point
		/// to the shared end-line row below the components, then the end symbol, the terminal code
		/// text and one slanted tick per cable.
		/// </summary>
		void DrawEndLine(Node node)
		{
			if (node.Child.Count > 0) return;

			IElectricComponents component = node.Tag as IElectricComponents;

			if (component.Leaf) return;

            Point component_dp = component.Tag.DrawingPoint;

            Point end_sp = component.GraphicComponent.EndingPoint;

            Point component_end = new Point(component_dp.X + end_sp.X, component_dp.Y + end_sp.Y);

			// The drop's end is computed from MaxSize.Height rather than the component's own
			// level, so the open ends of components on different levels line up horizontally.
			Point linedenpoint = new Point(component_end.X, MaxSize.Height + ofssetbetweencomponentsvert - Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault.Height);

			Point Linedenstart = new Point(linedenpoint.X, linedenpoint.Y - ofssetbetweencomponentsvert);

			//Solo una per adesso
			Bitmap LineEnd = Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault;

			int defaultlinee = 0;
			
			try
			{
				// The resource string is parsed as the symbol's horizontal offset from the drop
				// line; a value that does not parse stops drawing with an exception.
				defaultlinee = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefaultS);
			}
			catch
			{
				throw new Exception("Internal error: invalid resource for default end line");
			}

			if (InBound(new Rectangle(new Point(linedenpoint.X - defaultlinee, linedenpoint.Y + 5), LineEnd.Size)))
			{
				drawingGraphics.DrawImage(LineEnd, new Point(linedenpoint.X - defaultlinee, linedenpoint.Y + 5));
			}

			// The terminal code is centred on the drop line, under the symbol.
			SizeF size = drawingGraphics.MeasureString(component.CodiceMorsetti, morsettotextfont);

			if (InBound(new Rectangle(new Point((int)(linedenpoint.X - size.Width / 2f), linedenpoint.Y + 10 + LineEnd.Height), new Size((int)size.Width, (int)size.Height))))
			{
				drawingGraphics.DrawString(component.CodiceMorsetti, morsettotextfont, Brushes.Black, new PointF(linedenpoint.X - size.Width / 2f, linedenpoint.Y + 10 + LineEnd.Height));
			}

			if (InBound(new Rectangle(component_end, new Size(component_end.X + linedenpoint.X, component_end.Y + linedenpoint.Y + 5))))
			{
				drawingGraphics.DrawLine(Pens.Black, component_end, new Point(linedenpoint.X, linedenpoint.Y + 5));
			}

			// a equals ofssetbetweencomponentsvert, 30, so s = floor(30 / 5) = 6: each tick spans
			// 12 pixels across and 6 high, and ticks stack 6 pixels apart downward from
			// Linedenstart.
			int a = linedenpoint.Y - Linedenstart.Y;

			int s = (int)Math.Floor(a / 5.0);

			int py = Linedenstart.Y;

			for (int i = 0; i < component.NumeroCavi; i++)
			{
				Point apoint = new Point(component_end.X - s, py + s);

				Point bpoint = new Point(component_end.X + s, py);

				// The last tick is cut at the line: with s = 6 it ends on the drop line, 3 pixels
				// lower than a full tick's upper end. A NumeroCavi of 0 or less draws no ticks.
				if (i == component.NumeroCavi - 1)
				{
					bpoint.X = component_end.X;
					bpoint.Y += (int)Math.Floor(s / 2.0);
				}

				if (InBound(new Rectangle(apoint, new Size(apoint.X + bpoint.X, apoint.Y + bpoint.Y))))
				{
					drawingGraphics.DrawLine(Pens.Black, apoint, bpoint);
				}

				py += s;
			}
		}

		/// <summary>
		/// Draws an orthogonal three-segment wire from the parent's ending point to this node's
		/// starting point: down to the midpoint height, across, then down. The root, at Level 0
		/// with no parent, gets nothing; a deeper node without a parent throws.
		/// </summary>
		void DrawConnectionLine(Node node)
		{
			Node parentnode = node.Parent;

			if (parentnode == null && node.Level > 0) throw new Exception("Internal error in DrawConnectionLine");

			if (parentnode != null)
			{
				IElectricComponents parentcomponent = node.Parent.Tag as IElectricComponents;

				Point parent_dp = parentcomponent.Tag.DrawingPoint;

				Point parent_ep = parentcomponent.GraphicComponent.EndingPoint;

				Point parent_end = new Point(parent_dp.X + parent_ep.X, parent_dp.Y + parent_ep.Y);

				IElectricComponents component = node.Tag as IElectricComponents;

				Point component_dp = component.Tag.DrawingPoint;

				Point component_sp = component.GraphicComponent.Startingpoint;

				Point component_start = new Point(component_dp.X + component_sp.X, component_dp.Y + component_sp.Y);

				// For example, parent end Y 100 and child start Y 160 give a horizontal run at Y
				// 130.
				int middley = (int)((component_start.Y + parent_end.Y) / 2.0f);
               
				if (InBound(new Rectangle(parent_end, new Size(parent_end.X + component_start.X, parent_end.Y + component_start.Y))))
				{
					drawingGraphics.DrawLine(Pens.Black, new Point(parent_end.X, parent_end.Y), new Point(parent_end.X, middley));

					drawingGraphics.DrawLine(Pens.Black, new Point(parent_end.X, middley), new Point(component_start.X, middley));

					drawingGraphics.DrawLine(Pens.Black, new Point(component_start.X, middley), new Point(component_start.X, component_start.Y));
				}
			}
		}

		#endregion

		#region utility functions

		/// <summary>
		/// Top of a level's row relative to the panel: the heights of all earlier levels, each plus
		/// the 30-pixel gap. level may equal the list count, since only lower indexes are read;
		/// heights 40 and 50 give 0, 70 and 150 for levels 0, 1 and 2.
		/// </summary>
		int SumPreviousY(int level)
		{
			if (level > maxsizeforlevel.Count) throw new Exception("Internal error: SumPrevious error");

			int total = 0;

			for (int i = 0; i < level; i++)
			{
				total += maxsizeforlevel[i].Height + ofssetbetweencomponentsvert;
			}

			return total;
		}

		/// <summary>
		/// Same sum over every level, giving the height of all rows with their gaps.
		/// </summary>
		int SumTotalY()
		{
			int total = 0;

			for (int i = 0; i < maxsizeforlevel.Count; i++)
			{
				total += maxsizeforlevel[i].Height + ofssetbetweencomponentsvert;
			}

			return total;
		}

		/// <summary>
		/// Restituisce le dimensioni massime del quadro, sumano per levelli i componenti piu grandi
		/// </summary>
		/// <returns>le dimensioni massime</returns>
		public Size GetGeneralBounds()
		{
			// MaxSize as left by the last Draw or Export call, including the table row and the
			// last component's table width; before any drawing it is an empty size.
			return MaxSize;
		}

		public void SetSettings(QuadroDisplayPropertyes settings)
		{
			DispProp = settings;
		}

		/// <summary>
		/// Rebuilds maxsizeforlevel with one entry per level from 0 to the deepest, then fills it
		/// and replaces the IECTag on each component, discarding positions from earlier runs.
		/// </summary>
		void DetermineMaximumBoundsPerLevel(Quadro q)
		{
			RecursiveCounter = 0;

			maxsizeforlevel.Clear();

			maxlevel = DetermineMaximumLevel(q);

			for (int i = 0; i <= maxlevel; i++)
			{
				maxsizeforlevel.Add(new Size());   
			}

			DetermineMaximumBoundsPerLevel(q.Tree.RootNode);
		}

		void DetermineMaximumBoundsPerLevel(Node node)
		{
			// Children are handled first and the counter rises after each one, so the value a node
			// sees is the number of children finished before it in the walk.
			foreach (Node child in node.Child)
			{
				DetermineMaximumBoundsPerLevel(child);
				RecursiveCounter++;
			}

			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			// On screen the row width and height follow the bitmap alone; the print variant also
			// counts the label and the table.
			if (component.GraphicComponent.Bitmap.Width > maxsizeforlevel[node.Level].Width)
			{
				maxsizeforlevel[node.Level] = new Size(component.GraphicComponent.Bitmap.Width, maxsizeforlevel[node.Level].Height);               
			}

			if (component.GraphicComponent.Bitmap.Height > maxsizeforlevel[node.Level].Height)
			{
				maxsizeforlevel[node.Level] = new Size(maxsizeforlevel[node.Level].Width, component.GraphicComponent.Bitmap.Height);
			}

			SizeF NoSize = drawingGraphics.MeasureString(RecursiveCounter.ToString(), morsettotextfont);

			Size propsize = IECPD.MeasureIEC(component, propertytableitemsfont, drawingGraphics, DispProp);

			// Reserved width is the bitmap, a 5-pixel gap and the label width measured for the
			// current counter value. For example, bitmap 60x40, label 7 wide and table 50 wide
			// give 72x40; a 90-wide table would give 90x40.
			Size size = new Size(component.GraphicComponent.Bitmap.Width + (int)NoSize.Width + 5, component.GraphicComponent.Bitmap.Height);
            
			Size tsize = size;

			if (tsize.Width < propsize.Width) tsize = new Size(propsize.Width, tsize.Height);

			// A fresh tag holds the ID from the counter, the reserved size and the level;
			// DrawingPoint is set later, during placement.
			IECTag tag = new IECTag();
			tag.ID = RecursiveCounter;
			tag.Size = tsize;
			tag.Level = node.Level;

			component.Tag = tag;
		}
		
		/// <summary>
		/// Largest bitmap width and largest bitmap height anywhere in the tree, found
		/// independently, so they may come from different components.
		/// </summary>
		Size DetermineMaximumBounds(Quadro q)
		{
			RecursiveSearchMaxWidth = 0;

			RecursiveSearchMaxHeight = 0;

			DetermineMaximumBounds(q.Tree.RootNode);

			return new Size(RecursiveSearchMaxWidth, RecursiveSearchMaxHeight);
		}

		void DetermineMaximumBounds(Node node)
		{
			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			if (component.GraphicComponent.Bitmap.Width > RecursiveSearchMaxWidth) RecursiveSearchMaxWidth = component.GraphicComponent.Bitmap.Width;

			if (component.GraphicComponent.Bitmap.Height > RecursiveSearchMaxHeight) RecursiveSearchMaxHeight = component.GraphicComponent.Bitmap.Height;

			foreach (Node child in node.Child)
			{
				DetermineMaximumBounds(child);
			}
		}

		/// <summary>
		/// Deepest Level among childless nodes, starting from 0, so a lone root yields 0 and the
		/// per-level list gets one entry.
		/// </summary>
		int DetermineMaximumLevel(Quadro q)
		{
			RecursiveSearchMaxlevel = 0;

			DetermineMaximumLevel(q.Tree.RootNode);

			return RecursiveSearchMaxlevel;
		}

		void DetermineMaximumLevel(Node node)
		{
			if (node.Child.Count == 0)
			{
				if (node.Level > RecursiveSearchMaxlevel)
				{
					RecursiveSearchMaxlevel = node.Level;
				}
			}
			else
			{
				foreach (Node child in node.Child)
				{
					DetermineMaximumLevel(child);
				}
			}
		}
		#endregion

		#region Print Section

		public List<Bitmap> Print(QuadroPrintSettings printsettings, Rectangle PageSize, Quadro quadro)
		{
			List<Quadro> quadri = new List<Quadro>();
			quadri.Add(quadro);
			return this.Print(printsettings, PageSize, quadri);
		}
		
		/// <summary>
		/// Produces page bitmaps for each panel. Without StretchToFit the panel is split over
		/// portrait pages, filled node by node, rearranged by AdjustPages, drawn, and rotated if
		/// the page is landscape. With StretchToFit it is drawn onto one bitmap, scaled so its
		/// larger side fits the page's shorter side.
		/// </summary>
		public List<Bitmap> Print(QuadroPrintSettings printsettings, Rectangle PageSize, List<Quadro> quadri)
		{
			List<Bitmap> outputbitmaps = new List<Bitmap>();

			foreach (Quadro q in quadri)
			{
				bool cont = false;
				PrintedLastNode = q.Tree.RootNode;
				PrintedTotalNodes = q.Tree.CountNodes(q.Tree.RootNode);
				// Pages consume this flat list in order through page.NodeIndex, so its order
				// decides which nodes share a page.
				List<Node> all_nodes = q.Tree.ConvertToArray(q.Tree.RootNode);
				List<Page> pages = new List<Page>();
				// This local MaxSize hides the field; it holds the largest bitmap width and height
				// in the tree and is used below to reject pages too short for one component.
				Size MaxSize = DetermineMaximumBounds(q);
				PrintedItems = 0;
				PrintedPage = 0;
				PrintedTotalPageHeight = PageSize.Height;
				PrintedTotalPageWidth = PageSize.Width;
				RecursiveCounter = 0;
				
				bool IsLandscape = PageSize.Height < PageSize.Width;
				int smallest = Math.Min(PageSize.Height, PageSize.Width);
				int biggest = Math.Max(PageSize.Height, PageSize.Width);

				// Pages of 5 pixels or less on a side are rejected with a message and an empty
				// list.
				if (smallest <= 5 || biggest <= 5)
				{
					MessageBox.Show("The page is too small", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return new List<Bitmap>();
				}

				if (!printsettings.StretchToFit)
				{
					do
					{
						PrintedPage++;

						// Pages are built in portrait, with the short side as width; landscape
						// pages are rotated at the end.
						Bitmap bmp = new Bitmap(smallest, biggest);

						Graphics gr = Graphics.FromImage(bmp);

						gr.Clear(Color.White);

						// The measurement and header calls read the field, so it must point at
						// this page's graphics before they run.
						drawingGraphics = gr;

						if (q != null)
						{
							lastItemPositionWidth = 0;

							this.MaxSize = new Size();

							// Level sizes and tags are measured once per panel, on the first page;
							// later pages keep the tags, and PrePrintComponent sets their drawing
							// points.
							if (PrintedPage == 1)
							{
								DeterminePrintMaximumBoundsPerLevel(q);
								RecursiveCounter = 0;
							}

							Size HeaderSize = IECPD.MeasureHeader(propertytableitemsfont, drawingGraphics, DispProp);

							// Usable height is the page minus the bottom table header, the top
							// reserve, the line-end area and the two offsets. For example, a long
							// side of 1100, a header 100 high and a 20-pixel line-end bitmap give
							// 1100 - 100 - 10 - 35 - 20 - 10 = 925.
							int ActualPageDrawHeight = biggest - HeaderSize.Height - PrintedSpaceForReferences - PrintedSpaceForLines - Printlineendincrement - PrintFirtsComonentYOffset;

							int ActualPageDrawWidth = smallest - HeaderSize.Width;

							Size DrawingSize = new Size(ActualPageDrawWidth, ActualPageDrawHeight);

                            // If the tallest bitmap plus 10 pixels exceeds that height, no page
                            // could hold it, so the bitmaps made so far are disposed and an empty
                            // list is returned.
                            if (MaxSize.Height + 5 + 5 > ActualPageDrawHeight)
							{
								MessageBox.Show("The page is too small", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

								foreach (Bitmap m in outputbitmaps)
								{
									m.Dispose();
								}

								return new List<Bitmap>();
							}

							Page page = new Page();

							page.PageNumber = PrintedPage;

							page.PageSize = new Size(smallest, biggest);

							page.PrintedHeight = 0;

							page.PrintedWidth = 0;

							page.DrawingSize = DrawingSize;

							// Components start right of the header column and below the top
							// reserve; LastPrintedPoint.X is where the next node's 5-pixel margin
							// is counted from.
							page.StartingOffset = new Point(HeaderSize.Width, PrintedSpaceForReferences);

							page.NodeIndex = PrintedItems;

							page.StartingNodeIndex = PrintedItems;

							page.LastPrintedPoint = new Point(HeaderSize.Width, 0);

							// The property table sits at the bottom of the page, just above the
							// last pixel row.
							page.BaseTableLocation = new Point(1, biggest - HeaderSize.Height - 1);

							page.Printeditems = 0;

							page.Bitmap = bmp;
                            
							pages.Add(page);

							// Places as many of the remaining nodes as fit, advancing
							// PrintedItems. A node too wide for an empty page would add nothing,
							// so printing stops.
							PrePrintComponent(page, all_nodes);

							gr.Dispose();

							// A page that took no node would be repeated endlessly, so this also
							// ends printing with an empty list.
							if (page.Printeditems == 0)
							{
								MessageBox.Show("The page is too small", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

								bmp.Dispose();

								foreach (Bitmap m in outputbitmaps)
								{
									m.Dispose();
								}

								return new List<Bitmap>();
							}

							outputbitmaps.Add(bmp);

							// Pages continue until the panel's nodes are placed; PrintedItems
							// carries over, so the next page starts where this one stopped.
							if (PrintedItems >= PrintedTotalNodes)
							{
								cont = false;
							}
							else
							{
								cont = true;
							}
						}
					} while (cont);

					// Rows are rearranged only after the pages exist, because AdjustPages and the
					// wire drawing in DrawPages compare pages with each other.
					AdjustPages(pages);

					DrawPages(pages);

					if (IsLandscape)
					{
						foreach (Page p in pages)
						{
							p.Bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
						}
					}
				}
				else
				{
					// In stretch mode the first Draw, with practically unlimited bounds, only
					// measures the panel; the surface is then cleared and drawn again under the
					// scale.
					Bitmap bmp = new Bitmap(PageSize.Width, PageSize.Height);

					Graphics gr = Graphics.FromImage(bmp);

					if (q != null)
					{
						Draw(gr, q, new Rectangle(0, 0, 1000000, 1000000), new Point(10, 10));

						Rectangle bounds = new Rectangle(new Point(), this.GetGeneralBounds());
						// Inflate adds 15 on every side. For example, bounds 1970x970 become
						// 2000x1000; on an 800x1100 page the scale is 800 / 2000 = 0.4 on both
						// axes, which keeps the aspect ratio.
						bounds.Inflate(new Size(15, 15));

						int pageside = Math.Min(PageSize.Width, PageSize.Height);

						int r = Math.Max(bounds.Width, bounds.Height);

						Matrix scale = new Matrix();
						scale.Scale((float)pageside / (float)r, (float)pageside / (float)r);
						gr.Transform = scale;

						gr.Clear(Color.White);

						gr.SmoothingMode = SmoothingMode.HighQuality;

						// Clipping in the second pass uses the measured panel size in unscaled
						// coordinates, since the transform applies on top.
						Size DrawingSize = this.GetGeneralBounds();

						// Only this panel is drawn, so each bitmap holds one panel.
						Draw(gr, q, new Rectangle(new Point(), DrawingSize), new Point(10, 10));

						gr.Dispose();

						outputbitmaps.Add(bmp);
					}

				}

			}
			
			return outputbitmaps;
		}
		
		#region PrintCore

		 /// <summary>
		 /// Fills page from the node at page.NodeIndex onward, stopping at the first node that does
		 /// not fit or at the end of the list, so nodes stay in list order across pages. Each
		 /// accepted node consumes its reserved width plus 10 pixels of the page width.
		 /// </summary>
		 void PrePrintComponent(Page page, List<Node> Nodes)
		{
			bool cont = false;
			
			do
			{				
				if (page.NodeIndex >= Nodes.Count) return;

				Node node = Nodes[page.NodeIndex];

				Node previousnode = null;

				Node nextnode = null;

				if (page.NodeIndex - 1 >= 0) previousnode = Nodes[page.NodeIndex - 1];

				if (page.NodeIndex + 1 < Nodes.Count) nextnode = Nodes[page.NodeIndex + 1];

				IElectricComponents interf = node.Tag as IElectricComponents;

				if (interf == null) throw new Exception("Invalid Node Tag");

				IECTag tag = interf.Tag;

				IElectricComponents previousinterf = null;

				IECTag previoustag = null;

				if (previousnode != null)
				{
					previousinterf = previousnode.Tag as IElectricComponents;

					previoustag = previousinterf.Tag;
				}

				Size nodesize = tag.Size;

				Size previousmaxsize = maxsizeforlevel[tag.Level];

				Size actualmaxsize = Size.Empty;

				if (previoustag != null)
				{
					actualmaxsize = maxsizeforlevel[previoustag.Level];
				}
				bool SameLevelAsPrevious = false;

				// The flag is set when this node is a child of the node just before it in the
				// list; such a node is placed below that previous node's row instead of at the
				// top.
				if (previousnode != null && node.Parent == previousnode) SameLevelAsPrevious = true;

				PrintedLastNode = node;

				int PreviousBottom = 0;

				// PreviousBottom stays 0 for the first node on a page, so a child that starts a
				// page goes to the top.
				if (SameLevelAsPrevious && page.Printeditems > 0) PreviousBottom = previoustag.DrawingPoint.Y + maxsizeforlevel[previoustag.Level].Height;
				

				// A node fits when its height stacks under PreviousBottom with 5 pixels to spare
				// and the remaining width holds it plus 10. For example, width 80 needs 90 free;
				// on acceptance DrawingSize.Width drops by 90, and LastPrintedPoint.X advances by
				// 90 as well (a 5-pixel margin, 80 of width and a 5-pixel gap).
				if (page.DrawingSize.Height >= PreviousBottom + nodesize.Height + 5 && page.DrawingSize.Width >= nodesize.Width + 10)
				{
					PrintedItems++;
					page.DrawingSize.Width -= nodesize.Width + 10;
					page.PrintedWidth += nodesize.Width + 5;
					if (tag.Level > page.LevelMax) page.LevelMax = tag.Level;
					if (tag.Level < page.LevelMin) page.LevelMin = tag.Level;

					Point drawpoint = new Point(page.LastPrintedPoint.X + 5, PreviousBottom);

					// An earlier node on this page with the same level overrides the Y, with the
					// last such node winning, so one level keeps one row per page.
					foreach (Node n in page.PrintedNodes)
					{
						if (n.Level == node.Level)
						{
							drawpoint.Y = (n.Tag as IElectricComponents).Tag.DrawingPoint.Y;
						}
					}

					tag.DrawingPoint = drawpoint;

					// Pre-increment makes IDs start at 1 after the reset in Print and continue
					// across pages.
					tag.ID = (++RecursiveCounter);

					if(drawpoint.Y + nodesize.Height + 5 > page.MaxComponentBottom) page.MaxComponentBottom = drawpoint.Y + nodesize.Height + 5;

					page.LastPrintedPoint = new Point(drawpoint.X + nodesize.Width + 5, drawpoint.Y);

					page.Printeditems++;

					page.NodeIndex++;

					page.PrintedNodes.Add(node);

					cont = true;
				}
				else
				{
					cont = false;
				}
			} while (cont);
		}

		/// <summary>
		/// Decides for each page how to stack its levels, then rewrites the Y of each placed node,
		/// offset 20 pixels down. A page is considered only when it holds several levels and two
		/// nodes of different levels share a Y, as happens when a node that does not follow its
		/// parent starts at the top.
		/// </summary>
		void AdjustPages(List<Page> Pages)
		{
			//vado a massimizzare lo spazio
			
			foreach (Page page in Pages)
			{
				
				int MaxLevel = page.LevelMax;

				int MinLevel = page.LevelMin;

				if (MaxLevel != MinLevel)
				{
					bool distributedlevels = false;

					// Pairwise scan for two nodes of different levels at the same Y; once a pair
					// is found, the break leaves the outer loop after the inner one ends.
					for (int i = 0; i < page.PrintedNodes.Count; i++)
					{
						for (int j = i + 1; j < page.PrintedNodes.Count; j++)
						{

							IECTag tag0 = GetIECTAGFromNode(page.PrintedNodes[i]);

							IECTag tag1 = GetIECTAGFromNode(page.PrintedNodes[j]);

							if (tag0.Level != tag1.Level)
							{
								if (tag0.DrawingPoint.Y == tag1.DrawingPoint.Y)
								{
									distributedlevels = true;
								}
							}
						}
						if (distributedlevels)
						{
							break;
						}
					}

					if (distributedlevels)
					{
						bool optimal = false;

						bool almostoptimal = false;

						bool suboptimal = false;

						MaxLevel = page.LevelMax;

						MinLevel = 0;

						// The Optimal test passes when the rows for levels 0 through LevelMax,
						// each height + 5, fit in the usable height; heights 45, 60 and 50 need 50
						// + 65 + 55 = 175 pixels.
						int TotalPossibleSpace = SumFomToLevel(MinLevel, MaxLevel);
                        
						if (TotalPossibleSpace <= page.DrawingSize.Height)
						{
							optimal = true;
						}

						// Otherwise almostoptimal holds when the rows from LevelMin through
						// LevelMax fit at the first try. When they don't, the loop raises MinLevel
						// until the range fits or shrinks to one level, and the branch below
						// starts over from LevelMin.
						if (!optimal)
						{
							almostoptimal = true;
							bool contalm = false;

							MaxLevel = page.LevelMax;

							MinLevel = page.LevelMin;
							
							do
							{
								TotalPossibleSpace = SumFomToLevel(MinLevel, MaxLevel);

								if (MaxLevel == MinLevel || TotalPossibleSpace <= page.DrawingSize.Height)
								{
									contalm = true;
								}
								else
								{
									contalm = false;
									MinLevel++;
									almostoptimal = false;
								}
							} while (!contalm);

							// This test counts only levels that have nodes on this page, skipping
							// empty ones between LevelMin and LevelMax; sorting does not change
							// the sum, which tests membership.
							if (!almostoptimal) //suboptimal
							{
								MaxLevel = page.LevelMax;

								MinLevel = page.LevelMin;

								List<int> ContainedLevels = GetContainedLevels(page);

								ContainedLevels.Sort();

								TotalPossibleSpace = SumFomToLevel(MinLevel, MaxLevel, ContainedLevels);

								if (TotalPossibleSpace <= page.DrawingSize.Height)
								{
									suboptimal = true;
								}
							}
						}

						// When none of the three tests passes, SolutionType is left as it was.
						if (MinLevel != MaxLevel)
						{
							if (optimal)
							{
								page.SolutionType = SolutionType.Optimal;
							}
							else if (almostoptimal)
							{
								page.SolutionType = SolutionType.RelativeOptimal;
							}
							else if (suboptimal)
							{
								page.SolutionType = SolutionType.SubOptimalSkipLevels;
							}
						}
					}
				}				
			}
			
			foreach (Page page in Pages)
			{
				switch (page.SolutionType)
				{
					// None keeps the positions from PrePrintComponent and shifts them 20 pixels
					// down.
					case SolutionType.None:
						foreach (Node node in page.PrintedNodes)
						{
							IECTag tag = GetIECTAGFromNode(node);
							tag.DrawingPoint.Y += PrintedSpaceForReferences + PrintFirtsComonentYOffset;
						}
						break;
					// Optimal sets Y to the total of the rows of all lower levels, counted from
					// level 0; row heights 45 and 60 put a level-2 node at 50 + 65 + 20 = 135.
					case SolutionType.Optimal:
						foreach (Node node in page.PrintedNodes)
						{
							IECTag tag = GetIECTAGFromNode(node);
							int increment = 0;

							if (tag.Level > 0)
							{
								increment = SumFomToLevel(0, tag.Level - 1);
							}

							increment += PrintedSpaceForReferences + PrintFirtsComonentYOffset;

							tag.DrawingPoint.Y = increment;
						}
						break;
					case SolutionType.RelativeOptimal:
						bool almostoptimal = false;

						int MaxLevel = page.LevelMax;

						int MinLevel = page.LevelMin;

						// Searches from LevelMin for the lowest starting level whose rows fit,
						// which for a RelativeOptimal page is LevelMin itself, then stacks rows
						// from there. Nodes at or below that level get Y 20, since an empty range
						// sums to 0.
						do
						{
							int TotalPossibleSpace = SumFomToLevel(MinLevel, MaxLevel);

							if (MaxLevel == MinLevel || TotalPossibleSpace <= page.DrawingSize.Height)
							{
								almostoptimal = true;
							}
							else
							{
								almostoptimal = false;
								MinLevel++;
							}
						} while (!almostoptimal);

						foreach (Node node in page.PrintedNodes)
						{
							IECTag tag = GetIECTAGFromNode(node);
							int increment = 0;

							if (tag.Level > 0)
							{
								increment = SumFomToLevel(MinLevel, tag.Level - 1);
							}

							increment += PrintedSpaceForReferences + PrintFirtsComonentYOffset;

							tag.DrawingPoint.Y = increment;
						}
						break;
					// Same as Optimal, but only levels present on this page are counted, so empty
					// levels take no space.
					case SolutionType.SubOptimalSkipLevels:
						List<int> ContainedLevels = GetContainedLevels(page);


						foreach (Node node in page.PrintedNodes)
						{
							IECTag tag = GetIECTAGFromNode(node);
							int increment = 0;

							if (tag.Level > 0)
							{
								increment = SumFomToLevel(0, tag.Level - 1, ContainedLevels);
							}

							increment += PrintedSpaceForReferences + PrintFirtsComonentYOffset;

							tag.DrawingPoint.Y = increment;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Renders each page bitmap: the table header at the bottom, each placed component with its
		/// ID label and table column, then wires and end lines. Tags must already hold the
		/// positions set by AdjustPages.
		/// </summary>
		void DrawPages(List<Page> Pages)
		{
			foreach (Page page in Pages)
			{
				// This local Graphics hides the field, so the calls here draw on the page bitmap
				// and leave the field unchanged.
				Graphics drawingGraphics = Graphics.FromImage(page.Bitmap);

				drawingGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				drawingGraphics.CompositingQuality = CompositingQuality.HighQuality;
				drawingGraphics.SmoothingMode = SmoothingMode.Default;
				drawingGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				drawingGraphics.TextContrast = 0;

			  
                        IECPD.PrintHeader(propertytableitemsfont, drawingGraphics, page.BaseTableLocation, page.DrawingSize, DispProp);
                        foreach (Node node in page.PrintedNodes)
				{
					IECTag tag = GetIECTAGFromNode(node);

					IElectricComponents component = GetIECFromNode(node);

					Point drawPoint = tag.DrawingPoint;

					drawingGraphics.DrawImage(component.GraphicComponent.Bitmap, drawPoint);

					drawingGraphics.DrawString(tag.ID.ToString(), morsettotextfont, Brushes.Black, new Point(drawPoint.X + component.GraphicComponent.Bitmap.Width + 5, drawPoint.Y + component.GraphicComponent.Bitmap.Height / 2));
					
					// The table column is drawn 4 pixels left of the component, on the shared
					// table row at the bottom of the page.
					IECPD.PrintIEC(component, propertytableitemsfont, drawingGraphics, new Point(drawPoint.X - 4, page.BaseTableLocation.Y), DispProp, 10);
				}

				PrintPageConnectionLine(Pages, page, drawingGraphics);

				PrintEndLine(Pages, page, drawingGraphics);

				drawingGraphics.Dispose();
			}
		}

		/// <summary>
		/// Draws the wires for one page. A parent on the same page gets the same three-segment wire
		/// as on screen; a parent on another page gets a stub, and a node with a child elsewhere
		/// gets an outgoing line to the right edge.
		/// </summary>
		void PrintPageConnectionLine(List<Page> pages, Page page, Graphics g)
		{
			foreach (Node node in page.PrintedNodes)
			{
				IECTag tag = GetIECTAGFromNode(node);

				IElectricComponents interf = GetIECFromNode(node);

				Node parentnode = node.Parent;

				if (parentnode != null)
				{
					IElectricComponents parentinterf = node.Parent.Tag as IElectricComponents;//Parent Node a questo punto non deve MAI essere nullo

					Point parent_dp = parentinterf.Tag.DrawingPoint;

					Point parent_ep = parentinterf.GraphicComponent.EndingPoint;

					// The parent's page is found by searching the page list, and comparing page
					// numbers decides between a full wire and a stub.
					if (PageContainsNode(parentnode, pages).PageNumber == page.PageNumber)
					{
						Point parent_end = new Point(parent_dp.X + parent_ep.X, parent_dp.Y + parent_ep.Y);

						Point component_dp = tag.DrawingPoint;

						Point component_sp = interf.GraphicComponent.Startingpoint;

						Point component_start = new Point(component_dp.X + component_sp.X, component_dp.Y + component_sp.Y);

						int middley = (int)((component_start.Y + parent_end.Y) / 2.0f);

						g.DrawLine(Pens.Black, new Point(parent_end.X, parent_end.Y), new Point(parent_end.X, middley));

						g.DrawLine(Pens.Black, new Point(parent_end.X, middley), new Point(component_start.X, middley));

						g.DrawLine(Pens.Black, new Point(component_start.X, middley), new Point(component_start.X, component_start.Y));

					}
					else
					{
						int maxprevbottom = GetMaxPreviousBottom(page, node);

						// The incoming stub is usually a line from the left page edge 3 pixels
						// above the input, with a 3-pixel drop into it. On a RelativeOptimal page
						// where an earlier node reaches below this node's top, it is instead a
						// vertical line from the top edge of the page.
						if (maxprevbottom <= tag.DrawingPoint.Y || page.SolutionType != SolutionType.RelativeOptimal)
						{
							Point parent_end = new Point(parent_dp.X + parent_ep.X, parent_dp.Y + parent_ep.Y);

							Point component_dp = tag.DrawingPoint;

							Point component_sp = interf.GraphicComponent.Startingpoint;

							Point component_start = new Point(component_dp.X + component_sp.X, component_dp.Y + component_sp.Y);

							g.DrawLine(Pens.Black, new Point(0, component_start.Y - 3), new Point(component_start.X, component_start.Y - 3));
							g.DrawLine(Pens.Black, new Point(component_start.X, component_start.Y), new Point(component_start.X, component_start.Y - 3));
						}
						else
						{
							Point parent_end = new Point(parent_dp.X + parent_ep.X, parent_dp.Y + parent_ep.Y);

							Point component_dp = tag.DrawingPoint;

							Point component_sp = interf.GraphicComponent.Startingpoint;

							Point component_start = new Point(component_dp.X + component_sp.X, component_dp.Y + component_sp.Y);

							g.DrawLine(Pens.Black, new Point(component_start.X, 0), new Point(component_start.X, component_start.Y));
						}
					}

				}

				bool childoutofpage = false;

				foreach (Node n in node.Child)
				{
					if (PageContainsNode(n, pages).PageNumber != page.PageNumber)
					{
						childoutofpage = true;
						break;
					}
				}

				// A node whose child sits on another page gets an outgoing line, a 2-pixel drop
				// from its ending point and then a run to the right page edge; RelativeOptimal
				// pages skip it.
				if (childoutofpage && page.SolutionType != SolutionType.RelativeOptimal)
				{
					Point a_dp = tag.DrawingPoint;

					Point a_ep = interf.GraphicComponent.EndingPoint;

					Point component_end = new Point(a_dp.X + a_ep.X, a_dp.Y + a_ep.Y + 2);

					g.DrawLine(Pens.Black, new Point(component_end.X, component_end.Y), new Point(component_end.X, component_end.Y - 2));

					g.DrawLine(Pens.Black, new Point(component_end.X, component_end.Y), new Point(page.PageSize.Width - 1, component_end.Y));
				}
			}
		}

		/// <summary>
		/// Print version of DrawEndLine for childless components not flagged Leaf. Heights are
		/// measured from the page's usable height, and each element is moved 20 pixels down, the
		/// same shift AdjustPages gave the components.
		/// </summary>
		void PrintEndLine(List<Page> pages, Page page, Graphics g)
		{
			foreach (Node node in page.PrintedNodes)
			{
				IECTag tag = GetIECTAGFromNode(node);

				IElectricComponents interf = GetIECFromNode(node);

				if (interf.Leaf == false && node.Child.Count <= 0)
				{
					Bitmap LineEnd = Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault;

					Size PageSize = new Size(0, page.DrawingSize.Height);

					Point component_dp = interf.Tag.DrawingPoint;

					Point component_end = interf.GraphicComponent.EndingPoint;

					Point component_point = new Point(component_dp.X + component_end.X, component_dp.Y + component_end.Y);

					// With usable height H and a 20-pixel line-end bitmap, linedenpoint.Y is H +
					// 20 - 20 = H, and the drop ends at H + 20.
					Point linedenpoint = new Point(component_point.X, PageSize.Height + Printlineendincrement - Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault.Height);

					Point Linedenstart = new Point(linedenpoint.X, linedenpoint.Y - Printlineendincrement);

					int defaultlinee = 0;
					
					try
					{
						defaultlinee = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefaultS);
					}
					catch
					{
						throw new Exception("Internal error: invalid resource for default end line");
					}

					g.DrawImage(LineEnd, new Point(linedenpoint.X - defaultlinee, linedenpoint.Y + PrintedSpaceForReferences + PrintFirtsComonentYOffset));

					SizeF size = g.MeasureString(interf.CodiceMorsetti, morsettotextfont);

					g.DrawString(interf.CodiceMorsetti, morsettotextfont, Brushes.Black, new PointF(linedenpoint.X - size.Width / 2f, linedenpoint.Y + 5 + LineEnd.Height + PrintedSpaceForReferences + PrintFirtsComonentYOffset));

					g.DrawLine(Pens.Black, component_point, new Point(linedenpoint.X, linedenpoint.Y + PrintedSpaceForReferences + PrintFirtsComonentYOffset));

					int a = linedenpoint.Y - Linedenstart.Y;

					// a equals Printlineendincrement, 20, so s = 4; ticks start at Linedenstart.Y
					// + 15, 5 pixels above linedenpoint.Y, and step 4 pixels down. With two cables
					// that gives a full tick from (x-4, y+4) to (x+4, y), then a cut one from
					// (x-4, y+8) to (x, y+6).
					int s = (int)Math.Floor(a / 5.0);

					int py = Linedenstart.Y + 15;

					for (int i = 0; i < interf.NumeroCavi; i++)
					{
						Point apoint = new Point(component_point.X - s, py + s);

						Point bpoint = new Point(component_point.X + s, py);

						if (i == interf.NumeroCavi - 1)
						{
							bpoint.X = component_point.X;

							bpoint.Y += (int)Math.Floor(s / 2.0);
						}

						g.DrawLine(Pens.Black, apoint, bpoint);

						py += s;
					}
				}
			}
		}

		#endregion

		#region Print Utilities

		/// <summary>
		/// Lowest bottom, Y + reserved height + 5, among the nodes placed on the page before node;
		/// 0 when node comes first, and an exception when node is not on the page.
		/// </summary>
		int GetMaxPreviousBottom(Page page, Node node)
		{
			int index = page.PrintedNodes.LastIndexOf(node);

			if (index == -1) throw new Exception();

			int returntop = 0;

			for (int i = 0; i < index; i++)
			{
				Node n = page.PrintedNodes[i];
				IECTag tag = GetIECTAGFromNode(n);
				int bottompoint = tag.DrawingPoint.Y + tag.Size.Height + 5;

				if (bottompoint > returntop) returntop = bottompoint;
			}

			return returntop;
		}

		/// <summary>
		/// First page whose placed nodes include node, or null when none does.
		/// </summary>
		Page PageContainsNode(Node node, List<Page> pages)
		{
			foreach (Page page in pages)
			{
				if (page.PrintedNodes.Contains(node)) return page;
			}

			return null;
		}

		/// <summary>
		/// Distinct levels on the page, in placement order.
		/// </summary>
		List<int> GetContainedLevels(Page page)
		{
            List<int> cl = new List<int>();

			foreach (Node node in page.PrintedNodes)
			{
				if (!cl.Contains(node.Level))
				{
					cl.Add(node.Level);
				}
			}

			return cl;
		}

		/// <summary>
		/// Height plus 5 for each level from from through to, inclusive; a to below from gives 0.
		/// Heights 40 and 55 make SumFomToLevel(0, 1) = 45 + 60 = 105.
		/// </summary>
		int SumFomToLevel(int from, int to)
		{
			int totind = 0;

			for (int i = from; i <= to; i++)
			{
				totind += maxsizeforlevel[i].Height + 5;
			}

			return totind;
		}

		/// <summary>
		/// Same sum restricted to levels in the list; list order does not matter.
		/// </summary>
		int SumFomToLevel(int from, int to, List<int> levels)
		{
			int totind = 0;

			for (int i = from; i <= to; i++)
			{
				if (levels.Contains(i))
				{
					totind += maxsizeforlevel[i].Height + 5;					
				}
			}

			return totind;
		}

		/// <summary>
		/// Null for a null node or for a tag that is not IElectricComponents.
		/// </summary>
		private IElectricComponents GetIECFromNode(Node node)
		{
			if (node == null) return null;
			return node.Tag as IElectricComponents;
		}

		/// <summary>
		/// Passes that null through; otherwise returns the component's current tag.
		/// </summary>
		private IECTag GetIECTAGFromNode(Node node)
		{
			IElectricComponents i = GetIECFromNode(node);

			if (i == null) return null;

			return i.Tag;
		}

		/// <summary>
		/// Print counterpart of DetermineMaximumBoundsPerLevel; it differs in the size it records
		/// per component and per level.
		/// </summary>
		void DeterminePrintMaximumBoundsPerLevel(Quadro q)
		{
			RecursiveCounter = 0;

			maxsizeforlevel.Clear();

			maxlevel = DetermineMaximumLevel(q);

			for (int i = 0; i <= maxlevel; i++)
			{
				maxsizeforlevel.Add(new Size());
			}

			DeterminePrintMaximumBoundsPerLevel(q.Tree.RootNode);
		}

		void DeterminePrintMaximumBoundsPerLevel(Node node)
		{
			foreach (Node child in node.Child)
			{
				DeterminePrintMaximumBoundsPerLevel(child);
				RecursiveCounter++;
			}

			IElectricComponents component = node.Tag as IElectricComponents;

			if (component == null) throw new Exception("Invalid Node Tag");

			Size propsize = IECPD.MeasureIEC(component, propertytableitemsfont, drawingGraphics, DispProp);

			SizeF NoSize = drawingGraphics.MeasureString(RecursiveCounter.ToString(), morsettotextfont);

			// Height gets 5 extra pixels, and the row width and height follow the reserved size,
			// including label and table. Bitmap 60x40, label 10 and table 90 give size 75x45 and
			// reserved 90x45, which raises the level's row to at least 90x45.
			Size size = new Size(component.GraphicComponent.Bitmap.Width + (int)NoSize.Width + 5, component.GraphicComponent.Bitmap.Height + 5);

			Size tsize = new Size(Math.Max(propsize.Width, size.Width), size.Height);

			if (tsize.Width > maxsizeforlevel[node.Level].Width)
			{
				maxsizeforlevel[node.Level] = new Size(tsize.Width, maxsizeforlevel[node.Level].Height);
			}

			if (tsize.Height > maxsizeforlevel[node.Level].Height)
			{
				maxsizeforlevel[node.Level] = new Size(maxsizeforlevel[node.Level].Width, tsize.Height);
			}

			IECTag tag = new IECTag();
			tag.ID = RecursiveCounter;
			tag.Size = tsize;
			tag.Level = node.Level;

			component.Tag = tag;
		}

		/// <summary>
		/// Disegna il quadro sulla superficie indicata senza cancellarne il contenuto
		/// </summary>
		public void Export(Graphics g, Quadro quadro, Rectangle drawingBounds, Point StartingPoint)
		{
			List<Quadro> quadri = new List<Quadro>();
			quadri.Add(quadro);
			this.Export(g, quadri, drawingBounds, StartingPoint);
		}

		/// <summary>
		/// Runs the same per-panel layout as Draw: measure, place, end lines and table row, then
		/// shift offsetPoint down for the next panel, leaving MaxSize for GetGeneralBounds.
		/// </summary>
		public void Export(Graphics g, List<Quadro> quadri, Rectangle drawingBounds, Point StartingPoint)
		{
			lastItemPositionWidth = 0;

			int refposX = StartingPoint.X; int refposY = StartingPoint.Y;

			DrawingBounds = drawingBounds;

			drawingGraphics = g;

			MaxSize = new Size();

			Size HeaderSize = IECPD.MeasureHeader(propertytableitemsfont, drawingGraphics, DispProp);

			offsetPoint = new Point(refposX + HeaderSize.Width, refposY);

			if (quadri == null) return;

			foreach (Quadro quadro in quadri)
			{
				actualDrawingPoint = new Point(0, 0);

				RecursiveCounter = 0;

				maxcomponentssizeabs = DetermineMaximumBounds(quadro);

				DetermineMaximumBoundsPerLevel(quadro);

				RecursiveCounter = 0;

				DrawComponent(quadro.Tree.RootNode);

				DrawEnd(quadro.Tree.RootNode);

				MaxSize.Height += ofssetbetweencomponentsvert + Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LineEndDefault.Height + 5;

				MaxSize.Height += (int)g.MeasureString("test", morsettotextfont).Height + 15;

				IECPD.DrawHeader(propertytableitemsfont, drawingGraphics, new Point(refposX, MaxSize.Height), DispProp);

				DrawTableProp(quadro.Tree.RootNode);

				MaxSize.Height += IECPD.MeasureIEC(quadro.Tree.RootNode.Tag as IElectricComponents, propertytableitemsfont, drawingGraphics, DispProp).Height;

				MaxSize.Width += lastItemPositionWidth;

				offsetPoint = new Point(refposX + HeaderSize.Width, MaxSize.Height + spacebetweenquadri);
			}
		}

	}
	#endregion

	#endregion
}
