/*
 * A UserControl for editing a black-and-white bitmap, shown as an enlarged grid of cells on the
 * PanelDraw picture box. Mouse handlers map screen points to cells with DetectCell. While the left
 * button is dragged, the chosen tool's shape is drawn into a preview bitmap. On release it is
 * drawn into the working bitmap. OnPaint rebuilds the view each time from the grid lines, both
 * bitmaps and the hovered cell. SetBitmap and GetBitmap move images in and out, limited to the
 * top-left PanelPixel area of a fixed 60x60 working bitmap.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norrarel.Tools.Symbols_Generator {
    /// <summary>
    ///	Small pixel editor used to draw symbol bitmaps on an enlarged grid.
    /// </summary>
    public class UImageEditor : System.Windows.Forms.UserControl	{

        #region Delegates
        /// <summary>
        /// Raised with no arguments at the end of every OnMouseUp, after any shape has been
        /// committed and the preview image has been reset.
        /// </summary>
        public delegate void MouseUpDelegate();
        public event MouseUpDelegate MouseUpEvent;

        /// <summary>
        /// Raised when the pointer leaves the grid, after the hover highlight has been cleared.
        /// </summary>
        public delegate void MouseLeaveDelegate();
        public event MouseLeaveDelegate MouseLeaveEvent;

        /// <summary>
        /// Raised from OnMouseMove with the cell under the pointer, only when that cell differs
        /// from the last one reported.
        /// </summary>
        public delegate void MouseCellMoveDelegate(Point cell);
        public event MouseCellMoveDelegate MouseCellMoveEvent;
        #endregion

        #region Var

        /// <summary>
        /// Holds the committed drawing. It always stays Maxsize; only its top-left PanelPixel area
        /// is shown and exported.
        /// </summary>
        Bitmap _WorkingBitmap = null;
        Graphics _WorkngGraphics = null;

        /// <summary>
        /// Scratch bitmap for the shape being dragged. It is cleared on every mouse down, cell move
        /// and mouse up, so it only ever holds the current rubber-band shape.
        /// </summary>
        Bitmap _WorkingBitmapPreview = null;
        Graphics _WorkngGraphicsPreview = null;

        /// <summary>
        /// Upper limit for both the working bitmaps and PanelPixel.
        /// </summary>
        readonly Size Maxsize = new Size(60, 60);
        /// <summary>
        /// Set by OnMouseMove; when true, OnPaint draws the preview cells in red instead of black.
        /// </summary>
        bool _PreviewOverBounds = false;

        /// <summary>
        /// Strumenti di disegno disponibili
        /// </summary>
        public enum Actions
        {
            Select = 0,
            Pen = 1,
            Line = 2,
            Box = 3,
            Circle = 4,
            /// <summary>
            /// FillBox, FillCircle and Canc take the implicit values 5, 6 and 7.
            /// </summary>
            FillBox,
            FillCircle,
            Canc
        }

		private ImageRaster _ImageRaster = new ImageRaster();
        private Brush _SelectedCell = new SolidBrush(Color.FromArgb(150, Color.Blue));
        private Brush _SelectedCellInvalid = new SolidBrush(Color.FromArgb(150, Color.Orange));
        private Brush _FillCell = new SolidBrush(Color.FromArgb(200, Color.Black));
        private Brush _FillCellInvalid = new SolidBrush(Color.FromArgb(200, Color.Red));
        /// <summary>
        /// Cell where the left button went down. Shapes span from here to the current cell, and Pen
        /// and Canc act on this cell.
        /// </summary>
        private Point _MouseDownLocation = Point.Empty;
        private Point _MouseMoveLocation = Point.Empty;
        /// <summary>
        /// Last cell seen by OnMouseMove, used to skip work while the pointer stays inside one
        /// cell.
        /// </summary>
        private Point _LastMovedPoint = Point.Empty;
        /// <summary>
        /// Hovered cell; (-1,-1) means none, which OnPaint checks before drawing the highlight.
        /// </summary>
        private Point _MouseOverCell = new Point(-1, -1);
        private Actions _Action = Actions.Select;
        private Size _PanelPixel = new Size();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox PanelDraw;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Select;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox_Preview;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;

        #endregion
		#region Properties

        /// <summary>
        /// Azione corrente
        /// </summary>
        public Actions Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Get or Set the number of Pixel on screen
        /// </summary>
        public Size PanelPixel
        {
            get { return _PanelPixel; }
            set
            {
                _PanelPixel = value;

                // Clamps each side to 10..bitmap size, so with the 60x60 bitmap a request of 5x100
                // becomes 10x60.
                if (_PanelPixel.Width < 10 ) _PanelPixel.Width = 10;
                if (_PanelPixel.Width > _WorkingBitmap.Width) _PanelPixel.Width = _WorkingBitmap.Width;
                if (_PanelPixel.Height < 10) _PanelPixel.Height = 10;
                if (_PanelPixel.Height > _WorkingBitmap.Height) _PanelPixel.Height = _WorkingBitmap.Height;

                if (_WorkingBitmap != null)
                {
                    // The preview box is resized to the active area, and SizeMode Normal shows the
                    // bitmap unscaled from its top-left corner, so only the cells in use are
                    // visible.
                    pictureBox_Preview.Image = null;
                    pictureBox_Preview.Size = _PanelPixel;
                    pictureBox_Preview.SizeMode = PictureBoxSizeMode.Normal;
                    pictureBox_Preview.Image = _WorkingBitmap;
                }
                PanelDraw.Refresh();
            }
        }
        #endregion

        #region Constructor
        #region #### Constructor ####		
		/// <summary>
		/// Constructor
		/// </summary>
		public UImageEditor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //NOTE: event handler added here, not in the Designer generated code,
            // so that if the designer is used to edit this UserControl, there
            // will not be changes to this file.
            //
            PanelDraw.MouseDown += new MouseEventHandler(OnMouseDown);
            // Mouse, paint and leave handlers are attached to the grid only, so the toolbar and
            // preview box do not drive drawing.
            PanelDraw.MouseUp += new MouseEventHandler(OnMouseUp);
            PanelDraw.MouseMove += new MouseEventHandler(OnMouseMove);
            PanelDraw.Paint += new PaintEventHandler(OnPaint);
            PanelDraw.MouseLeave += new EventHandler(OnMouseLeave);

            Bitmap SelectCursorBitmap = new Bitmap(1, 1);

            #region Funziona
            // The cursor comes from a new 1x1 bitmap, so no visible pointer appears over the grid
            // and the cell highlight drawn in OnPaint marks the pointer position.
            PanelDraw.Cursor = new Cursor(((Bitmap)SelectCursorBitmap).GetHicon());
            #endregion


            // PROVA BITMAP TEST     
            _WorkingBitmap = new Bitmap(Maxsize.Width, Maxsize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The working bitmap must exist before PanelPixel is assigned below, because the
            // setter reads its width and height.
            _WorkingBitmap.SetResolution(200, 200);
            _WorkngGraphics = Graphics.FromImage(_WorkingBitmap);
            _WorkngGraphics.Clear(Color.White);
            // Nearest-neighbour and high-speed modes keep shapes as hard black pixels on white,
            // with no blended edge colours.
            _WorkngGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            _WorkngGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            _WorkingBitmapPreview = new Bitmap(Maxsize.Width, Maxsize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            _WorkingBitmapPreview.SetResolution(200, 200);
            _WorkngGraphicsPreview = Graphics.FromImage(_WorkingBitmapPreview);
            _WorkngGraphicsPreview.Clear(Color.White);
            _WorkngGraphicsPreview.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            _WorkngGraphicsPreview.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            // Set Default Pixels Number
            PanelPixel = new Size(60, 60);

            // PROVA BITMAP!!
            pictureBox_Preview.Image = _WorkingBitmap;


            // Select azione di default
            _Action = Actions.Select;

            // Forcing Form help for all controls in this
            foreach (Control ctl in this.Controls)
            {
                // Only direct children and the control itself get the handler, so F1 on them opens
                // the same help topic.
                ctl.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
            }
            this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
        }
		#endregion

		#endregion

		#region Methods

		#region #### Draw ####
		/// <summary>
        /// Update Canvas pixels
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            
            // Cell size uses the larger side for both axes, so cells stay square on a square
            // panel. For a 300x300 panel and 60x60 pixels, xw = yw = (300-2)/60 ≈ 4.97. With 60x30
            // pixels the grid fills only the top half.
            int squarepanel = Math.Max(_PanelPixel.Width, _PanelPixel.Height);
            int minsqarepanel = Math.Min(_PanelPixel.Width, _PanelPixel.Height);
            float xw = (((float)PanelDraw.Width) - 2) / squarepanel;
            float yw = (((float)PanelDraw.Height) - 2) / squarepanel;
            float realwpanel = xw * _PanelPixel.Width;
            float realhpanel = yw * _PanelPixel.Height;

            float x, y;

            // Draws the right and bottom edge of each column and row, starting at 1, so the grid
            // lines cover realwpanel by realhpanel.
            for (x = 1; x <= _PanelPixel.Width; x++)
            {
                float l = x * xw;
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, new PointF(l, 0), new PointF(l, realhpanel));
            }

            for (y = 1 ; y <= _PanelPixel.Height; y++)
            {
                float l = y * yw;
                e.Graphics.DrawLine(System.Drawing.Pens.Gray, new PointF(0, l), new PointF(realwpanel, l));
            }


            // MAIN BIT MAP
            TransfertMatrixToPanel(_ImageRaster.TransferBitmapToMatrix(_WorkingBitmap), e.Graphics, _FillCell);

            // Preview BIT MAP
            // Cambio il colore di anteprima se va fuori dai bordi
            Brush _fillbrush = _FillCell;
            if (_PreviewOverBounds) _fillbrush = _FillCellInvalid;
            
            TransfertMatrixToPanel(_ImageRaster.TransferBitmapToMatrix(_WorkingBitmapPreview), e.Graphics, _fillbrush);


            // Draw over
            if (_MouseOverCell.X >= 0 && _MouseOverCell.Y >= 0)
            {
                float x1 = _MouseOverCell.X * xw;
                float y1 = _MouseOverCell.Y * yw;
                // A hovered cell whose index is greater than the width or height is tinted orange
                // instead of blue.
                if (_MouseOverCell.X > _PanelPixel.Width || _MouseOverCell.Y > _PanelPixel.Height)
                {
                    e.Graphics.FillRectangle(_SelectedCellInvalid, new RectangleF(x1, y1, xw, yw));
                }
                else
                {
                    e.Graphics.FillRectangle(_SelectedCell, new RectangleF(x1, y1, xw, yw));
                }
            }

            
        }

        /// <summary>
        /// Detect di quale cell è il punto dell'immagine dele matrice image raster
        /// </summary>
        /// <param name="poi"></param>
        /// <returns></returns>
        private Point DetectCell(Point poi)
        {

            int squarepanel = Math.Max(_PanelPixel.Width, _PanelPixel.Height);
            int minsqarepanel = Math.Min(_PanelPixel.Width, _PanelPixel.Height);
            float xw = (((float)PanelDraw.Width) - 2) / squarepanel;
            float yw = (((float)PanelDraw.Height) - 2) / squarepanel;
            float realwpanel = xw * _PanelPixel.Width;
            float realhpanel = yw * _PanelPixel.Height;
 
            // Converts pixels to a cell index by the fraction of the grid extent, truncated. With
            // a 300-wide panel and 60 columns, realwpanel is 298, so X=150 gives 150/298*60 ≈
            // 30.2, which is cell 30. Points right of or below the grid give indices at or past
            // PanelPixel.
            int x = (int)((((float)poi.X) / realwpanel) * _PanelPixel.Width);
            int y = (int)((((float)poi.Y) / realhpanel) * _PanelPixel.Height);

            return new Point(x,y);
        }
        #endregion

		#region #### Mouse Events ####

		/// <summary>
		/// Mouse Leave
		/// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Resetting to (-1,-1) stops OnPaint from drawing a hover cell after the pointer has
            // gone.
            _MouseOverCell = new Point(-1, -1);
            PanelDraw.Refresh();
            if (MouseLeaveEvent != null) MouseLeaveEvent();
        }

        /// <summary>
        /// Mouse Down
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Used only Left Button
            if (e.Button == MouseButtons.Left)
            {
                // Clearing the preview on press discards any shape left from an earlier drag
                // before a new anchor is taken.
                _WorkngGraphicsPreview.Clear(Color.White);

                // Get from the point, di quale cell si tratta nell'immagine array
                _MouseDownLocation = DetectCell(e.Location);
            }
            // Repaints for any button, even though only the left button sets an anchor.
            PanelDraw.Refresh();
        }


        /// <summary>
        /// Mouse Up
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Commits only for a left-button release strictly inside the grid control. Releases
            // elsewhere still clear the preview and reset the anchor below, so the dragged shape
            // is dropped.
            if (e.Button == MouseButtons.Left && e.X < PanelDraw.Width && e.Y < PanelDraw.Height && e.X > 0 && e.Y > 0)
            {
                Point _MouseUpLocation = DetectCell(e.Location);

                // Sorting the corners gives a non-negative rectangle for any drag direction. For
                // example, down (10,5) and up (4,8) give min (4,5) and max (10,8), a 6x3 box.
                Point min = new Point(System.Math.Min(_MouseDownLocation.X, _MouseUpLocation.X), System.Math.Min(_MouseDownLocation.Y, _MouseUpLocation.Y));
                Point max = new Point(System.Math.Max(_MouseDownLocation.X, _MouseUpLocation.X), System.Math.Max(_MouseDownLocation.Y, _MouseUpLocation.Y));


                // Select has no case, so it changes nothing. Line uses the raw endpoints rather
                // than the sorted corners.
                switch (_Action)
                {
                    case Actions.Line:
                        _WorkngGraphics.DrawLine(System.Drawing.Pens.Black, _MouseDownLocation, _MouseUpLocation);
                        break;
                    case Actions.Box:
                        _WorkngGraphics.DrawRectangle(System.Drawing.Pens.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.Circle:
                        _WorkngGraphics.DrawEllipse(System.Drawing.Pens.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.FillBox:
                        _WorkngGraphics.FillRectangle(System.Drawing.Brushes.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.FillCircle:
                        _WorkngGraphics.FillEllipse(System.Drawing.Brushes.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;

                    case Actions.Pen:
                        // Pen and Canc colour the cell where the press started, not the release
                        // cell, and the cell must lie within the working bitmap.
                        _WorkingBitmap.SetPixel(_MouseDownLocation.X, _MouseDownLocation.Y, Color.Black);
                        break;

                    case Actions.Canc:
                        _WorkingBitmap.SetPixel(_MouseDownLocation.X, _MouseDownLocation.Y, Color.White);
                        break;
                }

            }
            _WorkngGraphicsPreview.Clear(Color.White);
            // Resetting the anchor to (0,0) means a move with the left button held, but with no
            // press on the grid, previews from the top-left cell.
            _MouseDownLocation = Point.Empty;
            PanelDraw.Refresh();
            
            // Update immagine preview
            pictureBox_Preview.Image = _WorkingBitmap;

            if (MouseUpEvent != null) MouseUpEvent();
        }

        /// <summary>
        /// OnMouse Move
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point mousemovelocation = DetectCell(e.Location);

            // Controllo che in se rimane sulla stessa cella, 
            // esco subito
            if (_LastMovedPoint == mousemovelocation) return;

            // pulisco il canvas
            _WorkngGraphicsPreview.Clear(Color.White);
            _MouseOverCell = mousemovelocation;

            // Starts as out of bounds and is cleared only during a left-button drag with the
            // pointer inside the control. With no button held the preview is empty, so the flag
            // has no visible effect.
            _PreviewOverBounds = true;
            if (e.Button == MouseButtons.Left)
            {

                #region Anteprima

                // Uses the same corner sorting and shape calls as OnMouseUp, but draws into the
                // preview bitmap, so the shape can be redrawn for each cell and thrown away.
                Point min = new Point(System.Math.Min(_MouseDownLocation.X, mousemovelocation.X), System.Math.Min(_MouseDownLocation.Y, mousemovelocation.Y));
                Point max = new Point(System.Math.Max(_MouseDownLocation.X, mousemovelocation.X), System.Math.Max(_MouseDownLocation.Y, mousemovelocation.Y));
                switch (_Action)
                {
                    case Actions.Line:
                        _WorkngGraphicsPreview.DrawLine(System.Drawing.Pens.Black, _MouseDownLocation, mousemovelocation);
                        break;
                    case Actions.Box:
                        _WorkngGraphicsPreview.DrawRectangle(System.Drawing.Pens.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.Circle:
                        _WorkngGraphicsPreview.DrawEllipse(System.Drawing.Pens.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.FillBox:
                        _WorkngGraphicsPreview.FillRectangle(System.Drawing.Brushes.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                    case Actions.FillCircle:
                        _WorkngGraphicsPreview.FillEllipse(System.Drawing.Brushes.Black, new Rectangle(min, new Size(max.X - min.X, max.Y - min.Y)));
                        break;
                }

                if (!(e.X >= PanelDraw.Width || e.Y >= PanelDraw.Height || e.X <= 0 || e.Y <= 0))
                {
                    _PreviewOverBounds = false;
                }


                #endregion

            }

            // Refresh del panel
            PanelDraw.Refresh();

            // Stored after the repaint so that the next move into a different cell is not skipped.
            _LastMovedPoint = mousemovelocation;

            if (MouseCellMoveEvent != null) MouseCellMoveEvent(mousemovelocation);
        }

		#endregion
        #region #### Convert Matrix To Panel ####
        /// <summary>
        /// Transfer A Bool panel to the cell screen
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="g"></param>
        /// <param name="brush"></param>
        private void TransfertMatrixToPanel(bool[,] matrix, Graphics g, Brush brush)
        {
            int squarepanel = Math.Max(_PanelPixel.Width, _PanelPixel.Height);
            float xw = (((float)PanelDraw.Width) - 2) / squarepanel;
            float yw = (((float)PanelDraw.Height) - 2) / squarepanel;

            // The outer loop walks columns (horizontal offset s1) and the inner loop walks rows.
            // The matrix from ImageRaster is indexed [column, row], and each true entry fills one
            // cell with the given brush.
            for (int y = 0; y < _PanelPixel.Width; y++)
            {
                float s1 = y * xw;
                for (int x = 0; x < _PanelPixel.Height; x++)
                {
                    float s2 = x * yw;

                    if (matrix[y, x]) g.FillRectangle(brush, new RectangleF(s1, s2, xw, yw));
                }
            }
        }
        #endregion

        #region Handle Button Action
        /// <summary>
        /// Each toolbar handler only sets _Action, which is read on the next drag by OnMouseMove
        /// and OnMouseUp. Nothing on screen changes at click time.
        /// </summary>
        private void toolStripButton_Select_Click(object sender, EventArgs e)
        {
            _Action = Actions.Select;
        }
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            _Action = Actions.Line;
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            _Action = Actions.Pen;
        }
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            _Action = Actions.Box;
        }
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            _Action = Actions.Circle;
        }
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            _Action = Actions.Canc;
        }
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            _Action = Actions.FillBox;
        }
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            _Action = Actions.FillCircle;
        }
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // Pulisco l'immagine
            _WorkngGraphics.Clear(Color.White);
            PanelDraw.Refresh();
        }
        #endregion
        #region METODI 
        /// <summary>
        /// Returns false for null and leaves the current image unchanged. Otherwise the grid is
        /// resized to the new image, clamped to 10..60 per side, and the image is drawn unscaled at
        /// the origin and clipped to that area. For example, an 80x40 image keeps only its left 60
        /// columns, on a 60x40 grid.
        /// </summary>
        public bool SetBitmap(Bitmap newbitmap)
        {
            if (newbitmap == null) return false;
            _WorkngGraphics.Clear(Color.White);
            
            PanelPixel = new Size(newbitmap.Size.Width, newbitmap.Size.Height);
            _WorkngGraphics.DrawImageUnscaledAndClipped(newbitmap, new Rectangle(0, 0, _PanelPixel.Width, _PanelPixel.Height));
            PanelDraw.Refresh();
            return true;
        }
        /// <summary>
        /// Return Working bitmap
        /// </summary>
        public Bitmap GetBitmap()
        {
            PanelDraw.Refresh();
            // Copies only the active top-left PanelPixel area into a new bitmap. The caller owns
            // the returned second copy, which does not share pixels with the working bitmap.
            Bitmap _TempBitmap = new Bitmap(_PanelPixel.Width, _PanelPixel.Height);
            Graphics _TempGraphics = Graphics.FromImage(_TempBitmap);
            _TempGraphics.DrawImageUnscaledAndClipped(_WorkingBitmap, new Rectangle(0, 0, _PanelPixel.Width, _PanelPixel.Height));
            _TempGraphics.Dispose();
            Bitmap _TempBitmap2 = new Bitmap(_TempBitmap);
            return _TempBitmap2;
        }


        /// <summary>
        /// /Show help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void Form_HelpRequested(System.Object sender, HelpEventArgs hlpevent)
        {
            // Every help request in this control opens the same topic, looked up by known
            // category.
            GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "QUADROEDITOR"));
        }

        #endregion

        #endregion		
	
		#region #### Dispose ####
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Brushes, graphics and bitmaps created in code are released on every call, whatever
            // the value of disposing. Each graphics object is released before the bitmap it draws
            // on.
            if (_SelectedCell != null) _SelectedCell.Dispose();
            if (_SelectedCellInvalid != null) _SelectedCellInvalid.Dispose();
            if (_FillCell != null) _FillCell.Dispose();
            if (_FillCellInvalid != null) _FillCellInvalid.Dispose();
            if (_WorkngGraphics != null) _WorkngGraphics.Dispose();
            if (_WorkingBitmap != null) _WorkingBitmap.Dispose();
            if (_WorkngGraphicsPreview != null) _WorkngGraphicsPreview.Dispose();
            if (_WorkingBitmapPreview != null) _WorkingBitmapPreview.Dispose();

            if (disposing)
            {
                // Designer-created components are released only on an explicit Dispose.
                if (components != null) components.Dispose();
            }
            
            base.Dispose(disposing);
        }
		#endregion

        #region Windows Form Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
            this.PanelDraw = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Select = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelDraw)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.PanelDraw);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(416, 294);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(416, 346);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pictureBox_Preview);
            this.groupBox1.Location = new System.Drawing.Point(306, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(107, 126);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Anteprima";
            // 
            // pictureBox_Preview
            // 
            this.pictureBox_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Preview.Location = new System.Drawing.Point(22, 33);
            this.pictureBox_Preview.Name = "pictureBox_Preview";
            this.pictureBox_Preview.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_Preview.TabIndex = 1;
            this.pictureBox_Preview.TabStop = false;
            // 
            // PanelDraw
            // 
            this.PanelDraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PanelDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelDraw.Location = new System.Drawing.Point(3, 3);
            this.PanelDraw.Name = "PanelDraw";
            this.PanelDraw.Size = new System.Drawing.Size(300, 300);
            this.PanelDraw.TabIndex = 0;
            this.PanelDraw.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Select,
            this.toolStripButton7,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton8});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(413, 52);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_Select
            // 
            this.toolStripButton_Select.Image = global::Norrarel.Properties.Resources.Icon_Select;
            this.toolStripButton_Select.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton_Select.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Select.Name = "toolStripButton_Select";
            this.toolStripButton_Select.Size = new System.Drawing.Size(56, 49);
            this.toolStripButton_Select.Text = "Selezione";
            this.toolStripButton_Select.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_Select.Click += new System.EventHandler(this.toolStripButton_Select_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = global::Norrarel.Properties.Resources.Icon_Line;
            this.toolStripButton7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(36, 49);
            this.toolStripButton7.Text = "Linea";
            this.toolStripButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Norrarel.Properties.Resources.DRAW;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(41, 49);
            this.toolStripButton1.Text = "Matita";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Norrarel.Properties.Resources.Icon_Rectangle;
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(64, 49);
            this.toolStripButton2.Text = "Rettangolo";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Norrarel.Properties.Resources.Icon_Ellipse;
            this.toolStripButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(39, 49);
            this.toolStripButton3.Text = "Ellisse";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::Norrarel.Properties.Resources.Icon_Gomma;
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(59, 49);
            this.toolStripButton4.Text = "Cancellino";
            this.toolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::Norrarel.Properties.Resources.Icon_FillRectangle;
            this.toolStripButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(93, 49);
            this.toolStripButton5.Text = "Rettangolo pieno";
            this.toolStripButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = global::Norrarel.Properties.Resources.Icon_FillEllipse;
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(68, 49);
            this.toolStripButton6.Text = "Ellisse pieno";
            this.toolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Image = global::Norrarel.Properties.Resources.Delete;
            this.toolStripButton8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(98, 49);
            this.toolStripButton8.Text = "Cancella immagine";
            this.toolStripButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // UImageEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.DoubleBuffered = true;
            this.Name = "UImageEditor";
            this.Size = new System.Drawing.Size(416, 346);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelDraw)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
