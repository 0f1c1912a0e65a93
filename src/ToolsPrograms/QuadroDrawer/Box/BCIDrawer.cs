/*
 * Draws a component from BoxGraphicComponent bitmaps as a row starting at DrawingPoint, one image
 * every colspace pixels: nothing for 0, SingleComponent for 1, First then Last for 2.
 */
using System.Drawing;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
public class BCIDrawer
{
public BCIDrawer()
{
}

public void Draw( Graphics g, Point DrawingPoint, BoxGraphicComponent bgc, int numeromoduli18mm, int colspace )
{
	switch( numeromoduli18mm )
	{
	case 0:
		{
			break;
		}
	case 1:
		{
			g.DrawImage(bgc.SingleComponent, DrawingPoint);
			break;
		}
	case 2:
		{
			g.DrawImage(bgc.FirstComponent, DrawingPoint);
			g.DrawImage(bgc.LastComponent, DrawingPoint.X+colspace, DrawingPoint.Y);
			break;
		}
	// For 4: First at X, Middle at X+colspace, X+2·colspace and X+3·colspace, then Last at
	// X+3·colspace on top of the final Middle.
	default: // >= 3
		{
			g.DrawImage(bgc.FirstComponent, DrawingPoint);
			int index;
			for( index = 1; index < numeromoduli18mm; index++ )
			{
				g.DrawImage(bgc.MiddleComponent, DrawingPoint.X+colspace*index, DrawingPoint.Y);
			}
			g.DrawImage(bgc.LastComponent, DrawingPoint.X+colspace*(numeromoduli18mm-1), DrawingPoint.Y);
			break;
		}
	}
}
}
}
