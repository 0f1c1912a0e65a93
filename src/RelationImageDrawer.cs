/*
 * Lays out a forest of Quadro items as a tree diagram of equal-sized boxes joined by elbow
 * connectors, with a property table under the boxes. It can render onto one Graphics surface
 * (Draw, Export), split the diagram into page bitmaps or scale it onto one page (Print), or render
 * it as an indented TreeView image (PrintTree). Each entry point first gets a MultiRootTree.
 * CreateTags then attaches a QuadroDrawingTag to every Quadro and numbers it depth-first, and
 * CalculateItemMaxSize picks one common box size. The layout passes write each box's position into
 * its tag, and the later passes (connectors, table, page drawing) read those positions back, so
 * they must run after placement. Instance fields such as drawingGraphics, MaxElementSize, MaxSize
 * and the Printed* counters carry state between passes, so calls on one instance share and
 * overwrite that state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Norrarel.ToolsPrograms.QuadroDrawer.Relations;
using Norrarel.ToolsPrograms.QuadroDrawer.Print;
using System.Windows.Forms;

namespace Norrarel
{
    public class RelationImageDrawer
    {
        #region Variables and Properties

        /// <summary>
        /// Horizontal gap. It is added to a box's width when sizing its table column, when stepping
        /// page columns in PrePrintComponent, and in the page-width checks.
        /// </summary>
        private const int ofssetbetweencomponentshor = 30;
        /// <summary>
        /// Vertical gap between tree levels, between the tree and the table, and above the first
        /// row on a printed page.
        /// </summary>
        private const int ofssetbetweencomponentsvert = 50;
        /// <summary>
        /// Horizontal step between boxes in Draw and Export. Each placed box moves the running X by
        /// MaxElementSize.Width plus this value.
        /// </summary>
        private const int lineendincrement = 30;

        /// <summary>
        /// Depth-first numbering counter for CreateTags. It is reset at the start of each
        /// CreateTags(MultiRootTree) call and keeps counting across roots.
        /// </summary>
        private int RecursiveCounter;
        /// <summary>
        /// Surface used by DrawItems, DrawItemsConnections, DrawItemTable and CalculateItemMaxSize.
        /// It must be assigned before any of them runs.
        /// </summary>
        private Graphics drawingGraphics;

        /// <summary>
        /// All three fonts use the same family and size. They are separate fields so the header,
        /// table cells and box names can differ.
        /// </summary>
        private Font propertytableheaderfont = new Font(FontFamily.GenericSerif, 10);
        private Font propertytableitemsfont = new Font(FontFamily.GenericSerif, 10);
        private Font quadronamefont = new Font(FontFamily.GenericSerif, 10);

        /// <summary>
        /// Common size given to every box. CalculateItemMaxSize only enlarges it and nothing resets
        /// it, so on a reused instance it keeps the largest size measured by any earlier call.
        /// </summary>
        private Size MaxElementSize = new Size();
        /// <summary>
        /// Padding added to each measured box name before it is compared with the other sizes.
        /// </summary>
        private Size AdditionamSpace = new Size(4, 4);

        /// <summary>
        /// Measures and draws the property-table header and the per-item property columns, both on
        /// screen and for printing.
        /// </summary>
        private RelationPropertyDrawer RPD = new RelationPropertyDrawer();

        List<Size> maxsizeforlevel = new List<Size>();

        /// <summary>
        /// Running placement point, passed by ref to DrawItems. Its X advances for every placed
        /// box.
        /// </summary>
        private Point offsetPoint = new Point();
        private Point absStartingpoint = new Point(10, 10);

        /// <summary>
        /// Bottom-right extent of the boxes drawn by DrawItems. Draw and Export then grow its
        /// height by the table header height. Print's stretch mode uses it to compute the scale,
        /// and GetGeneralBounds returns it.
        /// </summary>
        private Size MaxSize = new Size();

        private Rectangle DrawingBounds = new Rectangle(new Point(), new Size(int.MaxValue, int.MinValue));

        /// <summary>
        /// Top-left of the property table. It is set before DrawItemTable, which takes each
        /// column's Y from it.
        /// </summary>
        private Point TableStartingPoint = new Point();

        //Variables used with printing
        Node PrintedLastNode;

        /// <summary>
        /// Number of Quadro items passed to Print. The paging loop ends once PrintedItems reaches
        /// it.
        /// </summary>
        int PrintedTotalNodes;
        /// <summary>
        /// Page height and width recorded at the start of a paged print.
        /// </summary>
        int PrintedTotalPageHeight;
        int PrintedTotalPageWidth;
        /// <summary>
        /// Count of nodes placed on any page so far. It is also the lowest CreateTags number the
        /// next page will consider.
        /// </summary>
        int PrintedItems;
        /// <summary>
        /// One-based number of the page being built.
        /// </summary>
        int PrintedPage;

        /// <summary>
        /// Set when a node does not fit on the current page. It stops the rest of the depth-first
        /// walk for that page.
        /// </summary>
        bool PrintedTempSuspend;

        #endregion

        #region Functions

        #region Draw

        public RelationImageDrawer()
        {
        }

        /// <summary>
        /// Returns without drawing when any argument is null or quadri is empty; the layout itself
        /// comes from mrt, not quadri. The order matters: tags first, then the common box size,
        /// then box placement, connectors and finally the table, because each step reads what the
        /// previous one stored. Boxes start to the right of the header width, so the table header
        /// column sits to the left of the item columns.
        /// </summary>
        public void Draw(Graphics g, MultiRootTree mrt, List<Quadro> quadri,
            Point StartingPoint, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            if (quadri == null)
                return;

            if (quadri.Count == 0)
                return;

            if (mrt == null)
                return;

            if (relationDisplayPropertyes == null)
                return;

            if (g == null)
                return;

            #region Initialize

            // DrawItems and the later passes cast quadro.Tag to QuadroDrawingTag, so the tags must
            // exist before any of them runs.
            CreateTags(mrt);

            drawingGraphics = g;

            //starting point
            int startingx = StartingPoint.X;
            int startingy = StartingPoint.Y;

            MaxSize = new Size();

            //Clean the drawing area
            g.Clear(Color.White);

            // The header width becomes the left margin of the box area, so each item's table
            // column lines up beside the header.
            Size HeaderSize = RPD.MeasureHeader(propertytableheaderfont, g, relationDisplayPropertyes);

            offsetPoint = new Point(startingx + HeaderSize.Width, startingy);

            // MaxElementSize must be known before DrawItems, which uses it for both box size and
            // spacing.
            CalculateItemMaxSize(mrt, relationDisplayPropertyes);

            #endregion

            #region draw quadro

            // Passing the point by ref lets every box, across all roots, take its own column in
            // depth-first order.
            DrawItems(mrt, ref offsetPoint);

            #endregion

            #region draw quadro connections

            // Reads DrawingPoint and DrawingSize written by DrawItems, so it must follow it.
            DrawItemsConnections(mrt);

            #endregion

            #region draw property table

            #region second

            {
                // MaxSize.Height is the bottom of the lowest box at this point. For example, a
                // tree bottom of 180 puts the table top at 230.
                TableStartingPoint = new Point(startingx, MaxSize.Height + ofssetbetweencomponentsvert);
                RPD.DrawHeader(propertytableheaderfont, g, TableStartingPoint, relationDisplayPropertyes);
                // Extends the reported bounds to cover the table header row.
                MaxSize.Height += HeaderSize.Height + ofssetbetweencomponentsvert;

                // DrawItemTable takes each column's X from the box's DrawingPoint, so this reset
                // does not move the columns.
                offsetPoint = new Point(startingx + HeaderSize.Width, startingy);

                DrawItemTable(mrt, ref offsetPoint, relationDisplayPropertyes);
            }
            #endregion
        }
        #endregion

        #region DrawQuadro

        /// <summary>
        /// All roots share one running point, so later roots and their subtrees continue to the
        /// right of earlier ones.
        /// </summary>
        private void DrawItems(MultiRootTree mrt, ref Point startingPoint)
        {
            foreach (Node node in mrt.Roots)
            {
                DrawItems(node, mrt, ref startingPoint);
            }
        }

        /// <summary>
        /// X comes from the running point and Y from the node level. With a 100x40 box, level 2 and
        /// a point of (130,10): yv = 2*(50+40) = 180, so the box goes at (130,190) and X moves to
        /// 130+30+100 = 260. A parent is placed before its children, so it takes the column left of
        /// its first child.
        /// </summary>
        private void DrawItems(Node node, MultiRootTree mrt, ref Point startingPoint)
        {
            #region initialize

            // node.Tag must hold a Quadro whose Tag is a QuadroDrawingTag, which CreateTags makes
            // sure of. Otherwise the as-casts yield null and the next member access throws.
            Quadro quadro = node.Tag as Quadro;
            Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag QDT = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

            QDT.DrawingSize = MaxElementSize;

            //Determine the y base pixel column
            int yv = node.Level * (ofssetbetweencomponentsvert + MaxElementSize.Height);

            Point finalpoint = new Point(startingPoint.X, startingPoint.Y + yv);
            QDT.DrawingPoint = finalpoint;

            startingPoint.X += lineendincrement + MaxElementSize.Width;

            // Keeps MaxSize at the farthest right and bottom edges reached by any box.
            if (MaxSize.Width < finalpoint.X + MaxElementSize.Width)
                MaxSize.Width = finalpoint.X + MaxElementSize.Width;

            if (MaxSize.Height < finalpoint.Y + MaxElementSize.Height)
                MaxSize.Height = finalpoint.Y + MaxElementSize.Height;

            #endregion

            #region drawRectangle

            Rectangle rectangle = new Rectangle(QDT.DrawingPoint, QDT.DrawingSize);

            drawingGraphics.DrawRectangle(Pens.Black, rectangle);
            Size NameSize = drawingGraphics.MeasureString(quadro.Measures.NomeQuadro, quadronamefont).ToSize();

            // Centres the name in the box. For example, a 100x40 box with a 60x16 name gives an
            // offset of (20,12). CalculateItemMaxSize made the box at least 4 px larger than the
            // name in each direction.
            Size NameSetoff = new Size((QDT.DrawingSize.Width - NameSize.Width) / 2, (QDT.DrawingSize.Height - NameSize.Height) / 2);

            drawingGraphics.DrawString(quadro.Measures.NomeQuadro, quadronamefont, Brushes.Black, Point.Add(QDT.DrawingPoint, NameSetoff));

            #endregion

            #region draw children
            // Recursing after the parent's own X advance gives each descendant a fresh column.
            foreach (Node NodeChild in node.Child)
            {
                DrawItems(NodeChild, mrt, ref startingPoint);
            }
            #endregion
        }
        #endregion

        #region DrawQuadroConnections

        private void DrawItemsConnections(MultiRootTree mrt)
        {
            foreach (Node node in mrt.Roots)
            {
                DrawItemsConnections(node, mrt);
            }
        }

        /// <summary>
        /// Draws a three-segment connector from the parent's bottom edge to the top centre of each
        /// child. Anchor points are spread over the middle two-thirds of the bottom edge. For a
        /// 120-wide box: trim 20 at each end, span 80; with 3 children the step is 80/4 = 20, so
        /// anchors fall at X+40, X+60 and X+80.
        /// </summary>
        private void DrawItemsConnections(Node node, MultiRootTree mrt)
        {
            #region initialize

            Quadro quadro = node.Tag as Quadro;
            Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag QDT = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

            Point firstpoint = new Point(QDT.DrawingPoint.X, QDT.DrawingPoint.Y + QDT.DrawingSize.Height);
            Point finalpoint = new Point(QDT.DrawingPoint.X + QDT.DrawingSize.Width, QDT.DrawingPoint.Y + QDT.DrawingSize.Height);

            // Integer sixth of the width, trimmed from each end of the bottom edge.
            int progressiveconstant = QDT.DrawingSize.Width / 6;

            Point lfirstpoint = new Point(firstpoint.X + progressiveconstant, firstpoint.Y);
            Point lfinalpoint = new Point(finalpoint.X - progressiveconstant, finalpoint.Y);

            // Dividing by child count plus one leaves equal gaps before the first anchor and after
            // the last. With no children the divisor is 1 and the loop never runs.
            float lengthdivitions = ((float)(lfinalpoint.X - lfirstpoint.X) / (float)(node.Child.Count + 1));

            PointF siblingconnectionpoint = new PointF(lfirstpoint.X, lfirstpoint.Y);
            // Vertical shift of each connector's horizontal bar. It starts at -12.5 and grows per
            // child so sibling bars do not overlap.
            float siblinglinestrait = -12.5f;

            #endregion

            #region draw

            foreach (Node child in node.Child)
            {
                siblingconnectionpoint.X = siblingconnectionpoint.X + lengthdivitions;

                Quadro childquadro = child.Tag as Quadro;
                Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag CQDT = childquadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

                Point childfirstpoint = new Point(CQDT.DrawingPoint.X + CQDT.DrawingSize.Width / 2, CQDT.DrawingPoint.Y);

                // The step is half the parent-to-child gap divided by child count plus one. With
                // parent bottom 50, child top 100 and 3 children: step 6.25, shifts -6.25, 0 and
                // 6.25. The integer midpoint 75 then gives bars at 81.25, 75 and 68.75.
                float incrementrender = (childfirstpoint.Y - lfirstpoint.Y) / 2f / (node.Child.Count + 1);
                siblinglinestrait += incrementrender;

                // First segment is the vertical drop from the anchor, second the rise from the
                // child's top centre, and the third joins them at the shifted midpoint height.
                drawingGraphics.DrawLine(Pens.Black, siblingconnectionpoint, new PointF(siblingconnectionpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));
                drawingGraphics.DrawLine(Pens.Black, childfirstpoint, new PointF(childfirstpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));
                drawingGraphics.DrawLine(Pens.Black, new PointF(siblingconnectionpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait),
                    new PointF(childfirstpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));

                #region draw children
                // Each child's own connectors are drawn right after the line into it, giving a
                // depth-first order.
                DrawItemsConnections(child, mrt);
                #endregion
            }
            #endregion
        }
        #endregion

        #region DrawTable

        /// <summary>
        /// Roots are visited in the same order as DrawItems, so every column matches its box.
        /// </summary>
        private void DrawItemTable(MultiRootTree mrt, ref Point startingPoint, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            foreach (Node node in mrt.Roots)
            {
                DrawItemTable(node, mrt, ref startingPoint, relationDisplayPropertyes);
            }
        }
        private void DrawItemTable(Node node, MultiRootTree mrt, ref Point startingPoint, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            #region initialize

            Quadro quadro = node.Tag as Quadro;
            Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag QDT = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

            #endregion

            // The column sits directly under its box at the table's Y. Its size is the box plus
            // both gaps, so neighbouring columns meet.
            RPD.DrawMeasure(quadro.Measures, propertytableitemsfont, drawingGraphics, new Point(QDT.DrawingPoint.X, TableStartingPoint.Y), new Size(QDT.DrawingSize.Width + ofssetbetweencomponentshor, QDT.DrawingSize.Height + ofssetbetweencomponentsvert), relationDisplayPropertyes);

            #region draw children
            foreach (Node child in node.Child)
            {
                DrawItemTable(child, mrt, ref startingPoint, relationDisplayPropertyes);
            }
            #endregion
        }
        #endregion

        #region ItemMaxSize
        /// <summary>
        /// Visits every node of every root and leaves MaxElementSize as the largest padded size
        /// found.
        /// </summary>
        private void CalculateItemMaxSize(MultiRootTree mrt, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            foreach (Node node in mrt.Roots)
            {
                CalculateItemMaxSize(node, mrt, relationDisplayPropertyes);
            }
        }

        /// <summary>
        /// Width is the larger of the padded name width and the padded property text width. Height
        /// comes from the padded name height only, so the property text height never affects box
        /// height.
        /// </summary>
        private void CalculateItemMaxSize(Node node, MultiRootTree mrt, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            Quadro quadro = node.Tag as Quadro;

            Size NameSize = drawingGraphics.MeasureString(quadro.Measures.NomeQuadro, quadronamefont).ToSize();

            // Adds the 4x4 padding to the measured name size.
            NameSize = Size.Add(AdditionamSpace, NameSize);

            Size MeasureSize = RPD.MeasureText(quadro.Measures, propertytableitemsfont, drawingGraphics, relationDisplayPropertyes);
            MeasureSize = Size.Add(new Size(4, 4), MeasureSize);

            // After this, NameSize.Width holds the wider of the name and the measured property
            // text.
            if (NameSize.Width < MeasureSize.Width)
                NameSize.Width = MeasureSize.Width;

            if (NameSize.Height > MaxElementSize.Height)
                MaxElementSize.Height = NameSize.Height;

            if (NameSize.Width > MaxElementSize.Width)
                MaxElementSize.Width = NameSize.Width;

            #region draw children
            foreach (Node child in node.Child)
            {
                CalculateItemMaxSize(child, mrt, relationDisplayPropertyes);
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Numbers nodes in preorder with one counter across all roots. For root A with children B
        /// and C, then root D, the numbers are A=0, B=1, C=2, D=3. PrePrintComponent relies on this
        /// order.
        /// </summary>
        private void CreateTags(MultiRootTree mrt)
        {
            RecursiveCounter = 0;
            foreach (Node node in mrt.Roots)
            {
                CreateTags(node);
            }
        }

        private void CreateTags(Node node)
        {
            Quadro quadro = node.Tag as Quadro;

            // An existing QuadroDrawingTag is reused and keeps its earlier position and page
            // values until a pass overwrites them. Any other object in Tag is replaced.
            if ((quadro.Tag == null) || (!(quadro.Tag is Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag)))
                quadro.Tag = new Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag();

            (quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag).Idcnt = RecursiveCounter;

            RecursiveCounter++;

            foreach (Node child in node.Child)
            {
                CreateTags(child);
            }
        }

        /// <summary>
        /// Returns true when the rectangle overlaps DrawingBounds. Edges that only touch count as
        /// outside.
        /// </summary>
        private bool InBound(Rectangle itemsize)
        {
            if (DrawingBounds.Right <= itemsize.X)
                return false;
            if (DrawingBounds.Bottom <= itemsize.Y)
                return false;
            if (DrawingBounds.X >= itemsize.Right)
                return false;
            if (DrawingBounds.Y >= itemsize.Bottom)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the extent left by the last Draw, Export or stretched Print.
        /// </summary>
        public Size GetGeneralBounds()
        {
            return MaxSize;
        }
        #endregion

        #region Print

        #region PreChecks

        //returns false if there is an error
        public bool CheckChild(List<Quadro> quadri)
        {
            // Ids are collected first and removed afterwards, because removing from ChildID inside
            // its own foreach would throw InvalidOperationException. The input lists are changed
            // in place, and each duplicate missing id is removed once per occurrence.
            bool errdetected = false;
            foreach (Quadro quadro in quadri)
            {
                List<string> tobeeliminated = new List<string>();
                foreach (string childid in quadro.ChildID)
                {
                    //gets the quadro
                    Quadro quadroc = FindQuadro(childid, quadri);

                    //if doesn't exist
                    if (quadroc == null)
                        tobeeliminated.Add(childid);
                }
                foreach (string id in tobeeliminated)
                {
                    quadro.ChildID.Remove(id);
                    errdetected = true;
                }
            }

            return !errdetected;
        }

        private bool FindQuadro(Quadro QuadrotoFind, List<Quadro> quadri)
        {
            foreach (Quadro quadro in quadri)
            {
                if (quadro.ID == QuadrotoFind.ID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Linear scan that returns the first Quadro with this ID, or null if there is none.
        /// </summary>
        private Quadro FindQuadro(string ID, List<Quadro> quadri)
        {
            foreach (Quadro quadro in quadri)
            {
                if (quadro.ID == ID)
                    return quadro;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Returns a 2x2 bitmap when the input is missing or empty, or when the user declines to
        /// continue. Otherwise it renders the hierarchy as an expanded, line-drawn TreeView sized
        /// to the page. Since Scrollable is off, anything past the page bounds is cut off.
        /// </summary>
        public Bitmap PrintTree(QuadroPrintSettings printsettings, Rectangle PageSize, List<Quadro> quadri)
        {
            #region preChecks
            if (quadri == null)
                return new Bitmap(2, 2);
            if (printsettings == null)
                return new Bitmap(2, 2);
            if (quadri.Count == 0)
                return new Bitmap(2, 2);

            DialogResult dr = DialogResult.Yes;

            // CheckChild has already pruned the dangling child ids, so even if the user goes on,
            // the tree is built only from children that exist.
            if (!CheckChild(quadri))
                dr = MessageBox.Show("Attenzione Controllare la congruenza delle relazione tra i quadri. Procedere ugualmente ?", "Attenzione", MessageBoxButtons.YesNo);

            if (dr != DialogResult.Yes)
                return new Bitmap(2, 2);
            #endregion

            #region Create MultiRootTree

            MultiRootTree mrt = new MultiRootTree();

            MultiRootTreeUtilities.ConvertToMultiRootTree(mrt, quadri);

            #endregion

            #region PrintTreeMap
            Bitmap b = new Bitmap(PageSize.Width, PageSize.Height);
            TreeView treeview = new TreeView();

            treeview.DrawMode = TreeViewDrawMode.Normal;
            treeview.BackColor = Color.White;
            treeview.BorderStyle = BorderStyle.None;
            treeview.CheckBoxes = false;
            treeview.Font = quadronamefont;
            treeview.ForeColor = Color.Black;
            treeview.LineColor = Color.Black;
            treeview.Scrollable = false;
            treeview.ShowLines = true;
            treeview.ShowPlusMinus = false;
            treeview.ShowNodeToolTips = false;
            treeview.ShowRootLines = false;
            treeview.SetBounds(0, 0, PageSize.Width, PageSize.Height);

            // Mirrors the tree into the control before expansion and capture.
            ConvertToTreeview(mrt, treeview);

            treeview.ExpandAll();
            treeview.Indent = 20;

            treeview.DrawToBitmap(b, new Rectangle(0, 0, PageSize.Width, PageSize.Height));

            return b;
            #endregion
        }

        /// <summary>
        /// Returns an empty list on missing or empty input, a declined prompt or a page of 5 px or
        /// less in either direction. Without StretchToFit it places nodes onto as many page bitmaps
        /// as needed, then draws boxes and connectors. With StretchToFit it scales the whole Draw
        /// layout onto one bitmap.
        /// </summary>
        public List<Bitmap> Print(QuadroPrintSettings printsettings, Rectangle PageSize, List<Quadro> quadri, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            #region preChecks

            List<Bitmap> listbmp = new List<Bitmap>();

            if (quadri == null)
                return listbmp;
            if (printsettings == null)
                return listbmp;
            if (relationDisplayPropertyes == null)
                return listbmp;
            if (quadri.Count == 0)
                return listbmp;

            DialogResult dr = DialogResult.Yes;

            if (!CheckChild(quadri))
                dr = MessageBox.Show("Attenzione Controllare la congruenza delle relazione tra i quadri. Procedere ugualmente ?", "Attenzione", MessageBoxButtons.YesNo);

            if (dr != DialogResult.Yes)
                return listbmp;
            #endregion

            #region Create MultiRootTree

            MultiRootTree mrt = new MultiRootTree();

            MultiRootTreeUtilities.ConvertToMultiRootTree(mrt, quadri);

            // Numbers the nodes. The Draw call below runs CreateTags again on the same tree and
            // gives the same numbers.
            CreateTags(mrt);

            #endregion

            #region Create Objects to use

            Bitmap dummybmp = new Bitmap(10, 10);
            Graphics dummy = Graphics.FromImage(dummybmp);
            drawingGraphics = dummy;

            MaxSize = new Size();

            // Draws onto a 10x10 scratch bitmap only to fill MaxSize, MaxElementSize and the tags.
            // Stretch mode uses MaxSize.
            Draw(dummy, mrt, quadri, new Point(0, 0), relationDisplayPropertyes);

            bool NeedAddittionalPages = false;
            // mrt.Roots[0] requires the tree to have at least one root.
            PrintedLastNode = mrt.Roots[0];
            PrintedTotalNodes = quadri.Count;

            //A list that contains all the informatione about what should be printed in a page
            List<Page> BluePrintedPages = new List<Page>();

            CalculateItemMaxSize(mrt, relationDisplayPropertyes);
            Size itemSize = MaxElementSize;

            dummy.Dispose();
            dummybmp.Dispose();

            PrintedItems = 0;
            PrintedPage = 0;
            RecursiveCounter = 0;

            int ph = PageSize.Height;
            int pw = PageSize.Width;

            PrintedTotalPageHeight = ph;
            PrintedTotalPageWidth = pw;

            if (pw <= 5 || ph <= 5)
            {
                MessageBox.Show("The page is too small", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return listbmp;
            }
            #endregion

            // Each pass creates a bitmap and a Page, then lets PrePrintComponent assign as many
            // unplaced nodes as fit. Drawing waits until every page is known, because a connector
            // between pages needs both ends' PageNumber.
            if (!printsettings.StretchToFit)
            {
                //Create the Blueprinted pages
                do
                {
                    PrintedPage++;

                    #region Printing page

                    Bitmap bmp = new Bitmap(pw, ph);

                    Graphics g = Graphics.FromImage(bmp);
                    g.Clear(Color.White);

                    drawingGraphics = g;

                    //determine max (width,height) of rectangle where the tree is printed
                    Size HeaderSize = RPD.MeasureHeader(propertytableheaderfont, drawingGraphics, relationDisplayPropertyes);
                    // Space left for boxes after reserving the header height plus one gap at the
                    // bottom and the header width at the left. A page of 800x600 with a 120x200
                    // header gives 680x350.
                    int hh = ph - HeaderSize.Height - ofssetbetweencomponentsvert;
                    int ww = pw - HeaderSize.Width;

                    Size availablesSize = new Size(ww, hh);

                    // A single box has to fit on a page: its height within hh and its width plus
                    // 45 within ww. Otherwise every page built so far is disposed and an empty
                    // list is returned.
                    if (itemSize.Height > hh || itemSize.Width + ofssetbetweencomponentshor + 15 > ww)
                    {
                        MessageBox.Show("The page is too small", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        foreach (Bitmap item in listbmp)
                        {
                            item.Dispose();
                        }
                        return new List<Bitmap>();
                    }


                    #region Printing Page Classification
                    //Printing Page Classification
                    Page page = new Page();
                    page.SolutionType = SolutionType.Optimal;
                    page.PageNumber = PrintedPage;
                    page.PageSize = new Size(pw, ph);
                    page.PrintedHeight = 0;
                    page.PrintedWidth = 0;
                    page.DrawingSize = availablesSize;
                    page.StartingOffset = new Point(HeaderSize.Width, 0);
                    // PrePrintComponent places nodes in CreateTags order and stops at the first
                    // one that does not fit, so the nodes already placed are those numbered below
                    // PrintedItems. This page starts from that number.
                    page.NodeIndex = PrintedItems;
                    page.StartingNodeIndex = PrintedItems;
                    page.LastPrintedPoint = new Point(HeaderSize.Width, 0);

                    // The table header sits at the bottom-left of the page, 1 px in from the left
                    // and bottom edges.
                    page.BaseTableLocation = new Point(1, ph - HeaderSize.Height - 1);

                    page.Printeditems = 0;
                    page.Bitmap = bmp;

                    BluePrintedPages.Add(page);
                    #endregion

                    //Printing component
                    PrePrintComponent(page, mrt, PrintedItems);

                    g.Dispose();

                    listbmp.Add(bmp);
                    #endregion

                    #region Pagine aggiuntive
                    // Another page is needed while some nodes are still unplaced.
                    if (PrintedItems >= PrintedTotalNodes)
                        NeedAddittionalPages = false;
                    else
                        NeedAddittionalPages = true;
                    #endregion

                } while (NeedAddittionalPages);

                // Boxes and tables are drawn first, then connectors, which need every node's page
                // and position.
                DrawPages(BluePrintedPages, relationDisplayPropertyes);

                PrintConnections(BluePrintedPages, mrt);
            }
            else
            {
                //draws only one page with all the components fitting the area
                #region Printing page

                Bitmap bmp = new Bitmap(PageSize.Width, PageSize.Height);

                Graphics g = Graphics.FromImage(bmp);

                // Inflate adds 25 to each side horizontally and 15 vertically, so the content is
                // 50 wider and 30 taller.
                Rectangle tbmsUsed = new Rectangle(new Point(), MaxSize);
                tbmsUsed.Inflate(new Size(25, 15));

                int UsedSize = Math.Min(PageSize.Width, PageSize.Height);

                int MaxUsedSize = Math.Max(tbmsUsed.Width, tbmsUsed.Height);

                Matrix m = new Matrix();

                // Uniform scale from the smaller page side over the larger content side. For
                // MaxSize 1000x400 on an 800x600 page: 600/1050, about 0.571.
                m.Scale(UsedSize / (float)MaxUsedSize, UsedSize / (float)MaxUsedSize);

                g.Transform = m;

                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.HighQuality;

                // Redraws the full layout through the scaled transform. Draw clears the surface
                // again and recomputes the tags and extents.
                Draw(g, mrt, quadri, new Point(0, 0), relationDisplayPropertyes);

                g.Dispose();

                listbmp.Add(bmp); //page 1
                #endregion
            }

            return listbmp;
        }

        #region pdf

        /// <summary>
        /// Clears the stop flag so every page starts a fresh depth-first walk.
        /// </summary>
        private void PrePrintComponent(Page page, MultiRootTree mrt, int NodeQuadroID)
        {
            PrintedTempSuspend = false;
            foreach (Node node in mrt.Roots)
            {
                PrePrintComponent(page, mrt, NodeQuadroID, node);
            }
        }

        /// <summary>
        /// Nodes numbered below NodeQuadroID belong to earlier pages and are only descended
        /// through. For the others, LevelY is the node's natural level position plus the top gap.
        /// For a 40-high box at level 2, CalculateLevelY is 180, LevelY is 230 and LevelHeight is
        /// 270.
        /// </summary>
        private void PrePrintComponent(Page page, MultiRootTree mrt, int NodeQuadroID, Node node)
        {
            if (PrintedTempSuspend)
                return;

            Quadro quadro = node.Tag as Quadro;
            Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag tag = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

            int index = tag.Idcnt;

            if (index >= NodeQuadroID)
            {

                //calculare dimensione stampabile
                //if dimensione stampabile > dimensione necessaria
                // stampa

                int LevelY = CalculateLevelY(node) + ofssetbetweencomponentsvert;
                int LevelHeight = LevelY + tag.DrawingSize.Height;

                // True only when the parent was placed on this same page.
                bool HasParent = true;

                if (node.Parent == null)
                    HasParent = false;
                else
                    HasParent = PageContainsNode(node.Parent, page);

                // True for every non-root node.
                bool LevelIsVertical = false;
                if (node.Parent != null)
                    LevelIsVertical = true;

                bool HasWidth = false;
                // Uses the width still free on this page, which shrinks with every placement.
                if (page.DrawingSize.Width >= tag.DrawingSize.Width + ofssetbetweencomponentshor + 15)
                    HasWidth = true;

                bool HasHeight = false;
                if (page.DrawingSize.Height >= tag.DrawingSize.Height)
                    HasHeight = true;

                bool ContainsLevel = false;
                if (GetContainedLevels(page).Contains(node.Level))
                    ContainsLevel = true;

                // True when the box fits at its natural level height.
                bool ReachesEnd = true;
                if (LevelHeight > page.DrawingSize.Height)
                    ReachesEnd = false;

                bool IsFirst = false;
                if (page.Printeditems == 0)
                    IsFirst = true;

                bool CanPrint = false;

                // Each placed node gets the next column, even when it is stacked vertically. With
                // a header width of 120, a 100-wide box and 2 items already placed: X = 120 +
                // 2*130 = 380. The default Y is the top gap.
                Point newPoint = new Point(page.StartingOffset.X + page.Printeditems * (ofssetbetweencomponentshor + MaxElementSize.Width), ofssetbetweencomponentsvert);

                #region SittemParsingFormat
                // A node is placed at its natural level when it fits there, and is marked
                // DrawingExact. Otherwise it goes to the page top if it is the first item, or a
                // root whose level is not yet on the page, or a node whose parent is on another
                // page. If its parent is on this page, it stacks one row below the last placed
                // box, but only if that row still fits.
                if (HasWidth)
                {
                    if (HasHeight)
                    {
                        if (ReachesEnd)
                        {
                            CanPrint = true;
                            tag.DrawingExact = true;
                            newPoint.Y = LevelY;
                        }
                        else
                        {
                            tag.DrawingExact = false;

                            if (IsFirst)
                                CanPrint = true;
                            else
                            {
                                if (!LevelIsVertical && !ContainsLevel)
                                    CanPrint = true;
                                else
                                {
                                    if (HasParent)
                                    {
                                        //VERTICAL
                                        newPoint.Y = page.LastPrintedPoint.Y + MaxElementSize.Height + ofssetbetweencomponentsvert;

                                        int PlusElementSize = newPoint.Y + MaxElementSize.Height;

                                        if (PlusElementSize > page.DrawingSize.Height)
                                        {
                                            CanPrint = false;
                                        }
                                        else
                                        {
                                            CanPrint = true;
                                        }
                                    }
                                    else
                                    {
                                        CanPrint = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        CanPrint = false;
                    }
                }
                else
                {
                    CanPrint = false;
                }
                #endregion

                if (CanPrint)
                {
                    tag.DrawingPoint = new Point(newPoint.X, newPoint.Y);
                    tag.PageNumber = page.PageNumber;

                    page.Printeditems++;
                    page.PrintedWidth += tag.DrawingSize.Width + ofssetbetweencomponentshor;

                    // The remaining width is measured from the right edge of the new box, so later
                    // HasWidth checks see less room.
                    page.DrawingSize.Width = page.PageSize.Width - newPoint.X - tag.DrawingSize.Width;

                    // Records where this page's placements ended, in CreateTags numbering.
                    page.NodeIndex = tag.Idcnt;

                    page.LastPrintedPoint = new Point(newPoint.X, newPoint.Y);

                    PrintedLastNode = node;
                    page.PrintedNodes.Add(node);

                    PrintedItems++;

                    if (page.LevelMax < node.Level)
                        page.LevelMax = node.Level;

                    if (page.LevelMin > node.Level)
                        page.LevelMin = node.Level;
                }
                else
                {
                    // The first node that does not fit ends this page's walk. The next page
                    // resumes from PrintedItems, starting with this node.
                    PrintedTempSuspend = true;
                    return;
                }
            }
            // Descends only while the page is still accepting nodes.
            if (!PrintedTempSuspend)
            {
                foreach (Node child in node.Child)
                {
                    PrePrintComponent(page, mrt, NodeQuadroID, child);
                }
            }
        }

        /// <summary>
        /// For each page, draws the bottom table header, then each assigned box with its centred
        /// name and its property column at the table's Y. The local Graphics shadows the field and
        /// is disposed per page.
        /// </summary>
        private void DrawPages(List<Page> Pages, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            foreach (Page page in Pages)
            {
                Graphics drawingGraphics = Graphics.FromImage(page.Bitmap);
                drawingGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                drawingGraphics.CompositingQuality = CompositingQuality.HighQuality;
                drawingGraphics.SmoothingMode = SmoothingMode.Default;
                drawingGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                drawingGraphics.TextContrast = 0;

                RPD.PrintHeader(propertytableheaderfont, drawingGraphics, page.BaseTableLocation, relationDisplayPropertyes);

                //drawing of elements
                foreach (Node node in page.PrintedNodes)
                {
                    Quadro quadro = node.Tag as Quadro;
                    Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag QDT = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

                    Rectangle rectangle = new Rectangle(QDT.DrawingPoint, QDT.DrawingSize);

                    drawingGraphics.DrawRectangle(Pens.Black, rectangle);

                    Size NameSize = drawingGraphics.MeasureString(quadro.Measures.NomeQuadro, quadronamefont).ToSize();
                    Size NameSetoff = new Size((QDT.DrawingSize.Width - NameSize.Width) / 2, (QDT.DrawingSize.Height - NameSize.Height) / 2);

                    drawingGraphics.DrawString(quadro.Measures.NomeQuadro, quadronamefont, Brushes.Black, Point.Add(QDT.DrawingPoint, NameSetoff));

                    RPD.PrintMeasure(quadro.Measures, propertytableitemsfont, drawingGraphics, new Point(QDT.DrawingPoint.X + 1, page.BaseTableLocation.Y), new Size(QDT.DrawingSize.Width + ofssetbetweencomponentshor, QDT.DrawingSize.Height + ofssetbetweencomponentsvert), relationDisplayPropertyes);
                }

                drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// For every node on a page, first draws connectors to its children. If the node's parent
        /// is on another page, it then draws an incoming stub from the left page edge.
        /// </summary>
        private void PrintConnections(List<Page> Pages, MultiRootTree mrt)
        {
            foreach (Page page in Pages)
            {
                Graphics drawingGraphics = Graphics.FromImage(page.Bitmap);
                drawingGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                drawingGraphics.CompositingQuality = CompositingQuality.HighQuality;
                drawingGraphics.SmoothingMode = SmoothingMode.Default;
                drawingGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                drawingGraphics.TextContrast = 0;

                //drawing of elements
                foreach (Node node in page.PrintedNodes)
                {
                    #region initialize

                    Quadro quadro = node.Tag as Quadro;
                    Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag QDT = quadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

                    Quadro parentquadro = null;
                    Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag parentQDT = null;

                    Node parent = node.Parent;

                    bool hasParent = (parent != null);

                    if (node.Child.Count > 0)
                    {
                        Point firstpoint = new Point(QDT.DrawingPoint.X, QDT.DrawingPoint.Y + QDT.DrawingSize.Height);
                        Point finalpoint = new Point(QDT.DrawingPoint.X + QDT.DrawingSize.Width, QDT.DrawingPoint.Y + QDT.DrawingSize.Height);

                        int progressiveconstant = QDT.DrawingSize.Width / 6;

                        Point lfirstpoint = new Point(firstpoint.X + progressiveconstant, firstpoint.Y);
                        Point lfinalpoint = new Point(finalpoint.X - progressiveconstant, finalpoint.Y);

                        float lengthdivitions = ((float)(lfinalpoint.X - lfirstpoint.X) / (float)(node.Child.Count + 1));

                        PointF siblingconnectionpoint = new PointF(lfirstpoint.X, lfirstpoint.Y);
                        float siblinglinestrait = -12.5f;
                        #region draw children

                        foreach (Node child in node.Child)
                        {
                            siblingconnectionpoint.X = siblingconnectionpoint.X + lengthdivitions;

                            Quadro childquadro = child.Tag as Quadro;
                            Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag CQDT = childquadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

                            Point childfirstpoint = new Point();
                            // A child on another page gets an endpoint on the right page edge, one
                            // gap below the parent's bottom, so the connector runs off the page.
                            if (CQDT.PageNumber == QDT.PageNumber)
                                childfirstpoint = new Point(CQDT.DrawingPoint.X + CQDT.DrawingSize.Width / 2, CQDT.DrawingPoint.Y);
                            else
                                childfirstpoint = new Point(page.PageSize.Width, QDT.DrawingPoint.Y + QDT.DrawingSize.Height + ofssetbetweencomponentsvert);

                            float incrementrender = (childfirstpoint.Y - lfirstpoint.Y) / 2f / (node.Child.Count + 1);
                            siblinglinestrait += incrementrender;

                            drawingGraphics.DrawLine(Pens.Black, siblingconnectionpoint, new PointF(siblingconnectionpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));
                            drawingGraphics.DrawLine(Pens.Black, childfirstpoint, new PointF(childfirstpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));
                            drawingGraphics.DrawLine(Pens.Black, new PointF(siblingconnectionpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait),
                                new PointF(childfirstpoint.X, (lfirstpoint.Y + childfirstpoint.Y) / 2 - siblinglinestrait));
                        }

                        #endregion
                    }

                    if (hasParent)
                    {
                        parentquadro = parent.Tag as Quadro;
                        parentQDT = parentquadro.Tag as Norrarel.ToolsPrograms.QuadroDrawer.Relations.QuadroDrawingTag;

                        // The stub's pen shows how the two ends were placed: solid if both are at
                        // their natural level, dashed if only the child is, dotted if only the
                        // parent is, and dash-dot-dot if neither is.
                        if (QDT.PageNumber != parentQDT.PageNumber)
                        {
                            Point firstpoint = Point.Empty;

                            if (QDT.DrawingExact && parentQDT.DrawingExact)
                            {
                                // Only when both ends are exact does the stub's reference height
                                // come from the parent's bottom edge; otherwise it is 0.
                                firstpoint = new Point(-10, parentQDT.DrawingPoint.Y + parentQDT.DrawingSize.Height);
                            }
                            if (QDT.DrawingExact && !parentQDT.DrawingExact)
                            {
                                firstpoint = new Point(-10, 0);
                            }
                            if (!QDT.DrawingExact && parentQDT.DrawingExact)
                            {
                                firstpoint = new Point(-10, 0);
                            }
                            if (!QDT.DrawingExact && !parentQDT.DrawingExact)
                            {
                                firstpoint = new Point(-10, 0);
                            }

                            int progressiveconstant = parentQDT.DrawingSize.Width / 6;

                            Point lfirstpoint = new Point(firstpoint.X + progressiveconstant, firstpoint.Y);

                            float siblinglinestrait = -12.5f;

                            #region draw children

                            Point curquadro = new Point(QDT.DrawingPoint.X + QDT.DrawingSize.Width / 2, QDT.DrawingPoint.Y);

                            // One-based position of this node among its siblings. Earlier siblings
                            // only advance it, so the stub's bar height follows the same stepping
                            // formula as the parent's outgoing connectors.
                            int inc = 0;

                            foreach (Node child in parent.Child)
                            {
                                inc++;

                                float incrementrender = (curquadro.Y - lfirstpoint.Y) / 2f / (parent.Child.Count + 1);
                                // For a node whose top is at 230, with reference 0, 3 siblings and
                                // the node second: step 28.75, shift 45. The integer midpoint 115
                                // then gives a bar at 70.
                                siblinglinestrait = -12.5f + incrementrender * inc;

                                if (child == node)
                                {
                                    Pen p = null;
                                    if (QDT.DrawingExact && parentQDT.DrawingExact)
                                        p = new Pen(Color.Black);
                                    if (QDT.DrawingExact && !parentQDT.DrawingExact)
                                    {
                                        p = new Pen(Color.Black);
                                        p.DashStyle = DashStyle.Dash;
                                    }
                                    if (!QDT.DrawingExact && parentQDT.DrawingExact)
                                    {
                                        p = new Pen(Color.Black);
                                        p.DashStyle = DashStyle.Dot;
                                    }
                                    if (!QDT.DrawingExact && !parentQDT.DrawingExact)
                                    {
                                        p = new Pen(Color.Black);
                                        p.DashStyle = DashStyle.DashDotDot;
                                    }

                                    drawingGraphics.DrawLine(p, curquadro, new PointF(curquadro.X, (lfirstpoint.Y + curquadro.Y) / 2 - siblinglinestrait));
                                    // The horizontal bar starts at X 0, the left page edge, and
                                    // ends above the node's top centre.
                                    drawingGraphics.DrawLine(p, new PointF(0, (lfirstpoint.Y + curquadro.Y) / 2 - siblinglinestrait), new PointF(curquadro.X, (lfirstpoint.Y + curquadro.Y) / 2 - siblinglinestrait));
                                    p.Dispose();
                                }
                            }
                            #endregion
                        }

                    }
                    #endregion
                }
                drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Same level formula DrawItems uses for yv, without the starting Y.
        /// </summary>
        private int CalculateLevelY(Node node)
        {
            return (ofssetbetweencomponentsvert + MaxElementSize.Height) * node.Level;
        }

        /// <summary>
        /// Uses List.Contains, so Node's equality decides membership.
        /// </summary>
        private bool PageContainsNode(Node node, Page page)
        {
            if (page.PrintedNodes.Contains(node))
                return true;

            return false;
        }

        /// <summary>
        /// First page whose placed nodes include the node, or null if there is none.
        /// </summary>
        private Page PageContainsNode(Node node, List<Page> pages)
        {
            foreach (Page page in pages)
            {
                if (page.PrintedNodes.Contains(node))
                    return page;
            }
            return null;
        }

        /// <summary>
        /// Distinct levels of the nodes placed on the page so far, in first-seen order.
        /// </summary>
        private List<int> GetContainedLevels(Page page)
        {
            List<int> levels = new List<int>();

            foreach (Node node in page.PrintedNodes)
            {
                if (!levels.Contains(node.Level))
                    levels.Add(node.Level);
            }

            return levels;
        }
        #endregion

        #endregion

        #region ToTreeVIew

        /// <summary>
        /// Clears the control, then adds each root and its subtree under it.
        /// </summary>
        private void ConvertToTreeview(MultiRootTree mrt, TreeView trw)
        {
            trw.Nodes.Clear();
            foreach (Node node in mrt.Roots)
            {
                ConvertToTreeview(node, null, trw);
            }
        }

        private void ConvertToTreeview(Node node, TreeNode treenode, TreeView trw)
        {
            Quadro quadro = node.Tag as Quadro;

            TreeNode ntnode = new TreeNode();
            // An empty name is shown as a fallback label that includes the Quadro's ID.
            if (quadro.Measures.NomeQuadro == String.Empty)
                ntnode.Text = "nessun nome assegnato" + "(ID=" + quadro.ID + ")";
            else
                ntnode.Text = quadro.Measures.NomeQuadro;
            // Each tree item keeps its Quadro in Tag.
            ntnode.Tag = quadro;

            if (treenode == null)
                trw.Nodes.Add(ntnode);
            else
                treenode.Nodes.Add(ntnode);


            foreach (Node item in node.Child)
            {
                ConvertToTreeview(item, ntnode, trw);
            }
        }

        #endregion

        #region Export File
        /// <summary>
        /// Same drawing sequence as Draw, but it builds the tree from quadri itself, first pruning
        /// dangling child ids and asking the user whether to go on. It has no null checks, so
        /// quadri and g must be non-null. Read the resulting extent through GetGeneralBounds
        /// afterwards.
        /// </summary>
        public void Export( Graphics g, List<Quadro> quadri,Point StartingPoint, RelationDisplayPropertyes relationDisplayPropertyes)
        {
                    DialogResult dr = DialogResult.Yes;

                    if (!CheckChild(quadri))
                        dr = MessageBox.Show("Attenzione Controllare la congruenza delle relazione tra i quadri. Procedere ugualmente ?", "Attenzione", MessageBoxButtons.YesNo);

                    if (dr != DialogResult.Yes)
                        return;
                    #region Create MultiRootTree

            MultiRootTree mrt = new MultiRootTree();

            MultiRootTreeUtilities.ConvertToMultiRootTree(mrt, quadri);

            CreateTags(mrt);

            #endregion

            #region Create Objects to use

            drawingGraphics = g;

            //starting point
            int startingx = StartingPoint.X;
            int startingy = StartingPoint.Y;

            MaxSize = new Size();

            //Clean the drawing area
            g.Clear(Color.White);

            Size HeaderSize = RPD.MeasureHeader(propertytableheaderfont, g, relationDisplayPropertyes);

            offsetPoint = new Point(startingx + HeaderSize.Width, startingy);

            // Measures with the caller's Graphics, so the box sizes depend on that surface.
            CalculateItemMaxSize(mrt, relationDisplayPropertyes);

            #region draw quadro

            DrawItems(mrt, ref offsetPoint);

            #endregion

            #region draw quadro connections

            DrawItemsConnections(mrt);

            #endregion

            #region draw property table

            #region second

            {
                // The table starts one gap below the lowest box, as in Draw.
                TableStartingPoint = new Point(startingx, MaxSize.Height + ofssetbetweencomponentsvert);
                RPD.DrawHeader(propertytableheaderfont, g, TableStartingPoint, relationDisplayPropertyes);
                MaxSize.Height += HeaderSize.Height + ofssetbetweencomponentsvert;

                offsetPoint = new Point(startingx + HeaderSize.Width, startingy);

                DrawItemTable( mrt, ref offsetPoint,relationDisplayPropertyes);
            }
            #endregion

            #endregion

            #endregion
        }
        #endregion
        #endregion
    }
}
