/*
 * Draws a quadro's layout: the grid, each placed component with its number label, the outer frame,
 * the NomeQuadro title centred above it and a measures block below. Draw paints onto a live
 * Graphics and records the overall size for GetGeneralBounds. Print builds page bitmaps, either
 * scaled down to fit with the measures moved to a second page when needed, or stretched to fill
 * one page. Export paints onto a caller's Graphics from a given starting point. All of them share
 * the Gridmng instance, the margins and the fonts; Print and Export change the offset and margins
 * and restore them with InitializeGridSettings, while the drag-and-drop methods mostly forward to
 * Gridmng.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
    public class BoxImageDrawer
    {
        /// <summary>
        /// Applies the grid defaults after the field initializers run, so after construction
        /// xmargin is 5, not the 20 given at its declaration.
        /// </summary>
        public BoxImageDrawer()
        {
            InitializeGridSettings();
        }

        /// <summary>
        /// Shared grid state: Draw sets its table size and offset, and Print, Export and the
        /// drag-and-drop calls read or change this same instance, so their results depend on the
        /// last Draw.
        /// </summary>
        GridMng Gridmng = new GridMng();
        BCIDrawer BCIDrawe = new BCIDrawer();
        MeasuresPropertyDrawer MPD = new MeasuresPropertyDrawer();
        StringDrawer SD = new StringDrawer();
        /// <summary>
        /// Overall drawing size recorded by the last Draw or Export; it stays Size.Empty until one
        /// of them runs.
        /// </summary>
        private Size GeneralBounds = Size.Empty;

        /// <summary>
        /// Fonts for the component number labels, the measures header, the measures values and the
        /// title; the title font's measured height also decides how far down the grid starts.
        /// </summary>
        private Font textitemsfont = new Font(FontFamily.GenericSerif, 8);
        private Font textdescrheader = new Font(FontFamily.GenericSerif, 10);
        private Font textdescr = new Font(FontFamily.GenericSerif, 10);
        private Font texttitle = new Font(FontFamily.GenericSerif, 12, FontStyle.Bold);
        /// <summary>
        /// Left and top margins for the title and grid; Print and Export overwrite them, and
        /// InitializeGridSettings sets them back to 20 and 5.
        /// </summary>
        private int ymargin = 20;
        private int xmargin = 20;

        /// <summary>
        /// Resets the grid offset to (20,20), the grid spacing to (50,50) and both margins; Print
        /// and Export call it when they finish to undo their own offsets.
        /// </summary>
        private void InitializeGridSettings()
        {
            Gridmng.Offsett = new Point(20, 20);
            Gridmng.QuadroSpaces = new Point(50, 50);
            ymargin = 20;
            xmargin = 5;
        }

        /// <summary>
        /// ID of a component being dragged, set by DragDrop; an empty string means no drag preview
        /// is pending.
        /// </summary>
        private string DraggingIECID = string.Empty;
        private Point DraggingPoint = new Point();
        #region Funzioni di Disegno
        /// <summary>
        /// Paints the whole layout on g and stores the overall size in GeneralBounds. The order
        /// matters: grid and components first, then the detected-cell highlight and the drag
        /// preview, then the frame over them, then the title and measures.
        /// </summary>
        public void Draw(Graphics g, Quadro quadro, List<Node> nodes, BoxDisplayPropertyes QuadroBoxDisplayPropertyes)
        {
            // The grid starts below the title at ymargin plus the title height plus 10, e.g. 20 +
            // 19 + 10 = 49; when NomeQuadro is null or empty the next line moves it up to ymargin.
            Point startingPoint = new Point(xmargin, ymargin + SD.MeasureString(g, quadro.Measures.NomeQuadro, texttitle).Height + 10);
            if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                startingPoint.Y = ymargin;
            // Only Y follows the title; X keeps the offset set by InitializeGridSettings, Print or
            // Export.
            Gridmng.Offsett = new Point(Gridmng.Offsett.X, startingPoint.Y);
            // Columns per row are the 18mm modules divided by the rows and rounded up: 25 modules
            // in 2 rows give 13 columns.
            Gridmng.SetTableSettings(quadro.Measures.NumeroFile, (int)Math.Ceiling((float)quadro.Measures.NumeroModuli18mm / (float)quadro.Measures.NumeroFile));
            //disegna la griglia del quadro
            Gridmng.DrawGrid(g);

            //disegna i componenti
            foreach (Node node in nodes)
            {
                // Each node's Tag is cast with as and used at once, so a node whose Tag is not an
                // IElectricComponents throws a NullReferenceException here.
                IElectricComponents iec = node.Tag as IElectricComponents;
                BoxComponentItem boxitem = iec.BoxComponentItem;
                BoxGraphicComponent graphic = iec.BoxGraphicComponent;
                Point CompOffsett = Gridmng.TotalOffsett;
                if (boxitem.Placed)
                {
                    //non stampo se esce dal quadro
                    int numfile = quadro.Measures.NumeroFile;
                    int numcol = (int)Math.Ceiling((float)quadro.Measures.NumeroModuli18mm / (float)numfile);
                    // Skips items that would run past the last column or that sit on a row beyond
                    // the grid: with 12 columns an item at column 10 taking 2 modules passes (12
                    // >= 12), one taking 3 modules does not.
                    if (numcol >= boxitem.Column + iec.NumeroModuli18mm && quadro.Measures.NumeroFile > boxitem.Row)
                    {
                        // Top-left corner of the item: column times cell width and row times row
                        // spacing, shifted by the grid's total offset; e.g. column 3 with RowWidth
                        // 40 and offset X 25 gives X = 145.
                        Point cursorDrawingPoint = new Point((boxitem.Column * Gridmng.RowWidth) + CompOffsett.X, (boxitem.Row * Gridmng.RowsSpace) + CompOffsett.Y);
                        BCIDrawe.Draw(g, cursorDrawingPoint, graphic, iec.NumeroModuli18mm, Gridmng.RowWidth);
                        // Items with zero modules are drawn without a label; the label sits 4 px
                        // right and 5 px below the single-component graphic and shows ID + 1 here,
                        // while Print and Export add numcorrection instead.
                        if (iec.NumeroModuli18mm > 0)
                        {
                            IECTag iectag = iec.Tag as IECTag;
                            g.DrawString((iectag.ID + 1).ToString(), textitemsfont, Brushes.Black, new PointF(cursorDrawingPoint.X + 4, cursorDrawingPoint.Y + graphic.SingleComponent.Height + 5));
                        }
                    }
                }
            }

            Gridmng.DrawDetectCell(g);

            // The pending drag preview is painted after the components so it shows over them.
            if (DraggingIECID != string.Empty)
            {
                IElectricComponents newiec = GetIECByID(DraggingIECID, nodes);
                if (newiec != null)
                {
                    BCIDrawe.Draw(g, DraggingPoint, newiec.BoxGraphicComponent, newiec.NumeroModuli18mm, Gridmng.RowWidth);
                }
                // Cleared after a single paint, so DragDrop has to be called again before each
                // Draw to keep the preview visible.
                DraggingIECID = string.Empty;
            }


            //disegna il quadro
            Rectangle QuadroRectangle = new Rectangle(new Point(Gridmng.Offsett.X, Gridmng.Offsett.Y), new Size(Gridmng.Size.Width, Gridmng.Size.Height));
            // The frame is drawn after the components and the preview so its border stays on top.
            g.DrawRectangle(Pens.Black, QuadroRectangle);
            if (quadro.Measures.NomeQuadro != string.Empty && quadro.Measures.NomeQuadro != null)
            {
                //disegna il nomequadro
                int middle = (QuadroRectangle.Right + QuadroRectangle.Left) / 2;
                Size measure = SD.MeasureString(g, quadro.Measures.NomeQuadro, texttitle);
                // Centres the title on the frame and clamps it to the left margin: a frame from 5
                // to 405 has middle 205, so a 120 px wide title starts at 146.
                int x = middle - measure.Width / 2 + 1;
                if (x < xmargin)
                    x = xmargin;
                SD.DrawString(g, quadro.Measures.NomeQuadro, new Point(x, ymargin), texttitle);
            }

            //disegna le misure
            Point MeasureStartingPoint = new Point(Gridmng.Offsett.X, QuadroRectangle.Bottom + 50);
            Size header = MPD.MeasureHeader(textdescrheader, g, QuadroBoxDisplayPropertyes);
            Size text = MPD.MeasureText(quadro.Measures, textdescr, g, QuadroBoxDisplayPropertyes);
            // Overall size: the wider of the frame's right edge and the measures block's right
            // edge, and the measures block's bottom plus 5.
            Size totalsize = new Size(Math.Max(QuadroRectangle.Right, MeasureStartingPoint.X + header.Width + text.Width + 10), MeasureStartingPoint.Y + Math.Max(header.Height, text.Height) + 5);
            MPD.DrawHeader(textdescrheader, g, MeasureStartingPoint, QuadroBoxDisplayPropertyes);
            MPD.DrawMeasure(quadro.Measures, textdescr, g, new Point(MeasureStartingPoint.X + header.Width + 10, MeasureStartingPoint.Y), QuadroBoxDisplayPropertyes);

            this.GeneralBounds = totalsize;
        }
        #endregion

        #region Printing
        /// <summary>
        /// Builds page bitmaps for printing. Without StretchToFit the layout is only scaled down to
        /// fit, and the measures may move to a second bitmap; with StretchToFit a single page is
        /// scaled up or down to fill it. A page of 5 px or less on its shorter side shows a message
        /// box and returns an empty list.
        /// </summary>
        public List<Bitmap> Print(QuadroPrintSettings printsettings, Rectangle PageSize, Quadro quadro, BoxDisplayPropertyes QuadroBoxDisplayPropertyes)
        {
            List<Bitmap> ImageList = new List<Bitmap>();

            List<Node> nodes = quadro.Tree.ConvertToArray(quadro.Tree.RootNode);

            int count = 0;

            //quadro diviso in sezioni (stampa normale)
            int minPagesSize = Math.Min(PageSize.Height, PageSize.Width);
            int maxPagesSize = Math.Max(PageSize.Height, PageSize.Width);

            if (minPagesSize <= 5 || maxPagesSize <= 5)//troppo piccolo
            {
                System.Windows.Forms.MessageBox.Show("The page is too small", "Print error", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
                return new List<Bitmap>();
            }

            // When the root component's ID is 0, labels show ID + 1 so numbering starts at 1;
            // otherwise the raw ID is shown. With root ID 0, a component with ID 4 is labelled 5.
            int numcorrection = 0;
            if ((quadro.Tree.RootNode.Tag as IElectricComponents).Tag.ID == 0)
                numcorrection = 1;

            if (!printsettings.StretchToFit)
            {
                count++;
                //INIZIALIZZO L'IMMAGINE
                Bitmap bitmap = new Bitmap(PageSize.Width, PageSize.Height);
                Graphics bitgraph = Graphics.FromImage(bitmap);
                bitgraph.Clear(Color.White);

                Gridmng.Offsett = new Point(5, 5);
                ymargin = 5;
                xmargin = 5;
                // Draw runs once on the page only to set the grid's table size and its
                // title-adjusted offset; it also clears any pending drag preview and updates
                // GeneralBounds, and its drawing is wiped right after.
                Draw(bitgraph, quadro, nodes, QuadroBoxDisplayPropertyes);
                //INIZIALIZZO L'IMMAGINE
                bitgraph.Clear(Color.White);
                bitgraph.SmoothingMode = SmoothingMode.HighQuality;
                bitgraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                bitgraph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


                // Natural layout size from the grid offset and size that Draw left behind.
                Size totalsize = new Size(Gridmng.Offsett.X + Gridmng.Size.Width, Gridmng.Offsett.Y + Gridmng.Size.Height);
                if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                    totalsize.Height += (SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle).Height + 10);
                Point QuadroDrawingPoint = new Point(xmargin, ymargin + SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle).Height + 10);
                if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                    QuadroDrawingPoint.Y = ymargin;
                float scalingfactor = 1;

                // Shrinks to fit the width with 20 px to spare: a 1000 px layout on an 800 px page
                // gives 800 / 1020 ≈ 0.784.
                if (totalsize.Width + 20 > PageSize.Width)
                {
                    Matrix m = new Matrix();
                    float x = ((float)PageSize.Width / ((float)totalsize.Width + 20));
                    m.Scale(x, x);
                    bitgraph.Transform = m;
                    scalingfactor = x;
                }
                // Height uses 55 px to spare and replaces the factor only if it is smaller: 1200
                // px on an 1100 px page gives 1100 / 1255 ≈ 0.876, which loses to 0.784. In this
                // branch the factor never goes above 1.
                if (totalsize.Height + 55 > PageSize.Height)
                {
                    float y = (float)PageSize.Height / ((float)totalsize.Height + 55);
                    if (y < scalingfactor)
                    {
                        scalingfactor = y;
                        Matrix m = new Matrix();
                        m.Scale(scalingfactor, scalingfactor);
                        bitgraph.Transform = m;
                    }
                }

                // The offset is in world units under the scaling transform, so dividing by the
                // factor keeps the grid top at QuadroDrawingPoint.Y page pixels: 30 / 0.5 = 60
                // world units, which are drawn at 30.
                Gridmng.Offsett = new Point(Gridmng.Offsett.X, (int)((QuadroDrawingPoint.Y) / scalingfactor));
                Gridmng.DrawGridWithoutVertical(bitgraph);

                //disegna i componenti

                foreach (Node node in nodes)
                {
                    IElectricComponents iec = node.Tag as IElectricComponents;
                    BoxComponentItem boxitem = iec.BoxComponentItem;
                    BoxGraphicComponent graphic = iec.BoxGraphicComponent;
                    Point CompOffsett = Gridmng.TotalOffsett;
                    if (boxitem.Placed)
                    {
                        //non stampo se esce dal quadro
                        int numfile = quadro.Measures.NumeroFile;
                        int numcol = (int)Math.Ceiling((float)quadro.Measures.NumeroModuli18mm / (float)numfile);
                        if (numcol >= boxitem.Column + iec.NumeroModuli18mm && quadro.Measures.NumeroFile > boxitem.Row)
                        {
                            Point cursorDrawingPoint = new Point((boxitem.Column * Gridmng.RowWidth) + CompOffsett.X, (boxitem.Row * Gridmng.RowsSpace) + CompOffsett.Y);
                            BCIDrawe.Draw(bitgraph, cursorDrawingPoint, graphic, iec.NumeroModuli18mm, Gridmng.RowWidth);
                            if (iec.NumeroModuli18mm > 0)
                            {
                                IECTag iectag = iec.Tag as IECTag;
                                bitgraph.DrawString((iectag.ID + numcorrection).ToString(), textitemsfont, Brushes.Black, new PointF(cursorDrawingPoint.X + 4, cursorDrawingPoint.Y + graphic.SingleComponent.Height + 5));
                            }
                        }
                    }
                }

                //disegna il quadro
                Rectangle QuadroRectangle = new Rectangle(Gridmng.Offsett, new Size(Gridmng.Size.Width, Gridmng.Size.Height));
                bitgraph.DrawRectangle(Pens.Black, QuadroRectangle);
                // Back to the identity transform, so the title and measures are drawn at full size
                // in page pixels; positions taken from the scaled frame are multiplied by
                // scalingfactor.
                bitgraph.Transform = new Matrix();
                if (quadro.Measures.NomeQuadro != string.Empty && quadro.Measures.NomeQuadro != null)
                {
                    //disegna il nomequadro
                    int middle = (QuadroRectangle.Right + QuadroRectangle.Left) / 2;
                    Size measure = SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle);
                    // The middle and the title width come from world units, so the start is scaled
                    // into page pixels before it is clamped to xmargin.
                    int x = (int)((middle - measure.Width / 2 + 1) * scalingfactor);
                    if (x < xmargin)
                        x = xmargin;
                    SD.DrawString(bitgraph, quadro.Measures.NomeQuadro, new Point(x, ymargin), texttitle);
                }

                //disegna le misure
                int vertheigth = PageSize.Height - (int)(QuadroRectangle.Bottom * scalingfactor);
                Size header = MPD.MeasureHeader(textdescrheader, bitgraph, QuadroBoxDisplayPropertyes);
                Size text = MPD.MeasureText(quadro.Measures, textdescr, bitgraph, QuadroBoxDisplayPropertyes);
                Size DCPsize = new Size(header.Width + text.Width + 10, Math.Max(header.Height, text.Height) + 5);
                Point MeasureStartingPoint = new Point();
                // If the measures do not fit under the frame, a copy of the current page is added
                // to the list and a fresh white page is started with the measures at its top;
                // otherwise they are placed bottom-aligned, 10 px above the page's lower edge.
                if (vertheigth < DCPsize.Height)
                {
                    System.Drawing.Image i = (Bitmap)bitmap.Clone();
                    ImageList.Add((Bitmap)i);
                    bitgraph.Dispose();
                    bitmap.Dispose();
                    bitmap = new Bitmap(PageSize.Width, PageSize.Height);
                    bitgraph = Graphics.FromImage(bitmap);
                    bitgraph.Clear(Color.White);
                    bitgraph.SmoothingMode = SmoothingMode.HighQuality;
                    MeasureStartingPoint = new Point(Gridmng.Offsett.X, ymargin);
                }
                else
                    MeasureStartingPoint = new Point(Gridmng.Offsett.X, PageSize.Height - DCPsize.Height - 10);
                MPD.DrawHeader(textdescrheader, bitgraph, MeasureStartingPoint, QuadroBoxDisplayPropertyes);
                MPD.DrawMeasure(quadro.Measures, textdescr, bitgraph, new Point(MeasureStartingPoint.X + header.Width + 10, MeasureStartingPoint.Y), QuadroBoxDisplayPropertyes);

                // Restores the grid offset and margins changed above, so the next Draw is not
                // affected.
                InitializeGridSettings();
                // The last page, or the only one, goes into the list after any page saved when the
                // measures overflowed.
                ImageList.Add(bitmap);
            }
            #region streching
            else
            {
                //streching bitmaps

                //INIZIALIZZO L'IMMAGINE
                Bitmap bitmap = new Bitmap(PageSize.Width, PageSize.Height);
                Graphics bitgraph = Graphics.FromImage(bitmap);

                //calcolo la griglia
                Gridmng.Offsett = new Point(5, 5);
                ymargin = 5;
                xmargin = 5;
                Draw(bitgraph, quadro, nodes, QuadroBoxDisplayPropertyes);
                //INIZIALIZZO L'IMMAGINE
                bitgraph.Clear(Color.White);
                bitgraph.SmoothingMode = SmoothingMode.HighQuality;
                bitgraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                bitgraph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                Size totalsize = new Size(Gridmng.Offsett.X + Gridmng.Size.Width, Gridmng.Offsett.Y + Gridmng.Size.Height);
                if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                    totalsize.Height += (SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle).Height + 10);
                Size header = MPD.MeasureHeader(textdescrheader, bitgraph, QuadroBoxDisplayPropertyes);
                Size text = MPD.MeasureText(quadro.Measures, textdescr, bitgraph, QuadroBoxDisplayPropertyes);
                Size DCPsize = new Size(header.Width + text.Width + 5, Math.Max(header.Height, text.Height) + 25);
                // The total now includes the measures block 10 px below the grid, and the width is
                // the wider of the two.
                totalsize = new Size(Math.Max(totalsize.Width, DCPsize.Width), totalsize.Height + 10 + DCPsize.Height);
                Point QuadroDrawingPoint = new Point(xmargin, ymargin + SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle).Height + 10);
                if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                    QuadroDrawingPoint.Y = ymargin;
                float scalingfactor = 1;
                int xToStretch = PageSize.Width;
                int xBitmapWidth = totalsize.Width + 15;
                // The factor is the smaller of the width and height ratios, with 15 and 35 px to
                // spare, and can go above 1: 500×600 on an 800×1100 page gives min(800/515,
                // 1100/635) ≈ min(1.553, 1.732) = 1.553.
                scalingfactor = ((float)xToStretch / (float)xBitmapWidth);

                int yToStretch = PageSize.Height;
                int yBitmapWidth = totalsize.Height + 35;
                float newscalingfactor = (float)yToStretch / (float)yBitmapWidth;
                if (newscalingfactor < scalingfactor)
                    scalingfactor = newscalingfactor;

                Matrix m = new Matrix();
                m.Scale(scalingfactor, scalingfactor);
                // This transform stays set to the end of the branch, so the title and measures are
                // scaled too.
                bitgraph.Transform = m;

                // The offset is not divided by the factor here, so the grid top lands at
                // QuadroDrawingPoint.Y times the factor on the page.
                Gridmng.Offsett = new Point(Gridmng.Offsett.X, QuadroDrawingPoint.Y);
                Gridmng.DrawGridWithoutVertical(bitgraph);

                //disegna i componenti

                foreach (Node node in nodes)
                {
                    IElectricComponents iec = node.Tag as IElectricComponents;
                    BoxComponentItem boxitem = iec.BoxComponentItem;
                    BoxGraphicComponent graphic = iec.BoxGraphicComponent;
                    Point CompOffsett = Gridmng.TotalOffsett;
                    if (boxitem.Placed)
                    {
                        //non stampo se esce dal quadro
                        int numfile = quadro.Measures.NumeroFile;
                        int numcol = (int)Math.Ceiling((float)quadro.Measures.NumeroModuli18mm / (float)numfile);
                        if (numcol >= boxitem.Column + iec.NumeroModuli18mm && quadro.Measures.NumeroFile > boxitem.Row)
                        {
                            Point cursorDrawingPoint = new Point((boxitem.Column * Gridmng.RowWidth) + CompOffsett.X, (boxitem.Row * Gridmng.RowsSpace) + CompOffsett.Y);
                            BCIDrawe.Draw(bitgraph, cursorDrawingPoint, graphic, iec.NumeroModuli18mm, Gridmng.RowWidth);
                            if (iec.NumeroModuli18mm > 0)
                            {
                                IECTag iectag = iec.Tag as IECTag;
                                bitgraph.DrawString((iectag.ID + numcorrection).ToString(), textitemsfont, Brushes.Black, new PointF(cursorDrawingPoint.X + 4, cursorDrawingPoint.Y + graphic.SingleComponent.Height + 5));
                            }
                        }
                    }
                }

                //disegna il quadro
                Rectangle QuadroRectangle = new Rectangle(Gridmng.Offsett, new Size(Gridmng.Size.Width, Gridmng.Size.Height));
                bitgraph.DrawRectangle(Pens.Black, QuadroRectangle);
                if (quadro.Measures.NomeQuadro != string.Empty && quadro.Measures.NomeQuadro != null)
                {
                    //disegna il nomequadro
                    int middle = (QuadroRectangle.Right + QuadroRectangle.Left) / 2;
                    Size measure = SD.MeasureString(bitgraph, quadro.Measures.NomeQuadro, texttitle);
                    int x = middle - measure.Width / 2 + 1;
                    if (x < xmargin)
                        x = xmargin;
                    SD.DrawString(bitgraph, quadro.Measures.NomeQuadro, new Point(x, ymargin), texttitle);
                }
                //misure
                Point MeasureStartingPoint = new Point(Gridmng.Offsett.X, QuadroRectangle.Bottom + 20);
                MPD.DrawHeader(textdescrheader, bitgraph, MeasureStartingPoint, QuadroBoxDisplayPropertyes);
                MPD.DrawMeasure(quadro.Measures, textdescr, bitgraph, new Point(MeasureStartingPoint.X + header.Width + 10, MeasureStartingPoint.Y), QuadroBoxDisplayPropertyes);

                InitializeGridSettings();
                ImageList.Add(bitmap);
            }
            #endregion

            return ImageList;
        }
        #endregion

        #region Export
        /// <summary>
        /// Paints the layout on g at natural scale, with the title at StartingPoint and the grid
        /// drawn by DrawGridWithoutVertical, then records the overall size. It never calls
        /// SetTableSettings, so the row and column counts come from the last Draw.
        /// </summary>
        public void Export(Graphics g, QuadroExportImageSettings exportsettings, Quadro quadro, BoxDisplayPropertyes QuadroBoxDisplayPropertyes, Point StartingPoint)
        {
            List<Node> nodes = quadro.Tree.ConvertToArray(quadro.Tree.RootNode);

            int numcorrection = 0;
            if ((quadro.Tree.RootNode.Tag as IElectricComponents).Tag.ID == 0)
                numcorrection = 1;

            //INIZIALIZZO L'IMMAGINE
            Gridmng.Offsett = new Point(5, 5);
            // The margins take the starting point, so the title and grid begin there; the grid's X
            // offset stays 5.
            ymargin = StartingPoint.Y;
            xmargin = StartingPoint.X;

            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            Point QuadroDrawingPoint = new Point(xmargin, ymargin + SD.MeasureString(g, quadro.Measures.NomeQuadro, texttitle).Height + 10);
            if (quadro.Measures.NomeQuadro == string.Empty || quadro.Measures.NomeQuadro == null)
                QuadroDrawingPoint.Y = ymargin;

            Gridmng.Offsett = new Point(Gridmng.Offsett.X, QuadroDrawingPoint.Y);
            Gridmng.DrawGridWithoutVertical(g);

            //disegna i componenti
            foreach (Node node in nodes)
            {
                IElectricComponents iec = node.Tag as IElectricComponents;
                BoxComponentItem boxitem = iec.BoxComponentItem;
                BoxGraphicComponent graphic = iec.BoxGraphicComponent;
                Point CompOffsett = Gridmng.TotalOffsett;
                if (boxitem.Placed)
                {
                    //non stampo se esce dal quadro
                    int numfile = quadro.Measures.NumeroFile;
                    int numcol = (int)Math.Ceiling((float)quadro.Measures.NumeroModuli18mm / (float)numfile);
                    if (numcol >= boxitem.Column + iec.NumeroModuli18mm && quadro.Measures.NumeroFile > boxitem.Row)
                    {
                        Point cursorDrawingPoint = new Point((boxitem.Column * Gridmng.RowWidth) + CompOffsett.X, (boxitem.Row * Gridmng.RowsSpace) + CompOffsett.Y);
                        BCIDrawe.Draw(g, cursorDrawingPoint, graphic, iec.NumeroModuli18mm, Gridmng.RowWidth);
                        if (iec.NumeroModuli18mm > 0)
                        {
                            IECTag iectag = iec.Tag as IECTag;
                            g.DrawString((iectag.ID + numcorrection).ToString(), textitemsfont, Brushes.Black, new PointF(cursorDrawingPoint.X + 4, cursorDrawingPoint.Y + graphic.SingleComponent.Height + 5));
                        }
                    }
                }
            }

            //disegna il quadro
            Rectangle QuadroRectangle = new Rectangle(Gridmng.Offsett, new Size(Gridmng.Size.Width, Gridmng.Size.Height));
            g.DrawRectangle(Pens.Black, QuadroRectangle);
            if (quadro.Measures.NomeQuadro != string.Empty && quadro.Measures.NomeQuadro != null)
            {
                //disegna il nomequadro
                int middle = (QuadroRectangle.Right + QuadroRectangle.Left) / 2;
                Size measure = SD.MeasureString(g, quadro.Measures.NomeQuadro, texttitle);
                int x = (int)(middle - measure.Width / 2 + 1);
                if (x < xmargin)
                    x = xmargin;
                SD.DrawString(g, quadro.Measures.NomeQuadro, new Point(x, ymargin), texttitle);
            }
            //misure
            Size header = MPD.MeasureHeader(textdescrheader, g, QuadroBoxDisplayPropertyes);
            Size text = MPD.MeasureText(quadro.Measures, textdescr, g, QuadroBoxDisplayPropertyes);
            // Only size.Height is used afterwards, as the top of the measures: the frame's bottom
            // plus 20.
            Size size = new Size(header.Width + text.Width + 10, QuadroRectangle.Bottom + 20);
            Point MeasureSting = new Point(Gridmng.Offsett.X, size.Height);
            MPD.DrawHeader(textdescrheader, g, MeasureSting, QuadroBoxDisplayPropertyes);
            MPD.DrawMeasure(quadro.Measures, textdescr, g, new Point(MeasureSting.X + header.Width + 10, MeasureSting.Y), QuadroBoxDisplayPropertyes);

            // Offset and margins are reset before the bounds are stored; the bounds width uses the
            // frame's width, not its right edge.
            InitializeGridSettings();
            this.GeneralBounds = new Size(Math.Max(QuadroRectangle.Size.Width, MeasureSting.X + header.Width + text.Width + 10), MeasureSting.Y + Math.Max(header.Height, text.Height) + 5);
        }
        #endregion
        #region dragdrop
        public void Drop(Point point, IElectricComponents iec, List<Node> nodes)
        {
            Gridmng.DetectCell(point, iec, nodes);
        }
        public void DropPreview(Point point, IElectricComponents iec, List<Node> nodes)
        {
            Gridmng.DetectCellPreview(point, iec, nodes);
        }
        /// <summary>
        /// Queues a one-time drag preview: stores a copy of the component's ID and the mouse
        /// location for the next Draw to paint.
        /// </summary>
        public void DragDrop(IElectricComponents iec, Point MouseLocation)
        {
            DraggingIECID = iec.ID.Clone() as string;
            DraggingPoint = MouseLocation; 
        }
        /// <summary>
        /// Marks the component placed and stores the mouse location as DrawingPoint; Row and Column
        /// are not set here, and the drawing loops position items only by Row and Column.
        /// </summary>
        public void Drop(IElectricComponents iec, Point MouseLocation)
        {
            iec.BoxComponentItem.Placed = true;
            iec.BoxComponentItem.DrawingPoint = MouseLocation;
        }
        /// <summary>
        /// Hit test forwarded to Gridmng with the same node list the drawing loops use.
        /// </summary>
        public IElectricComponents DetectIEC(Point target, List<Node> nodes)
        {
            return Gridmng.DetectIEC(target, nodes);
        }
        #endregion
        public bool CheckSpaces(List<Node> Nodes, IElectricComponents iec, int rowiec, int columniec)
        {
            return Gridmng.CheckSpaces(Nodes, iec, rowiec, columniec);
        }

        /// <summary>
        /// Returns the size stored by the last Draw or Export, or Size.Empty before either has run.
        /// </summary>
        public Size GetGeneralBounds()
        {
            return this.GeneralBounds;
        }

        /// <summary>
        /// Linear search that returns the first node whose component ID equals ID as a string, or
        /// null for a null list or no match; each node's Tag must be an IElectricComponents, as in
        /// Draw.
        /// </summary>
        private IElectricComponents GetIECByID(string ID, List<Node> nodes)
        {
            if (nodes == null)
                return null;
            foreach (Node node in nodes)
            {
                IElectricComponents iec = node.Tag as IElectricComponents;
                if (iec.ID == ID)
                    return iec;
            }
            return null;
        }
    }
}
