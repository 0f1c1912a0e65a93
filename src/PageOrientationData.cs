/*
 * Holds small shared types: choices for page orientation, text placement and alignment, toolbar
 * kind, editor actions and horizontal and vertical positions, plus a three-byte pixel struct.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Norrarel
{
    public enum PageOrientation
    {
        Verticale,
        Orizzontale
    }

    public enum TextPlacement
    {
        Assente,
        Superiore,
        Inferiore
    }

    public enum TextAlignment
    {
        Sinistra,
        Destra
    }

    /// <summary>
    /// Fields run blue, green, red, the byte order of a pixel in a GDI+ 24-bit RGB bitmap; C# lays
    /// struct fields out sequentially by default, so reordering them would swap colour channels
    /// wherever the struct is read over such bytes.
    /// </summary>
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }

    public enum ToolstripType
    {
        Drawer,
        Distribution,
        none
    }

    public enum Actions
    {
        Selection,
        MultiSelection,
        Delete,
        Move,
        Scale,
        Rotate,
        Deform,
        Line,

        Rectangle,
        Ellipse,
        TempCreated,
        CustomSymbol,
        Text,
        FreeLine,
        SteppedLine,
        CurveLine,
        Poly,
        Wire
    }
    public enum PositionX
    {
        Leftext,
        Middleext,
        Rightext,
        Leftint,
        Middleint,
        Rightint
    }
    public enum PositionY
    {
        Topext,
        Middleext,
        Bottomext,
        Topint,
        Middleint,
        Bottomint
    }
}
