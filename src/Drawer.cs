using System;
using System.Drawing;
using System.Windows.Forms;
using Norrarel.Custom;

namespace Norrarel {
    /// <summary>
    /// Drawer Widget: It manages drawing and drawer actions.
    /// </summary>
  public partial class Drawer : System.Windows.Forms.UserControl {
    #region Delegates

    /// <summary>
    /// Location Changed Event Handler
    /// </summary>
    /// <param name="locationmsg">Location string</param>
    public delegate void MousePointLocationChangedDelegate(string locationmsg);

    /// <summary>
    /// Refresh property grid delegate
    /// </summary>
    /// <param name="obj">Objected selected</param>
    public delegate void RefreshPropertyGridDelegate(object obj);

    /// <summary>
    /// Refresh interface.
    /// </summary>
    public RefreshPropertyGridDelegate RefreshPropertyGrid;

    #endregion

    #region Member fields

    /// <summary>
    /// Shape list
    /// </summary>
    private System.Collections.Generic.List<IShape> Shapes;

    /// <summary>
    /// Selected shapes list.
    /// </summary>
    private System.Collections.Generic.List<IShape> SelectedShapes;

    /// <summary>
    /// Last selected shapes list.
    /// </summary>
    private System.Collections.Generic.List<IShape> LastSelectedShapes;

    /// <summary>
    /// Connection manager
    /// </summary>
    private ConnectionManager ConnMng;

    /// <summary>
    /// Previous action
    /// </summary>
    private Actions PreviosAction;

    /// <summary>
    /// Coordinate of object moved by control.
    /// </summary>
    private System.Drawing.PointF MovePoint;

    /// <summary>
    /// Coordinate of first point moved by control.
    /// </summary>
    private System.Drawing.PointF FirstMovePoint;

    /// <summary>
    /// Counter for ID generation.
    /// </summary>
    private Int32 IDCounter;

    /// <summary>
    /// Grid Manager
    /// </summary>
    private GridManager GridMng;

    /// <summary>
    /// Group manager
    /// </summary>
    private GroupManager GroupMng;

    /// <summary>
    /// Undo/Redo manager
    /// </summary>
    private UndoRedoManager UndoRedoMng;

    /// <summary>
    /// Clipboard manager
    /// </summary>
    private ClipboardManager ClipBoardMng;

    /// <summary>
    /// Ruler manager
    /// </summary>
    private RulerManager RulerMng;

    /// <summary>
    /// Multi selection brush
    /// </summary>
    private System.Drawing.Brush MultiselectionBrush;

    /// <summary>
    /// True when start selection is valid.
    /// </summary>
    private Boolean StartSelValid = false;

    /// <summary>
    /// Bounds of selected selected shapes.
    /// </summary>
    private System.Drawing.RectangleF SelectedShapesBounds;

    /// <summary>
    /// True when Mouse up has brought a change to the shape
    /// </summary>
    private Boolean actionsmouseupneedsave = false;

    /// <summary>
    /// Background image manager
    /// </summary>
    private BackGroundImageManager ImageMng;

    /// <summary>
    /// Background image position and zoom transformation propeties
    /// </summary>
    private BackImageTransformProperties BackImageProp;

    /// <summary>
    /// Last mouse position handled by mouse move.
    /// </summary>
    private System.Drawing.Point PreviousPoint = new System.Drawing.Point(0, 0);

    /// <summary>
    /// Zoom factor
    /// </summary>
    private float ZoomFact = 1f;

    /// <summary>
    /// Zoom translation
    /// </summary>
    private System.Drawing.Point ZoomTranslate = new System.Drawing.Point();

    /// <summary>
    /// Zoom and translation matrix
    /// </summary>
    private System.Drawing.Drawing2D.Matrix mgrpscaletransf = new System.Drawing.Drawing2D.Matrix();

    /// <summary>
    /// Multiselection start point
    /// </summary>
    private System.Drawing.Point StartSel = new System.Drawing.Point();

    /// <summary>
    /// Multiselection mouse point
    /// </summary>
    private System.Drawing.Point MouseSel = new System.Drawing.Point();

    #endregion

    #region Constructors, Dispose, Initializer

    /// <summary>
    /// Drawer constructor.
    /// </summary>
    public Drawer() {

      // Initialize component
      InitializeComponent();

      // Activate double buffering
      DoubleBuffered = true;

      // Initialize lists and managers
      Shapes = new System.Collections.Generic.List<IShape>();
      SelectedShapes = new System.Collections.Generic.List<IShape>();
      LastSelectedShapes = new System.Collections.Generic.List<IShape>();
      // Shapes and SelectedShapes are passed to both managers. This class only clears and refills
      // these lists and never assigns new ones to the fields.
      ConnMng = new ConnectionManager(ref Shapes, ref SelectedShapes);
      GroupMng = new GroupManager(ref Shapes, ref SelectedShapes);
      GridMng = new GridManager();
      UndoRedoMng = new UndoRedoManager();
      ClipBoardMng = new ClipboardManager();
      RulerMng = new RulerManager();

      // Set events
      panel_draw.Paint += new System.Windows.Forms.PaintEventHandler(Drawer_Paint);
      // Mouse handlers are attached to the picture box, so e coordinates are relative to
      // panel_draw.
      panel_draw.MouseDown += new System.Windows.Forms.MouseEventHandler(Drawer_MouseDown);
      panel_draw.MouseMove += new System.Windows.Forms.MouseEventHandler(Drawer_MouseMove);
      panel_draw.MouseUp += new System.Windows.Forms.MouseEventHandler(Drawer_MouseUp);
      panel_draw.Resize += new System.EventHandler(panel_draw_Resize);
      // Scrollbar cursors are set back to default whenever this control's cursor changes.
      this.CursorChanged += new System.EventHandler(Drawer_CursorChanged);
      // Initialize scrollbars bounds
      CalculateScrollbarsBounds(false);

      // Background Image Manager
      ImageMng = new BackGroundImageManager();
      BackImageProp = new BackImageTransformProperties();

      // Set multiselection brush
      MultiselectionBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(100, System.Drawing.Color.LightBlue));

      // Associate for help arising
      foreach (System.Windows.Forms.Control c in this.Controls) {
        // Children are hooked as well as the control itself, so help requested from any of them
        // opens the same topic.
        c.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form_HelpRequested);
      }
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form_HelpRequested);
    }

    #endregion

    #region Drawer events

    /// <summary>
    /// Location Changed Event handler
    /// </summary>
    public event MousePointLocationChangedDelegate MousePointLocationChanged;

  /// <summary>
  /// Status changed handler delegate.
  /// </summary>
  /// <param name="locationmsg">Text message</param>
    public delegate void StatusChangedDelegate(string locationmsg);

    /// <summary>
    /// Status changed event handler.
    /// </summary>
    public event StatusChangedDelegate StatusChanged;
    #endregion

    #region Paint panel event

    /// <summary>
    /// Paint request handler
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event argument</param>
    private void Drawer_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

      // Supress layout
      panel_draw.SuspendLayout();

      // Clear
      e.Graphics.Clear(System.Drawing.Color.WhiteSmoke);

      // Translate and scale Panel
      e.Graphics.Transform = RulerMng.TranslatePanel(mgrpscaletransf);

      // Antialiasin on small resolution
      if (ZoomFact < 1) {
        // Antialiasing is used only below zoom 1; at 1 and above the default mode applies.
        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      }
      else {
        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      }

      // Draw Background
      ImageMng.Draw(e.Graphics);

      // Draw Grid
      GridMng.Draw(e.Graphics, new System.Drawing.Point(hScrollBar1.Value, vScrollBar1.Value), ZoomFact, Size);

      // Draw Shapes
      System.Drawing.PointF ronl = new System.Drawing.PointF((float)hScrollBar1.Value / ZoomFact, (float)vScrollBar1.Value / ZoomFact);
      // Visible window in drawing units: from the scroll offset divided by zoom, to that plus 1.3
      // times the control size divided by zoom. Example: scroll X 200 at zoom 2 with width 328
      // gives 100 to about 313.2. Shapes entirely outside the window are not drawn.
      System.Drawing.PointF fet = new System.Drawing.PointF(ronl.X + ((float)Width * 1.3f) / ZoomFact, ronl.Y + ((float)Height * 1.3f) / ZoomFact);

      // Shapes are drawn in list order, so later shapes cover earlier ones. Hit tests walk the
      // list backwards to match.
      foreach (IShape shape in Shapes) {
        System.Drawing.Rectangle shapebounds = shape.GetBounds();
        // A shape still being created is always drawn, whatever its bounds.
        if (
            shape.IsCreating() ||
            (
            (shapebounds.Left <= fet.X && shapebounds.Right >= ronl.X) &&
            (shapebounds.Top <= fet.Y && shapebounds.Bottom >= ronl.Y)
            )
            ) {
          shape.Draw(e.Graphics);
        }

      }

      // Draw connection points
      ConnMng.Draw(e.Graphics);

      // Draw grouped shape rectangle
      GroupMng.Draw(e.Graphics);

      // Draw Multiselect
      if (StartSelValid) {
        // Draws the rubber band under the zoom transform, since StartSel and MouseSel are in
        // drawing coordinates. Rulers are drawn after the transform is reset, so they stay in
        // screen pixels.
        int selx, sely, selwidth, selheight;
        if (StartSel.X <= MouseSel.X) {
          selx = StartSel.X;
        }
        else {
          selx = MouseSel.X;
        }
        if (StartSel.Y <= MouseSel.Y) {
          sely = StartSel.Y;
        }
        else {
          sely = MouseSel.Y;
        }
        selwidth = Math.Abs(StartSel.X - MouseSel.X);
        selheight = Math.Abs(StartSel.Y - MouseSel.Y);
        e.Graphics.FillRectangle(MultiselectionBrush, new System.Drawing.Rectangle(selx, sely, selwidth, selheight));
      }

      // Untranslate & unscale Panel
      e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix();

      // Draw rulers
      RulerMng.Draw(e.Graphics, new System.Drawing.Point(hScrollBar1.Value, vScrollBar1.Value), ZoomFact, Size);

      // Restore layout
      panel_draw.ResumeLayout(false);
    }

    /// <summary>
    /// Refresh panel.
    /// </summary>
    public void RefreshPanel(){
      panel_draw.Refresh();
    }

    /// <summary>
    /// Clicks the panel.
    /// </summary>
    /// <param name="e">Mouse event args.</param>
    public void PerformMouseClick(System.Windows.Forms.MouseEventArgs e){
      // e must already be in drawing coordinates: the null sender skips the zoom and scroll
      // conversion as well as grid snapping.
      Drawer_MouseDown(null, e);
    }

    #endregion

    #region Mouse events

    /// <summary>
    /// Mouse Down
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event args</param>
    private void Drawer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      // Cordinates correction
      if (sender != null) {
        // A null sender marks an internal call whose e already holds drawing coordinates. Zoom and
        // scroll correction and grid rounding are then skipped throughout. PerformMouseClick and
        // custom symbol placement rely on this.
        e = TransformMouseCordinates(e);
      }

      // Show context menu
      Boolean showcontextmenu = true;

      // Save flag
      Boolean requirephasesave = false;

      // Supress layout
      panel_draw.SuspendLayout();

      // Cache the action
      Actions action = Commons.Action;

      // Operate switch.
      switch (action) {
          #region Line

        // Creation tools add the shape, remember the tool in PreviosAction and switch
        // Commons.Action to TempCreated. The next mouse down finishes the shape and restores the
        // tool.
        case Actions.Line:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            Line newline = new Line(new System.Drawing.PointF(e.X, e.Y));
            Shapes.Add(newline);
            SetID(newline);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(newline);
            ConnMng.AddedShape(newline);
          }
          break;

          #endregion
          #region Rectangle

        case Actions.Rectangle:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            Square newsquare = new Square(new System.Drawing.PointF(e.X, e.Y));
            Shapes.Add(newsquare);
            SetID(newsquare);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(newsquare);
            ConnMng.AddedShape(newsquare);

          }

          break;

          #endregion
          #region Ellipse

        case Actions.Ellipse:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            Ellipse newellipse = new Ellipse(new System.Drawing.PointF(e.X, e.Y));
            Shapes.Add(newellipse);
            SetID(newellipse);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(newellipse);
            ConnMng.AddedShape(newellipse);

          }
          break;

          #endregion
          #region SteppedLine

        case Actions.SteppedLine:
          showcontextmenu = false;
          Boolean srchitem = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is SteppedLine) {
              srchitem = true;
            }
          }
          // With exactly one stepped line selected, a single click of any button passes the point
          // to that line as MouseMove instead of starting a new line. A double click, or any other
          // selection, starts a new line.
          if (SelectedShapes.Count == 1 && srchitem != false && e.Clicks == 1) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            SelectedShapes[0].MouseMove(e);
            SelectedShapes[0].Hover();
            panel_draw.Refresh();
          }
          else {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            SteppedLine newsteppedline = new SteppedLine(new System.Drawing.PointF(e.X, e.Y));
            Shapes.Add(newsteppedline);
            SetID(newsteppedline);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(newsteppedline);
            ConnMng.AddedShape(newsteppedline);

          }
          break;

          #endregion
          #region CurveLine

        case Actions.CurveLine:
          showcontextmenu = false;
          Boolean srchitem2 = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is CurveLine) {
              srchitem2 = true;
            }
          }
          // Same rule as the stepped line, for a single selected curve line.
          if (SelectedShapes.Count == 1 && srchitem2 != false && e.Clicks == 1) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            SelectedShapes[0].MouseMove(e);
            SelectedShapes[0].Hover();
            panel_draw.Refresh();
          }
          else {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            CurveLine newcurveline = new CurveLine(new System.Drawing.PointF(e.X, e.Y), Commons.CurveTension);
            Shapes.Add(newcurveline);
            SetID(newcurveline);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(newcurveline);
            ConnMng.AddedShape(newcurveline);

          }
          break;

          #endregion
          #region Poly

        case Actions.Poly:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            // Fewer than three sides creates nothing. Polygons are placed in one click with no
            // TempCreated step, so the snapshot is requested here.
            if (Commons.PolyLates >= 3) {
              Polygon poly = new Polygon(new System.Drawing.PointF(e.X, e.Y), Commons.PolyLates);
              Shapes.Add(poly);
              SetID(poly);
              SelectShape(poly);
              ConnMng.AddedShape(poly);

              // Supress the context menu
              showcontextmenu = false;

              // Require list isaved flag
              requirephasesave = true;

            }
          }
          break;

          #endregion
          #region Text

        case Actions.Text:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            // An empty Commons.Text places nothing.
            if (Commons.Text.Length >= 1) {
              Text text = new Text(new System.Drawing.PointF(e.X, e.Y), Commons.Text);
              Shapes.Add(text);
              SetID(text);
              SelectShape(text);
              ConnMng.AddedShape(text);

              // Supress the context menu
              showcontextmenu = false;

              // Require list isaved flag
              requirephasesave = true;
            }
          }
          break;

          #endregion
          #region Custom Symbols

        case Actions.CustomSymbol:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            // Mouse event elaboration
            e = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, e.X, e.Y, 0);

            // e was rebuilt above as a single left click with no wheel delta, so the synthetic
            // events below carry the same button and click count whatever the real event held.
            CustomSymbol symbol = new CustomSymbol(new System.Drawing.PointF(e.X, e.Y));
            Shapes.Add(symbol);
            SetID(symbol);
            PreviosAction = Commons.Action;
            Commons.Action = Actions.TempCreated;
            SelectShape(symbol);
            ConnMng.AddedShape(symbol);
            // Placement finishes in one click. Commons.Action is now TempCreated, so this
            // synthetic up, move and down complete the symbol. The nested mouse down restores the
            // CustomSymbol tool and takes the undo snapshot. The null sender keeps e from being
            // converted a second time.
            Drawer_MouseUp(null, e); // Generate point
            Drawer_MouseMove(null, e);
            panel_draw.Refresh();
            Drawer_MouseDown(null, e);
            panel_draw.Refresh();
          }

          break;

          #endregion
          #region Selection

        case Actions.Selection:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            IShape selecthis = null;
            // Walks from the end so the topmost shape under the pointer wins. No hit passes null,
            // which clears the selection.
            for (int i = Shapes.Count - 1; i >= 0; i--) {
              if (Shapes[i].IsOwner(e.Location)) {
                selecthis = Shapes[i];
                break;
              }
            }
            SelectShape(selecthis);
          }
          break;

          #endregion
          #region MultiSelection

        case Actions.MultiSelection:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // The rubber band starts as a zero-size rectangle at the click. The shape under the
            // pointer, if any, is selected at once.
            StartSel = new System.Drawing.Point(e.X, e.Y);
            MouseSel = new System.Drawing.Point(e.X, e.Y);
            StartSelValid = true;
            IShape selecthis = null;
            for (int i = Shapes.Count - 1; i >= 0; i--) {
              if (Shapes[i].IsOwner(e.Location)) {
                selecthis = Shapes[i];
                break;
              }
            }
            SelectShape(selecthis);
            panel_draw.Refresh();
          }

          break;

          #endregion
          #region Move

        case Actions.Move:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Saves start point
            FirstMovePoint = new System.Drawing.PointF(e.X, e.Y);

            // Get Existing Multiselection
            System.Drawing.Rectangle existingmsel = CalculateMultiselectionRegion();

            // With two or more shapes selected, a click inside the current multiselection
            // rectangle keeps the selection and starts dragging it. A click anywhere else rebuilds
            // the selection from the shapes under the pointer, or clears it.
            if (!(SelectedShapes.Count >= 2 && existingmsel.Contains(e.Location))) {


              // Calculate New selections
              System.Collections.Generic.List<IShape> onselect = MouseOverOnSelect(e);
              if (onselect.Count > 0) {
                SelectShape(onselect);
                // A snapshot is requested only when the selection differs from the one recorded in
                // the last partial snapshot, so the pre-move selection is stored before any shape
                // moves.
                if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                  requirephasesave = true;
                }

                // Cordinates correction
                if (sender != null) {
                  e = GridMng.RoundMouseValue(e);
                }
                // MovePoint takes the grid-snapped position, while FirstMovePoint above keeps the
                // raw one.
                MovePoint = new System.Drawing.PointF(e.X, e.Y);
              }
              else {
                DeselectAllShapes();
              }
            }
            else {

              if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                requirephasesave = true;
              }

              // Cordinates correction
              if (sender != null) {
                e = GridMng.RoundMouseValue(e);
              }
              MovePoint = new System.Drawing.PointF(e.X, e.Y);

            }
          }

          break;

          #endregion
          #region Scale

        case Actions.Scale:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // Cordinates correction
            MovePoint = new System.Drawing.PointF(e.X, e.Y);

            // Get Existing Multiselection
            System.Drawing.Rectangle existingmsel = CalculateMultiselectionRegion();

            // With one shape (or none), scaling is per shape, driven by the shape's own MouseDown.
            // With two or more, the group is scaled from grouped bounds, with the reference set by
            // GroupMng.SetScaleRef.
            if (SelectedShapes.Count < 2) {

              // Saves start point
              FirstMovePoint = new System.Drawing.PointF(e.X, e.Y);

              // Calculate New selections
              System.Collections.Generic.List<IShape> onselect = MouseOverOnSelect(e);
              if (onselect.Count > 0) {
                SelectShape(onselect);
                if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                  requirephasesave = true;
                }
              }

              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                foreach (IShape shap in SelectedShapes) {
                  shap.MouseDown(e);
                }
              }

            }
            else {
              FirstMovePoint = new System.Drawing.PointF(e.X, e.Y);
              SelectedShapesBounds = GroupMng.GetGroupedSelectedBound();

              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                GroupMng.SetScaleRef(e);
                if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                  requirephasesave = true;
                }
              }
            }
          }

          break;

          #endregion
          #region Rotate

        case Actions.Rotate:

          if (e.Button == System.Windows.Forms.MouseButtons.Left) {
            // Cordinates correction
            MovePoint = new System.Drawing.PointF(e.X, e.Y);

            // Saves start point
            FirstMovePoint = new System.Drawing.PointF(e.X, e.Y);

            // Get Existing Multiselection
            System.Drawing.Rectangle existingmsel = CalculateMultiselectionRegion();

            if (SelectedShapes.Count < 2 || (existingmsel.Contains(e.Location)) == false) {

              // Calculate New selections
              System.Collections.Generic.List<IShape> onselect = MouseOverOnSelect(e);
              if (onselect.Count > 0) {
                SelectShape(onselect);
                if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                  requirephasesave = true;
                }
              }
              else {
                DeselectAllShapes();
              }

              // Mouse down generation
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                foreach (IShape shap in SelectedShapes) {
                  shap.MouseDown(e);
                }
              }
            }
            else {
              if (SelectedShapes.Count >= 2 && (existingmsel.Contains(e.Location)) == true) {
                // Group bounds are captured at mouse down. Mouse move rotates around their centre,
                // so the pivot stays fixed for the whole drag.
                SelectedShapesBounds = GroupMng.GetGroupedSelectedBound();
                if (CompareList(ref LastSelectedShapes, ref SelectedShapes) == false) {
                  requirephasesave = true;
                }
              }
            }
          }
          break;

          #endregion
          #region Delete

        case Actions.Delete:
          if (e.Button == System.Windows.Forms.MouseButtons.Left) {

            // Calculate New selections
            SelectedShapes.Clear();
            System.Collections.Generic.List<IShape> onselect = MouseOverOnSelect(e);
            if (onselect.Count > 0) {

              // Calculate the shape
              SelectShape(onselect);
            }
            // Delete the shape
            if (SelectedShapes.Count > 0) {
              Boolean itemdeleted = false;
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {

                // Delete selected shapes
                foreach (IShape shap in SelectedShapes) {

                  // Check sub-node detection
                  if (shap is SteppedLine) {
                    // A stepped line, polygon or curve line with exactly one internal point
                    // selected receives the click instead of being removed. Otherwise the whole
                    // shape is detached from the connection manager and then removed from Shapes.
                    if ((shap as SteppedLine).SelectedInternalPoints() == 1) {
                      shap.MouseDown(e);
                    }
                    else {

                      // Remove shape from connection manager
                      ConnMng.RemovedShape(shap);
                      Shapes.Remove(shap);
                      itemdeleted = true;
                    }
                  }
                  else if (shap is Polygon) {
                    if ((shap as Polygon).SelectedInternalPoints() == 1) {
                      shap.MouseDown(e);
                    }
                    else {

                      // Remove shape from connection manager
                      ConnMng.RemovedShape(shap);
                      Shapes.Remove(shap);
                      itemdeleted = true;
                    }
                  }
                  else if (shap is CurveLine && (shap as CurveLine).SelectedInternalPoints() == 1) {
                    shap.MouseDown(e);
                  }
                  else {

                    // Remove shape from connection manager
                    ConnMng.RemovedShape(shap);
                    Shapes.Remove(shap);
                    itemdeleted = true;
                  }
                }

                // Clear multiselection
                if (itemdeleted) {
                  DeselectAllShapes();
                }

                // A snapshot is requested even when the click was only passed to a shape. With the
                // Delete tool that snapshot is a full one.
                requirephasesave = true;
              }

              // Deselect shapes
              DeselectAllShapes();
            }
            else {
              DeselectAllShapes();
            }
          }

          break;
          #endregion
          #region TempCreated

        case Actions.TempCreated:

          showcontextmenu = false;
          // Finishes the shape being created with this click, then restores the tool saved in
          // PreviosAction.
          if (SelectedShapes.Count == 1) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            foreach (IShape shap in SelectedShapes) {
              shap.MouseDown(e);
            }
            Commons.Action = PreviosAction;
            Actions ac = Commons.Action;
            // Single-click shapes save when they are completed. SteppedLine and CurveLine save
            // each point on mouse up instead, and Poly never passes through TempCreated.
            if (
                ac == Actions.Text ||
                ac == Actions.CustomSymbol ||
                ac == Actions.Line ||
                ac == Actions.Ellipse ||
                ac == Actions.Rectangle
                ) {
              requirephasesave = true;
            }

          }
          break;

          #endregion
          #region Wire
        case Actions.Wire:
          // Manged later
          break;
          #endregion
      }

      // Mouse down management for wires and connection points
      requirephasesave |= (ConnMng.MouseDown(e) && (action == Actions.Wire));

      // Calculate scrollbar bounds
      CalculateScrollbarsBounds(false);

      // Show ContextMenu
      if (e.Button == System.Windows.Forms.MouseButtons.Right) {
        // Right click opens the menu only if the tool allowed it and, inside AddContextMenu, only
        // when at least one shape is selected.
        if (showcontextmenu) {
          AddContextMenu(e.Location);
        }
      }

      // Restore layout and refresh
      panel_draw.ResumeLayout();
      panel_draw.Refresh();

      // Refresh interface
      RefreshpropertyGrid(ref SelectedShapes);

      // Catch the serialize
      if (requirephasesave && (action != Actions.Delete)) {
        // The snapshot is taken last, once selection, scroll range and property grid are up to
        // date. ConnMng.MouseDown runs for every tool, but its result counts toward saving only
        // with the Wire tool. A Delete click stores a full snapshot.
        SerializeForUndoRedo(false);
      }
      else if (requirephasesave && (action == Actions.Delete)) {
        SerializeForUndoRedo(true);
      }
    }

    /// <summary>
    /// Mouse up managament.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Mouse event args</param>
    private void Drawer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
      // Save flag
      Boolean requirephasesave = false;

      // Cordinates correction
      if (sender != null) {
        e = TransformMouseCordinates(e);
      }
      // Calculate scrollbar bounds
      CalculateScrollbarsBounds(false);

      // Operate switch.
      Actions action = Commons.Action;

      switch (action) {
          #region SteppedLine

        case Actions.SteppedLine:
          Boolean srchitem2 = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is SteppedLine) {
              srchitem2 = true;
            }
          }
          if (SelectedShapes.Count == 1) {
            if (srchitem2 && e.Clicks == 1) {

              // Cordinates correction
              if (sender != null) {
                e = GridMng.RoundMouseValue(e);
              }

              // The release is passed to the line as MouseDown, not MouseUp. Only a left-button
              // release requests a snapshot.
              SelectedShapes[0].MouseDown(e);
              SelectedShapes[0].Hover();
              panel_draw.Refresh();
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                requirephasesave = true;
              }
            }
          }

          break;

          #endregion
          #region CurveLine
        case Actions.CurveLine:
          Boolean srchitem3 = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is CurveLine) {
              srchitem3 = true;
            }
          }
          if (SelectedShapes.Count == 1) {
            if (srchitem3 && e.Clicks == 1) {

              // Cordinates correction
              if (sender != null) {
                e = GridMng.RoundMouseValue(e);
              }

              SelectedShapes[0].MouseDown(e);
              SelectedShapes[0].Hover();
              panel_draw.Refresh();
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                requirephasesave = true;
              }
            }
          }

          break;

          #endregion
          #region Wire

        case Actions.Wire:
          requirephasesave |= ConnMng.MouseUp(e);
          panel_draw.Refresh();
          break;

          #endregion
          #region MultiSelection

        case Actions.MultiSelection:

          // Hides the rubber band; the shapes selected while dragging stay selected.
          StartSelValid = false;
          break;

          #endregion
          #region Move
        case Actions.Move:
          requirephasesave |= ConnMng.MouseUp(e);
          // Generate multiselection
          if (SelectedShapes.Count >= 2) {
            // Rebuilds the multiselection rectangle around the shapes' new positions, so the next
            // click inside it hits the moved group.
            GenerateMultiselByShapeSel();
          }
          break;

          #endregion
          #region Rotate
        case Actions.Rotate:
          // Generate multiselection
          if (SelectedShapes.Count >= 2) {
            GenerateMultiselByShapeSel();
          }
          break;
          #endregion
          #region Scale
        case Actions.Scale:
          // Generate multiselection
          if (SelectedShapes.Count >= 2) {
            GenerateMultiselByShapeSel();
          }

          break;

          #endregion
          #region Delete

        case Actions.Delete:
          // Process in Mouse down
          break;

          #endregion
          #region Poly

        case Actions.Poly:
          // Process in Mouse down
          break;

          #endregion
      }

      // Supress layout
      panel_draw.SuspendLayout();

      // Refresh property grid
      if (RefreshPropertyGrid != null) {
        // The property grid gets the single selected shape, or null for none or several. The list
        // is sent again just below.
        if (SelectedShapes.Count == 1) {
          RefreshPropertyGrid(SelectedShapes[0]);
        }
        else {
          RefreshPropertyGrid(null);
        }
      }

      // Restore layout
      panel_draw.ResumeLayout(false);

      // Refresh interface
      RefreshpropertyGrid(ref SelectedShapes);

      // Catch the serialize
      switch (action) {
        case Actions.Move:
        case Actions.Rotate:
        case Actions.Scale:

          // Move, Rotate and Scale save only if mouse move actually changed shapes during the
          // drag. The flag is reset so the next release starts clean.
          if (actionsmouseupneedsave) {
            actionsmouseupneedsave = false;
            requirephasesave = true;
          }

          break;
      }

      if (requirephasesave) {
        SerializeForUndoRedo(false);
      }
    }

    /// <summary>
    /// Detect mouse move
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Move event arg</param>
    private void Drawer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {

      // Anciliary rulers
      if (sender != null) {
        // The ruler gets the raw control position, before zoom and scroll correction.
        RulerMng.MouseMove(e.Location);
      }

      // Cordinates correction
      if (sender != null) {
        e = TransformMouseCordinates(e);
      }

      // Idle moves to the same drawing position are ignored. PreviousPoint is stored in drawing
      // coordinates, so at high zoom, pointer moves that map to the same point also return here.
      if (e.X == PreviousPoint.X && e.Y == PreviousPoint.Y && e.Button == MouseButtons.None) {
        // No operation!
        return;
      }

      // Repaint flag
      Boolean repaint = false;
      PreviousPoint = e.Location;

      // Refresh property grid flag
      Boolean refreshpropertygrid = false;

      // Supress layout
      panel_draw.SuspendLayout();

      // Operate switch.
      Actions action = Commons.Action;

      switch (action) {
          #region SteppedLine

        case Actions.SteppedLine:
          Boolean srchitem = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is SteppedLine) {
              srchitem = true;
            }
          }
          if (SelectedShapes.Count == 1) {
            if (srchitem) {

              // Cordinates correction
              if (sender != null) {
                e = GridMng.RoundMouseValue(e);
              }

              SelectedShapes[0].MouseMove(e);
              repaint = true;
              refreshpropertygrid = true;
            }
          }
          break;

          #endregion
          #region CurveLine

        case Actions.CurveLine:
          Boolean srchitem2 = false;
          foreach (IShape shap in SelectedShapes) {
            if (shap is CurveLine) {
              srchitem2 = true;
            }
          }
          if (SelectedShapes.Count == 1) {
            if (srchitem2) {

              // Cordinates correction
              if (sender != null) {
                e = GridMng.RoundMouseValue(e);
              }

              SelectedShapes[0].MouseMove(e);
              repaint = true;
              refreshpropertygrid = true;
            }
          }
          break;

          #endregion
          #region Wire

        case Actions.Wire:
          ConnMng.MouseMove(e);
          repaint = true;
          refreshpropertygrid = true;
          break;

          #endregion
          #region Selection

        case Actions.Selection:
          Boolean found = false;
          for (int i = Shapes.Count - 1; i >= 0; i--) {
            if (Shapes[i].IsOwner(e.Location)) {
              Shapes[i].MouseMove(e);
              Shapes[i].Hover();
              found = true;
              refreshpropertygrid = true;
              repaint = true;
              break;
            }
          }
          if (found) {
            repaint = true;
          }
          break;
          #endregion
          #region MultiSelection

        case Actions.MultiSelection:
          if (StartSelValid) {
            MouseSel = new System.Drawing.Point(e.X, e.Y);
            System.Collections.Generic.List<IShape> touching = new System.Collections.Generic.List<IShape>(); ;
            for (int i = Shapes.Count - 1; i >= 0; i--) {
              // The region is recomputed from StartSel and MouseSel. Every shape touching it is
              // selected, replacing the previous selection, topmost first.
              if (Shapes[i].IsOwner(CalculateMultiselectionRegion())) {
                touching.Add(Shapes[i]);
              }
            }
            SelectShape(touching);
            refreshpropertygrid = true;
            repaint = true;
          }
          break;

          #endregion
          #region Move
        case Actions.Move:

          if (SelectedShapes.Count > 0) {

            // This copy of e is taken before grid snapping. Shapes get the raw position for hover
            // handling, while the displacement uses the snapped one.
            System.Windows.Forms.MouseEventArgs NewArgs = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            foreach (IShape shap in SelectedShapes) {
              shap.MouseMove(NewArgs);
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                if (e.X != MovePoint.X || e.Y != MovePoint.Y) {
                  // Every selected shape gets the same delta, since MovePoint is updated only
                  // after the loop. Example: MovePoint (40, 40) with a snapped pointer at (50, 40)
                  // moves each shape by (10, 0). Without a button, only hover is forwarded.
                  shap.Move(new System.Drawing.PointF(e.X - MovePoint.X, e.Y - MovePoint.Y), new System.Drawing.PointF(e.X, e.Y), new System.Drawing.PointF(MovePoint.X, MovePoint.Y));
                  actionsmouseupneedsave = true;
                  refreshpropertygrid = true;
                }
              }
            }
            MovePoint = new System.Drawing.PointF(e.X, e.Y);
            repaint = true;
          }
          // Connections get the snapped position, and the panel repaints on every move with this
          // tool.
          ConnMng.MouseMove(e);
          panel_draw.Refresh();
          break;

          #endregion
          #region Scale
        case Actions.Scale:
          if (SelectedShapes.Count > 0) {

            // Cordinates correction
            if (sender != null) {
              // Only drags are snapped. Hover keeps the raw position so handle detection matches
              // the pointer.
              if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                e = GridMng.RoundMouseValue(e);
              }
            }

            if (SelectedShapes.Count == 1) {
              foreach (IShape shap in SelectedShapes) {
                if (e.Button == System.Windows.Forms.MouseButtons.None) {
                  shap.MouseMove(e);
                }
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                  if (e.X != MovePoint.X || e.Y != MovePoint.Y) {

                    // Detect scale over
                    if (shap.DetectScaleOver(new System.Drawing.PointF(e.X, e.Y))) {
                      // Only a drag that DetectScaleOver accepts marks the action for saving;
                      // Scale is applied either way.
                      actionsmouseupneedsave = true;
                    }

                    shap.Scale(new System.Drawing.PointF(e.X - MovePoint.X, e.Y - MovePoint.Y), new System.Drawing.PointF(e.X, e.Y), MovePoint);
                    refreshpropertygrid = true;
                  }
                }
              }
              MovePoint = new System.Drawing.PointF(e.X, e.Y);
              repaint = true;
            }

            if (SelectedShapes.Count > 1) {

              if (e.Button == System.Windows.Forms.MouseButtons.None) {
                // Without a button, only the group rectangle handle under the pointer is detected.
                GroupMng.DetectRectBounds(e.Location);
              }

              if (e.Button == System.Windows.Forms.MouseButtons.Left) {

                // Mouse control for any shapes selected
                foreach (IShape shap in SelectedShapes) {
                  // MouseOut generation for node reset in any cases
                  shap.MouseMove(new MouseEventArgs(MouseButtons.None, 0, -1000, -1000, 0));
                }

                if (e.X != MovePoint.X || e.Y != MovePoint.Y) {
                  actionsmouseupneedsave = true;
                  refreshpropertygrid = true;
                  // Group scaling works in whole units: MovePoint is truncated to int.
                  GroupMng.Scale(new Point(e.X - (int)MovePoint.X, e.Y - (int)MovePoint.Y), new Point(e.X, e.Y), new Point((int)MovePoint.X, (int)MovePoint.Y));
                }
                repaint = true;

              }

              MovePoint = new System.Drawing.PointF(e.X, e.Y);
              repaint = true;

            }
          }
          break;
          #endregion
          #region Rotate
        case Actions.Rotate:

          if (SelectedShapes.Count > 0) {
            if (SelectedShapes.Count == 1) {
              foreach (IShape shap in SelectedShapes) {
                if (e.Button == System.Windows.Forms.MouseButtons.None) {
                  shap.MouseMove(e);
                }
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                  if (e.X != MovePoint.X || e.Y != MovePoint.Y) {
                    shap.Rotate(new System.Drawing.PointF(e.X - MovePoint.X, e.Y - MovePoint.Y), FirstMovePoint, new System.Drawing.PointF(e.X, e.Y), MovePoint);
                    actionsmouseupneedsave = true;
                    refreshpropertygrid = true;
                  }
                }
              }
              MovePoint = new System.Drawing.PointF(e.X, e.Y);
            }
            if (SelectedShapes.Count > 1) {
              foreach (IShape shap in SelectedShapes) {
                if (e.Button == System.Windows.Forms.MouseButtons.None) {
                  shap.MouseMove(e);
                }
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                  // The pivot is the centre of the bounds captured at mouse down. Example: bounds
                  // X 10, Y 20, width 100, height 50 give (60, 45).
                  System.Drawing.PointF centro = new System.Drawing.PointF(SelectedShapesBounds.Right - (SelectedShapesBounds.Width / 2), SelectedShapesBounds.Bottom - (SelectedShapesBounds.Height / 2));
                  if (e.X != MovePoint.X || e.Y != MovePoint.Y) {
                    shap.RotateAt(
                        new System.Drawing.PointF(e.X - MovePoint.X, e.Y - MovePoint.Y),
                        centro, new System.Drawing.PointF(e.X, e.Y), MovePoint
                        );
                    actionsmouseupneedsave = true;
                    refreshpropertygrid = true;
                  }
                }
              }
              MovePoint = new System.Drawing.PointF(e.X, e.Y);

            }

            // MouseOut generation for node reset in mouse up cases
            if (e.Button == System.Windows.Forms.MouseButtons.None) {
              // Without a button, the Selection hover pass also runs so the shape under the
              // pointer gets its hover state. That case sets repaint when it finds one.
              goto case Actions.Selection;
            }

            repaint = true;
          }
          break;
          #endregion
          #region TempCreated
        case Actions.TempCreated:
          // Mouse move during creation
          if (SelectedShapes.Count > 0) {

            // Cordinates correction
            if (sender != null) {
              e = GridMng.RoundMouseValue(e);
            }

            foreach (IShape shap in SelectedShapes) {
              shap.MouseMove(e);
            }
            repaint = true;
            refreshpropertygrid = true;


          }
          break;
          #endregion
          #region Delete
        case Actions.Delete:
          foreach (IShape shap in SelectedShapes) {
            shap.MouseMove(e);
          }
          ConnMng.MouseMove(e);
          repaint = true;
          refreshpropertygrid = true;
          break;

          #endregion
      }

      // Calculate scrollbar bounds
      CalculateScrollbarsBounds(false);

      // Deselect multiselection instead generation action
      if (action != Actions.MultiSelection) {
        // Any tool other than MultiSelection drops the rubber band.
        StartSelValid = false;
      }

      // Redraw
      if (repaint) {
        panel_draw.Refresh();
      }
      else if (RulerMng.GetEnable()) {
        // With rulers enabled, every move repaints so the ruler marks follow the pointer even when
        // nothing changed.
        panel_draw.Refresh();
      }

      // Refresh interface
      if (refreshpropertygrid) {
        RefreshpropertyGrid(ref SelectedShapes);
      }

      // Location Changed
      if (MousePointLocationChanged != null) {
        // The reported position is the drawing-space point in ruler coordinates, for example "X:
        // 120 Y: 45".
        System.Drawing.Point relocation = RulerMng.GetRulerPoint(e.Location);
        MousePointLocationChanged("X: " + relocation.X.ToString() + " Y: " + relocation.Y.ToString());
      }

      // Restore layout
      panel_draw.ResumeLayout(false);

    }

    #endregion

    #region General management

    /// <summary>
    /// Select one shape and unselect all others
    /// </summary>
    /// <param name="shapetoselect">Shape to select</param>
    private void SelectShape(IShape shapetoselect) {

      // Clear selection
      SelectedShapes.Clear();

      // Search shapes to select
      foreach (IShape shap in Shapes) {
        // Passing null, or a shape not in Shapes, clears every selection flag and leaves
        // SelectedShapes empty. The property grid is refreshed with the single shape and then
        // again with the list.
        if (shapetoselect == shap) {
          SelectedShapes.Add(shap);
          shap.Select(true);

          // Refresh interface
          if (RefreshPropertyGrid != null) {
            RefreshPropertyGrid(shap);
          }
        }
        else {
          shap.Select(false);
        }
      }
      // Refresh interface
      RefreshpropertyGrid(ref SelectedShapes);
    }

    /// <summary>
    /// Select list of shape and unselect all others
    /// </summary>
    /// <param name="shapetoselect">Shape to select list</param>
    private void SelectShape(System.Collections.Generic.List<IShape> shapetoselect) {
      // Clear selection
      SelectedShapes.Clear();

      // Search shapes to select
      foreach (IShape shap in Shapes) {
        // The result follows Shapes order, not the order of shapetoselect. Items not in Shapes are
        // ignored.
        if (shapetoselect.Contains(shap)) {
          SelectedShapes.Add(shap);
          shap.Select(true);
        }
        else {
          shap.Select(false);
        }
      }

      // Refresh interface
      RefreshpropertyGrid(ref SelectedShapes);

    }

    /// <summary>
    /// Refresh property grid
    /// </summary>
    /// <param name="SelectedList">Refreshed list</param>
    public void RefreshpropertyGrid(ref System.Collections.Generic.List<IShape> SelectedList) {

      // Refresh interface
      if (RefreshPropertyGrid != null) {
        // Passes the list object itself, not a copy.
        RefreshPropertyGrid(SelectedList);
      }
    }

    /// <summary>
    /// Refresh property grid with the selected shapes
    /// </summary>
    public void RefreshpropertyGrid() {
      RefreshpropertyGrid(ref SelectedShapes);
    }

    /// <summary>
    /// Deselect all shapes
    /// </summary>
    private void DeselectAllShapes() {

      // Clear selection
      SelectedShapes.Clear();

      // Search shapes to select
      foreach (IShape shap in Shapes) {
        // Clears the list and every shape's selection flag; the property grid is not refreshed
        // here.
        shap.Select(false);

      }
    }

    /// <summary>
    /// Detect shapes near mouse position.
    /// </summary>
    /// <param name="e">Mouse event arg</param>
    /// <returns>List of shapes near mouse position</returns>
    private System.Collections.Generic.List<IShape> MouseOverOnSelect(System.Windows.Forms.MouseEventArgs e) {
      System.Collections.Generic.List<IShape> selected = new System.Collections.Generic.List<IShape>();
      // Collects every shape under the point, topmost first, unlike the Selection tool, which
      // keeps only the topmost.
      for (int i = Shapes.Count - 1; i >= 0; i--) {
        if (Shapes[i].IsOwner(e.Location)) {
          selected.Add(Shapes[i]);
        }
      }
      return selected;
    }

    /// <summary>
    /// Delete a list of shapes
    /// </summary>
    /// <param name="Todelete">List of shapes to delete</param>
    /// <returns>True if some shapes are deleted.</returns>
    private Boolean Delete(System.Collections.Generic.List<IShape> Todelete) {
      // Returns true whenever Todelete is not empty, even if some of its items were not in Shapes.
      Boolean deleted = false;

      // Remove shape from connection manager
      foreach (IShape shap in Todelete) {
        ConnMng.RemovedShape(shap);
        Shapes.Remove(shap);
        deleted = true;
      }
      return deleted;
    }

    /// <summary>
    /// Compare two list to find differences
    /// </summary>
    /// <param name="List1">List 1 to compare</param>
    /// <param name="List2">List 2 to compare</param>
    /// <returns>True if list are equal</returns>
    private Boolean CompareList(ref System.Collections.Generic.List<IShape> List1, ref System.Collections.Generic.List<IShape> List2) {
      // Lists are equal when they have the same count and every ID of List1 is found in List2.
      // Order is ignored, so IDs "1","2" and "2","1" are equal.
      if (List1.Count != List2.Count) {
        return false;
      }
      foreach (IShape shap in List1) {
        // Matching is by ID, not by object, so restored copies of a shape count as the same shape.
        if (FindShapeByShapeID(shap.GetID(), ref List2) == null) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Copy two list in one list dropping double elements.
    /// </summary>
    /// <param name="DestList">Destination list</param>
    /// <param name="ListSource1">Source list 1</param>
    /// <param name="ListSource2">Source list 2</param>
    private void IntegrateCopyList(ref System.Collections.Generic.List<IShape> DestList, ref System.Collections.Generic.List<IShape> ListSource1, ref System.Collections.Generic.List<IShape> ListSource2) {
      // The result keeps List1's order, then adds the items of List2 not already present.
      DestList.Clear();
      foreach (IShape shap in ListSource1) {
        DestList.Add(shap);
      }
      foreach (IShape shap in ListSource2) {
        if (!DestList.Contains(shap)) {
          DestList.Add(shap);
        }
      }
    }

    /// <summary>
    /// Copy a list to another
    /// </summary>
    /// <param name="DestList">Destination list</param>
    /// <param name="ListSource">Source List</param>
    private void CopyList(ref System.Collections.Generic.List<IShape> DestList, ref System.Collections.Generic.List<IShape> ListSource) {
      DestList.Clear();
      foreach (IShape shap in ListSource) {
        DestList.Add(shap);
      }
    }

    /// <summary>
    /// Cursor change event.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event Argument</param>
    private void Drawer_CursorChanged(object sender, System.EventArgs e) {

      // Reset cursor to default if scrollbar cursor is changed.
      vScrollBar1.Cursor = System.Windows.Forms.Cursors.Default;
      hScrollBar1.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Find shape by his shape id and return it.
    /// </summary>
    /// <param name="ID">Shape ID</param>
    /// <param name="shapelist">Search list</param>
    /// <returns></returns>
    private IShape FindShapeByShapeID(string ID, ref System.Collections.Generic.List<IShape> shapelist) {
      // Returns the first match in list order, or null when no shape has the ID.
      foreach (IShape shap in shapelist) {
        if (shap.GetID() == ID) {
          return shap;
        }
      }
      return null;
    }

    /// <summary>
    /// Set an ID to shape
    /// </summary>
    /// <param name="shape">Shape to rename</param>
    private void SetID(IShape shape) {
      // IDs are the counter value as a decimal string, taken before the increment: the first shape
      // gets "0", the next "1". Pasted shapes get suffixed IDs instead. CompareList,
      // FindShapeByShapeID and undo all match shapes by this string.
      shape.SetID(IDCounter.ToString());
      IDCounter++;
    }

    #endregion

    #region Cursor management

    /// <summary>
    /// Reset the cursor to default
    /// </summary>
    public override void ResetCursor() {

      // Creation tools, MultiSelection and Wire get a cross, Delete gets a hand, and everything
      // else gets the default cursor.
      switch (Commons.Action) {
        case Actions.Selection:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
        case Actions.MultiSelection:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.CustomSymbol:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
        case Actions.Delete:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Hand;
          break;
        case Actions.Ellipse:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.Line:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.Rectangle:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.SteppedLine:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.Text:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.Wire:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Cross;
          break;
        case Actions.Move:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
        case Actions.Scale:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
        case Actions.Rotate:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
        default:
          panel_draw.Cursor = System.Windows.Forms.Cursors.Default;
          break;
      }
    }

    /// <summary>
    /// Set cursor to any cursor
    /// </summary>
    /// <param name="cur">New cursor</param>
    public void SetCursor(System.Windows.Forms.Cursor cur) {
      panel_draw.Cursor = cur;
    }

    #endregion

    #region Scrollbars and zoom control

    /// <summary>
    /// Generate zoom matrix.
    /// </summary>
    private void GenerateZoomMatrix() {

      // Dispose
      if (mgrpscaletransf != null) {
        mgrpscaletransf.Dispose();
      }

      // Generate the transform.
      mgrpscaletransf = new System.Drawing.Drawing2D.Matrix();
      // Translation is in screen pixels and is applied after scaling, so it is not multiplied by
      // zoom. ZoomTranslate holds the negated scrollbar values.
      mgrpscaletransf.Translate(ZoomTranslate.X, ZoomTranslate.Y);
      mgrpscaletransf.Scale(ZoomFact, ZoomFact);
    }

    /// <summary>
    /// Translate drawing horizontally
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event argument</param>
    private void hScrollBar1_Scroll(object sender, ScrollEventArgs e) {

      // Generate the transform.
      ZoomTranslate.X = -hScrollBar1.Value;
      // The matrix is rebuilt on every scroll. A null sender means an internal call whose caller
      // repaints later.
      GenerateZoomMatrix();

      // Refresh only if user has generated the event
      if (sender != null) {
        panel_draw.Refresh();
      }
    }

    /// <summary>
    /// Translate drawing vertically
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arguments</param>
    private void vScrollBar1_Scroll(object sender, ScrollEventArgs e) {

      // Generate the transform.
      ZoomTranslate.Y = -vScrollBar1.Value;
      GenerateZoomMatrix();

      // Refresh only if user has generated the event
      if (sender != null) {
        panel_draw.Refresh();
      }
    }

    /// <summary>
    /// Set zoom factor
    /// </summary>
    /// <param name="zoom">Zoom percent</param>
    public void SetZoom(float zoom) {
      ZoomFact = zoom;
      // Zoom is clamped to the range 0.1 to 10; for example, 12 becomes 10.
      if (ZoomFact > 10) {
        ZoomFact = 10;
      }
      if (ZoomFact < 0.1f) {
        ZoomFact = 0.1f;
      }
      GenerateZoomMatrix();
      // Order matters here. The zoom matrix is rebuilt first, then the scroll range is rescaled
      // while keeping the relative position. The scroll handlers then rebuild the translation from
      // the adjusted values, and only after that is the panel repainted, once.
      CalculateScrollbarsBounds(true);
      hScrollBar1_Scroll(null, null);
      vScrollBar1_Scroll(null, null);
      panel_draw.Refresh();
    }

    /// <summary>
    /// Zoom in the drawing.
    /// </summary>
    public void ZoomIn() {
      // Zoom rises in steps of 0.25, from 1 to 1.25 to 1.5, capped at 10.
      ZoomFact += 0.25f;
      if (ZoomFact > 10) {
        ZoomFact = 10;
      }
      GenerateZoomMatrix();
      CalculateScrollbarsBounds(true);
      hScrollBar1_Scroll(null, null);
      vScrollBar1_Scroll(null, null);
      panel_draw.Refresh();
    }

    /// <summary>
    /// Zoom out the drawing.
    /// </summary>
    public void ZoomOut() {
      // Zoom falls in steps of 0.25. From 0.25 a further step would give 0, so it is pinned at
      // 0.1.
      ZoomFact -= 0.25f;
      if (ZoomFact < 0.1f) {
        ZoomFact = 0.1f;
      }
      GenerateZoomMatrix();
      CalculateScrollbarsBounds(true);
      hScrollBar1_Scroll(null, null);
      vScrollBar1_Scroll(null, null);
      panel_draw.Refresh();
    }

    /// <summary>
    /// Panel draw is resized.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arguments</param>
    private void panel_draw_Resize(object sender, EventArgs e) {
      CalculateScrollbarsBounds(true);
      hScrollBar1_Scroll(null, null);
      vScrollBar1_Scroll(null, null);
    }

    /// <summary>
    /// Transform mouse cordinates by zoom transformation.
    /// </summary>
    /// <param name="e">Mouse event args</param>
    /// <returns>Mouse event args</returns>
    private System.Windows.Forms.MouseEventArgs TransformMouseCordinates(System.Windows.Forms.MouseEventArgs e) {
      // This is the inverse of GenerateZoomMatrix. The matrix scales and then translates, so
      // drawing = (screen − translate) / zoom. Example: screen X 300 with ZoomTranslate.X −100 at
      // zoom 2 gives 200. Results below zero are clamped to 0, and RulerMng applies its own
      // correction last.
      int newx = (int)(((float)e.X - ZoomTranslate.X) / ZoomFact);
      int newy = (int)(((float)e.Y - ZoomTranslate.Y) / ZoomFact);
      if (newx < 0) {
        newx = 0;
      }
      if (newy < 0) {
        newy = 0;
      }
      return RulerMng.TrasformMouseValue(new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, newx, newy, e.Delta), ZoomFact);

    }

    /// <summary>
    /// Calculate the scrollbar bounds.
    /// </summary>
    /// <param name="refreshvalue">Refesh current scrollbar position if possibile.</param>
    private void CalculateScrollbarsBounds(Boolean refreshvalue) {

      // The current position is kept as a fraction of the old maximum and reapplied to the new
      // range when refreshvalue is true.
      double hscrollbarvalueperc = ((double)hScrollBar1.Value / (double)hScrollBar1.Maximum);
      double vscrollbarvalueperc = ((double)vScrollBar1.Value / (double)vScrollBar1.Maximum);

      System.Drawing.Rectangle generalbounds = DetectGeneralBounds();
      // The content extent is scaled by zoom and given 20% extra room.
      generalbounds.Width = (int)(generalbounds.Width * ZoomFact * 1.2f);
      generalbounds.Height = (int)(generalbounds.Height * ZoomFact * 1.2f);


      // The scroll range is the content extent minus the visible panel area (panel size less the
      // scrollbar thickness); content that fits gives 0. Example: with X 0, a width of 1000 at
      // zoom 1 becomes 1200. A 312-pixel panel with a 17-pixel scrollbar leaves 295 visible, so
      // the maximum is 905.
      System.Drawing.Size scrollbarbounds = new System.Drawing.Size( generalbounds.X + generalbounds.Width - (int)(((float)panel_draw.Width - (float)vScrollBar1.Width) / 1.0f),
                                                                     generalbounds.Y + generalbounds.Height - (int)(((float)panel_draw.Height - (float)hScrollBar1.Height) / 1.0f));

      if (scrollbarbounds.Width < 0) {
        scrollbarbounds.Width = 0;
      }
      if (scrollbarbounds.Height < 0) {
        scrollbarbounds.Height = 0;
      }

      // The minimum is always 0 from here on, replacing the −500..500 range set in the designer.
      hScrollBar1.Minimum = 0;
      hScrollBar1.Maximum = scrollbarbounds.Width;
      vScrollBar1.Minimum = 0;
      vScrollBar1.Maximum = scrollbarbounds.Height;

      if (refreshvalue) {
        // Example: a value of 100 with an old maximum of 400 is 0.25. With a new maximum of 905
        // the value becomes ceiling(226.25) = 227.
        int valorex = (int)Math.Ceiling(hscrollbarvalueperc * scrollbarbounds.Width);
        if (valorex < hScrollBar1.Minimum) {
          valorex = hScrollBar1.Minimum;
        }
        if (valorex > scrollbarbounds.Width) {
          valorex = scrollbarbounds.Width;
        }

        hScrollBar1.Value = valorex;


        int valorey = (int)Math.Ceiling(vscrollbarvalueperc * scrollbarbounds.Height);
        if (valorey < vScrollBar1.Minimum) {
          valorey = vScrollBar1.Minimum;
        }
        if (valorey > scrollbarbounds.Height) {
          valorey = scrollbarbounds.Height;
        }

        vScrollBar1.Value = valorey;
      }
    }

    /// <summary>
    /// Zoom in or out by scrollbar transformation.
    /// </summary>
    /// <param name="factor">
    /// Zoom factor.
    /// if factor is < 1 then is zoom In.
    /// if factor is > 1 then is zoom Out.
    /// </param>
    private void ScrollBarZoom(float factor) {
      factor++;
      // factor is a relative change: 0.5 scales the value by 1.5, and −0.5 scales it by 0.5. The
      // result is clamped to the bar's range.
      int troveax = (int)(hScrollBar1.Value * factor);
      if (troveax < hScrollBar1.Minimum) {
        troveax = hScrollBar1.Minimum;
      }
      if (troveax > hScrollBar1.Maximum) {
        troveax = hScrollBar1.Maximum;
      }
      hScrollBar1.Value = troveax;

      int troveay = (int)(vScrollBar1.Value * factor);
      if (troveay < vScrollBar1.Minimum) {
        troveay = vScrollBar1.Minimum;
      }
      if (troveay > vScrollBar1.Maximum) {
        troveay = vScrollBar1.Maximum;
      }
      hScrollBar1.Value = troveax;
    }

    /// <summary>
    /// Detect GeneralBound of all elements.
    /// </summary>
    /// <returns>General bounds rectangle.</returns>
    private System.Drawing.Rectangle DetectGeneralBounds() {
      // Starts at the origin so the range always includes 0,0. X and Y collect the smallest left
      // and top edges, never above 0. Width and Height collect the largest right and bottom edges,
      // not sizes. Example: shapes at (−10, 5, 20, 20) and (50, 60, 30, 10) give (−10, 0, 80, 70).
      System.Drawing.Rectangle generalbounds = new System.Drawing.Rectangle(0, 0, 0, 0);

      foreach (IShape shap in Shapes) {
        System.Drawing.Rectangle r = shap.GetBounds();
        if (r.X < generalbounds.X) {
          generalbounds.X = r.X;
        }
        if (r.Y < generalbounds.Y) {
          generalbounds.Y = r.Y;
        }
        if (r.X + r.Width > generalbounds.Width) {
          generalbounds.Width = r.X + r.Width;
        }
        if (r.Y + r.Height > generalbounds.Height) {
          generalbounds.Height = r.Y + r.Height;
        }
      }

      if (generalbounds.X > 0) {
        generalbounds.X = 0;
      }
      if (generalbounds.Y > 0) {
        generalbounds.Y = 0;
      }

      // Adjust interconnections bound
      System.Drawing.Size ingconn = ConnMng.DetectBounds();
      // Grows the rectangle so its right and bottom edges reach at least the extent reported by
      // the connection manager.
      if (generalbounds.Bottom < ingconn.Height) {
        generalbounds.Height = ingconn.Height - generalbounds.Y;
      }
      if (generalbounds.Right < ingconn.Width) {
        generalbounds.Width = ingconn.Width - generalbounds.X;
      }
      return generalbounds;

    }
    #endregion

    #region Multiselection calculator

    /// <summary>
    /// Generate the multiselection rectangle by shapes selected.
    /// </summary>
    public void GenerateMultiselByShapeSel() {
      // These start values let the first shape's edges win. width and height hold the largest
      // right and bottom edges, not sizes, and become the opposite corner in MouseSel.
      float x = Int32.MaxValue, y = Int32.MaxValue, width = 0, height = 0;
      foreach (IShape shap in SelectedShapes) {
        System.Drawing.RectangleF r = shap.GetBoundsF();
        if (r.X < x) {
          x = r.X;
        }
        if (r.Y < y) {
          y = r.Y;
        }
        if (r.Right > width) {
          width = r.Right;
        }
        if (r.Bottom > height) {
          height = r.Bottom;
        }
      }
      // StartSelValid is left false, so the rectangle is not painted.
      // CalculateMultiselectionRegion still returns it for the Move and Rotate hit tests.
      StartSel = new Point((int)x, (int)y);
      MouseSel = new Point((int)width, (int)height);
      StartSelValid = false;
    }

    /// <summary>
    /// Calculate the multiselection region
    /// </summary>
    /// <returns>Multiselection region</returns>
    public System.Drawing.Rectangle CalculateMultiselectionRegion() {
      int selx, sely, selwidth, selheight;
      // Normalises two corners given in any order. Example: StartSel (50, 80) and MouseSel (20,
      // 100) give x 20, y 80, width 30, height 20.
      if (StartSel.X <= MouseSel.X) {
        selx = StartSel.X;
      }
      else {
        selx = MouseSel.X;
      }
      if (StartSel.Y <= MouseSel.Y) {
        sely = StartSel.Y;
      }
      else {
        sely = MouseSel.Y;
      }
      selwidth = Math.Abs(StartSel.X - MouseSel.X);
      selheight = Math.Abs(StartSel.Y - MouseSel.Y);

      return new System.Drawing.Rectangle(selx, sely, selwidth, selheight);
    }
    #endregion

    #region Context menu management
    /// <summary>
    /// Add ContextMenu
    /// </summary>
    /// <param name="Location">Context menu location</param>
    private void AddContextMenu(System.Drawing.Point Location) {
      if (SelectedShapes.Count > 0) {
        contextMenuStrip_ShapeLeftButton.Show(panel_draw, Location);
      }
    }

    /// <summary>
    /// Delete shape by ContextMenu.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_Delete_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        // Snapshots both before and after the removal are full ones, since the set of shapes
        // changes.
        SerializeForUndoRedo(true);
        if (SelectedShapes.Count == 1) {
          ConnMng.RemovedShape(SelectedShapes[0]);
          Shapes.Remove(SelectedShapes[0]);
          SelectedShapes.Clear();
        }
        else {
          foreach (IShape shap in SelectedShapes) {
            ConnMng.RemovedShape(shap);
            Shapes.Remove(shap);
          }
          SelectedShapes.Clear();
        }

        // Deselect shapes
        DeselectAllShapes();

        // Repaint
        panel_draw.Refresh();

        SerializeForUndoRedo(true);
        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Rotate by context menu 90° to clockwise.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_Rotate90_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        // If the selection differs from the one in the last partial snapshot, a snapshot is taken
        // first so undo can return to the state before rotating. Another snapshot follows the
        // change. Geometry and the Rotation property are updated separately.
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Rotate(90);
            shap.Rotation += 90;
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          // Group rotation pivots on the centre of the grouped selection bounds. Example: bounds X
          // 0, Y 0, width 40, height 20 give (20, 10).
          System.Drawing.PointF centergr = new System.Drawing.PointF(mselgr.Right - (mselgr.Width / 2), mselgr.Bottom - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.RotateAt(90, centergr);
            shap.Rotation += 90;
          }
          SerializeForUndoRedo(false);
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Rotate by context menu 270° to clockwise.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_Rotate270_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Rotate(270);
            shap.Rotation += 270;
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.PointF centergr = new System.Drawing.PointF(mselgr.Right - (mselgr.Width / 2), mselgr.Bottom - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.RotateAt(270, centergr);
            shap.Rotation += 270;
          }
          SerializeForUndoRedo(false);
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Rotate by context menu 180° to clockwise.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">>Event arg</param>
    private void toolStripMenuItem_Rotate180_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Rotate(180);
            shap.Rotation += 180;
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.PointF centergr = new System.Drawing.PointF(mselgr.Right - (mselgr.Width / 2), mselgr.Bottom - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.RotateAt(180, centergr);
            shap.Rotation += 180;
          }
          SerializeForUndoRedo(false);
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Rotate by context menu 180° to counterclockwise.
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_Rotate180m_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Rotate(-180);
            // Turns by −180 degrees, and Rotation is decreased to match.
            shap.Rotation -= 180;
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.PointF centergr = new System.Drawing.PointF(mselgr.Right - (mselgr.Width / 2), mselgr.Bottom - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.RotateAt(-180, centergr);
            shap.Rotation -= 180;
          }
          SerializeForUndoRedo(false);
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Mirror vertically by context menu
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_MirrorY_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Mirror(false, true);
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.Drawing2D.Matrix mntr = new System.Drawing.Drawing2D.Matrix();
          System.Drawing.PointF esc = new System.Drawing.PointF(1, -1);
          // Flips about the group centre. With the default prepend order, points are first moved
          // so the centre sits at the origin, then scaled by (1, −1), then moved back. Example:
          // with centre Y 45, a point at Y 30 goes to −15, then 15, and ends at 60.
          mntr.Translate(mselgr.X + (mselgr.Width / 2), mselgr.Y + (mselgr.Height / 2));
          mntr.Scale(esc.X, esc.Y);
          mntr.Translate(-mselgr.X - (mselgr.Width / 2), -mselgr.Y - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.MatrixTransform(mntr);
          }
          SerializeForUndoRedo(false);
          mntr.Dispose();
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Mirror horizontally by context menu
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_MirrorX_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Mirror(true, false);
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.Drawing2D.Matrix mntr = new System.Drawing.Drawing2D.Matrix();
          // Scaling by (−1, 1) flips left to right about the group centre, built the same way as
          // MirrorY.
          System.Drawing.PointF esc = new System.Drawing.PointF(-1, 1);
          mntr.Translate(mselgr.X + (mselgr.Width / 2), mselgr.Y + (mselgr.Height / 2));
          mntr.Scale(esc.X, esc.Y);
          mntr.Translate(-mselgr.X - (mselgr.Width / 2), -mselgr.Y - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.MatrixTransform(mntr);
          }
          SerializeForUndoRedo(false);
          mntr.Dispose();
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Mirror horizontally and vertically by context menu
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_MirrorXY_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        if (CompareList(ref SelectedShapes, ref LastSelectedShapes) == false) {
          SerializeForUndoRedo(false);
        }
        if (SelectedShapes.Count == 1) {
          foreach (IShape shap in SelectedShapes) {
            shap.Mirror(true, true);
          }
          SerializeForUndoRedo(false);
        }
        else {
          System.Drawing.RectangleF mselgr = GroupMng.GetGroupedSelectedBound();
          System.Drawing.Drawing2D.Matrix mntr = new System.Drawing.Drawing2D.Matrix();
          // Scaling by (−1, −1) flips both axes, which equals a half turn about the group centre.
          System.Drawing.PointF esc = new System.Drawing.PointF(-1, -1);
          mntr.Translate(mselgr.X + (mselgr.Width / 2), mselgr.Y + (mselgr.Height / 2));
          mntr.Scale(esc.X, esc.Y);
          mntr.Translate(-mselgr.X - (mselgr.Width / 2), -mselgr.Y - (mselgr.Height / 2));
          foreach (IShape shap in SelectedShapes) {
            shap.MatrixTransform(mntr);
          }
          SerializeForUndoRedo(false);
          mntr.Dispose();
        }

        // Repaint
        panel_draw.Refresh();

        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Bring to front by context menu
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_BringToFront_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        foreach (IShape shap in SelectedShapes) {
          // Shapes order is drawing order, so moving a shape to the end brings it to the front.
          // SelectedShapes follows Shapes order, so the selected shapes keep their relative order.
          // A shape not in Shapes makes Remove return false and is skipped.
          if (Shapes.Remove(shap)) {
            Shapes.Add(shap);
          }
        }
        // A partial restore does not reorder Shapes, so a change of stacking order stores a full
        // snapshot.
        SerializeForUndoRedo(true);
        panel_draw.Refresh();
        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    /// <summary>
    /// Send to back by context menu
    /// </summary>
    /// <param name="sender">Sender object</param>
    /// <param name="e">Event arg</param>
    private void toolStripMenuItem_SendToBack_Click(object sender, EventArgs e) {
      if (SelectedShapes.Count > 0) {
        foreach (IShape shap in SelectedShapes) {
          if (Shapes.Remove(shap)) {
            // Each shape is inserted at index 0 in turn, so the last selected shape in list order
            // ends up at the very back.
            Shapes.Insert(0, shap);
          }
        }
        SerializeForUndoRedo(true);
        panel_draw.Refresh();
        // Refresh interface
        RefreshpropertyGrid(ref SelectedShapes);
      }
    }

    #endregion
    #region Custom serializer/deserializer

    /// <summary>
    /// Serialize shape list for save.
    /// </summary>
    /// <param name="myStream">Output stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    public void Save(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {
      // The drawing is written first and the background image after it. Open reads them in the
      // same order, so the two methods must stay in step.
      Serialize(myStream, ref formatter, filename);
      ImageMng.Serialize(myStream, ref formatter);
    }

    /// <summary>
    /// Serialize shape list for open.
    /// </summary>
    /// <param name="myStream">Input stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    public void Open(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {
      // Undo history is cleared first so an undo cannot bring back the previously open drawing.
      UndoRedoMng.Clear();
      DeSerialize(myStream, ref formatter, filename);
      ImageMng.DeSerialize(myStream, ref formatter);
      // Background settings are taken from the loaded image manager, so ShowRecalcImageForm starts
      // from the file's values.
      BackImageProp = ImageMng.GetSettings();
      DeselectAllShapes();
      panel_draw.Refresh();

    }

    /// <summary>
    /// The proper serializer.
    /// </summary>
    /// <param name="myStream">Output stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    private void Serialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {

      // Serialize the shapes
      ShapeSerializer(ref Shapes, myStream, ref formatter);

      // Serialize the connections
      ConnMng.Serialize(myStream, ref formatter);

      // Serialize the informations like counter
      formatter.Serialize(myStream, IDCounter);

      // Generate status message
      if (StatusChanged != null) {
        string message = CUtilitties.getfilename(filename);
        StatusChanged("Saved to: " + message);
      }
    }

    /// <summary>
    /// The proper deserializer
    /// </summary>
    /// <param name="myStream">Input stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    private void DeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {

      // Deselect selected items
      SelectedShapes.Clear();

      // Deserialize the shapes
      ShapeDeSerializer(ref Shapes, myStream, ref formatter);

      // Deserialize the connections
      ConnMng.DeSerialize(myStream, ref formatter);

      // DeSerialize the informations like counter
      IDCounter = (Int32)formatter.Deserialize(myStream);

      // IDCounter has just been restored from the stream, so new IDs continue from where the saved
      // drawing stopped.
      panel_draw.Refresh();

      // Generate status message
      if (StatusChanged != null) {
        string message = CUtilitties.getfilename(filename);
        StatusChanged("Project " + message + " loaded");
      }
    }

    /// <summary>
    /// The proper serializer for selected shapes.
    /// </summary>
    /// <param name="myStream">Output stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    private void SelectedSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {

      // Set copy of selected list to not selected list
      CopyList(ref LastSelectedShapes, ref SelectedShapes);

      // Serialize the shapes
      ShapeSerializer(ref SelectedShapes, myStream, ref formatter);

      // Serialize the shapes for not selected list
      ShapeSerializer(ref LastSelectedShapes, myStream, ref formatter);

      // Serialize the connections
      ConnMng.Serialize(myStream, ref formatter);

      // Serialize the informations like counter
      formatter.Serialize(myStream, IDCounter);

    }

    /// <summary>
    /// The proper deserializer for selected shapes.
    /// </summary>
    /// <param name="myStream">Input stream</param>
    /// <param name="formatter">Formatter</param>
    /// <param name="filename">Filename of stream</param>
    private void SelectedDeSerialize(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename) {

      // Deserialize the shapes for selected shapes.
      ShapeDeSerializer(ref SelectedShapes, myStream, ref formatter);

      // Deserialize the shapes for not selected shapes.
      ShapeDeSerializer(ref LastSelectedShapes, myStream, ref formatter);

      // Deserialize the connections
      ConnMng.DeSerialize(myStream, ref formatter);

      // Deserialize the informations like counter
      IDCounter = (Int32)formatter.Deserialize(myStream);

    }

    /// <summary>
    /// Serialize the shapelist
    /// </summary>
    /// <param name="shapelist">Shape list to serialize</param>
    /// <param name="myStream">Output stream</param>
    /// <param name="formatter">Formatter</param>
    private void ShapeSerializer(ref System.Collections.Generic.List<IShape> shapelist, System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter) {

      // Serialize shapes
      formatter.Serialize(myStream, shapelist.Count);
      foreach (IShape shap in shapelist) {

        // Serialize shape type
        formatter.Serialize(myStream, shap.GetType().FullName);
        // Text and Polygon write their constructor argument (the text, or the side count) between
        // the type name and the shape's own data. ShapeDeSerializer reads it at the same point.
        // The cases match GetType().FullName, so renaming a class or its namespace stops it
        // matching files and buffers already written.
        switch (shap.GetType().FullName) {
          // Special cases
          case "Norrarel.Text":
            formatter.Serialize(myStream, ((shap as Text).text));
            break;
          case "Norrarel.Polygon":
            formatter.Serialize(myStream, ((shap as Polygon).PolyLates));
            break;
        }

        // Normal serialize
        shap.Serialize(myStream, ref formatter);
      }
    }

    /// <summary>
    /// Deserialize the shapelist
    /// </summary>
    /// <param name="shapelist">Shape list to deserialize</param>
    /// <param name="myStream">Input stream</param>
    /// <param name="formatter">Formatter</param>
    private void ShapeDeSerializer(ref System.Collections.Generic.List<IShape> shapelist, System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter) {
      // The target list is cleared and refilled in place rather than replaced, so any other
      // reference to the same list object sees the new contents.
      shapelist.Clear();
      // DeSerialize shapes
      Int32 count = (Int32)formatter.Deserialize(myStream);
      // count is the Int32 written first by ShapeSerializer; zero yields an empty list.
      for (Int32 i = 0; i < count; i++) {
        String tipo = (String)formatter.Deserialize(myStream);
        IShape newshap = null;
        // These strings must equal the FullName written by ShapeSerializer. A type name with no
        // case here adds nothing and does not read that shape's data, so every shape type that can
        // be saved needs a case.
        switch (tipo) {
          case "Norrarel.Ellipse":
            newshap = new Ellipse();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.Line":
            newshap = new Line();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.SteppedLine":
            newshap = new SteppedLine();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.CurveLine":
            newshap = new CurveLine();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.Text":
            // The text is read before DeSerialize because ShapeSerializer wrote it right after the
            // type name.
            newshap = new Text((String)formatter.Deserialize(myStream));
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.Square":
            newshap = new Square();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.CustomSymbol":
            newshap = new CustomSymbol();
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;

          case "Norrarel.Polygon":
            // The side count comes before the shape data, mirroring ShapeSerializer.
            newshap = new Polygon((Int32)formatter.Deserialize(myStream));
            newshap.DeSerialize(myStream, ref formatter);
            shapelist.Add(newshap);
            break;
        }
      }
    }
    #endregion

    #region UndoRedoClipboard manager

    /// <summary>
    /// Undo either operation
    /// </summary>
    public void Undo() {
      // A null buffer from the manager means there is nothing to undo; DeSerializeForUndoRedo then
      // returns without change.
      byte[] result = UndoRedoMng.Undo();
      DeSerializeForUndoRedo(result);
      panel_draw.Refresh();
    }

    /// <summary>
    /// Redo eitehr operation
    /// </summary>
    public void Redo() {
      byte[] result = UndoRedoMng.Redo();
      DeSerializeForUndoRedo(result);
      panel_draw.Refresh();
    }

    /// <summary>
    /// Serialize self for undo/redo
    /// </summary>
    /// <param name="total">True forto bring undo redo to full elaboration</param>
    private void SerializeForUndoRedo(Boolean total) {

      // Serialize
      System.IO.Stream myStream = new System.IO.MemoryStream();

      System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

      // Snapshot layout is a leading Int32 flag followed by data. Flag 1 is a full snapshot
      // written by Serialize: all shapes, then connections, then the ID counter. Flag 0 is a
      // partial snapshot. The Delete tool and every caller passing true get a full snapshot.
      // DeSerializeForUndoRedo reads the flag first, so the two methods must change together.
      if (Commons.Action == Actions.Delete || total) {
        // Serialize the remotion of shapes.
        formatter.Serialize(myStream, 1);
        // Serialize writes shapes, connections and IDCounter in that order, and DeSerialize reads
        // them in the same order. Serialize also raises StatusChanged here, as it does for a file
        // save.
        Serialize(myStream, ref formatter, "");
      }
      else {
        // Serialize Selected shapes
        formatter.Serialize(myStream, 0);
        // Partial layout after the flag: the selected shapes, the same shapes again as the
        // last-selected block, connections, the ID counter, then the count and IDs of every shape
        // in Shapes. SelectedSerialize also copies SelectedShapes into LastSelectedShapes. After
        // any partial snapshot, LastSelectedShapes therefore holds the selection as saved, and
        // CompareList against it tells callers whether the selection has changed since.
        SelectedSerialize(myStream, ref formatter, "");

        // Serialize id of not selected shapes
        formatter.Serialize(myStream, Shapes.Count);
        foreach (IShape shp in Shapes) {
          formatter.Serialize(myStream, shp.GetID());
        }
      }

      // The stream's whole content is copied into an array for the undo manager; the stream itself
      // is not kept.
      Int64 length = myStream.Length;
      myStream.Position = 0;
      byte[] buffer = new byte[length];
      myStream.Read(buffer, 0, (Int32)length);

      // Close the stream and memory heap
      myStream.Close();
      myStream.Dispose();

      // Catch for undo and redo management
      UndoRedoMng.UndoAdd(buffer);
    }

    /// <summary>
    /// Deserialize self forundo/redo
    /// </summary>
    /// <param name="buffer">Buffer with serialized shapes</param>
    private void DeSerializeForUndoRedo(byte[] buffer) {
      if (buffer == null) {
        return;
      }
      System.IO.Stream myStream = new System.IO.MemoryStream(buffer, true);
      System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

      // Serialize the remotion of shapes.
      int ser = (Int32)formatter.Deserialize(myStream);
      // This is the flag written first by SerializeForUndoRedo. A value of 1 replaces the whole
      // drawing; any other value takes the partial path below.
      if (ser == 1) {
        DeSerialize(myStream, ref formatter, "");
        SelectShape(SelectedShapes);
        if (SelectedShapes.Count > 1) {
          GenerateMultiselByShapeSel();
        }

      }
      else {

        // Deselect all shapes and deselect last selected shapes
        DeselectAllShapes();
        // Reads back in the order SelectedSerialize wrote: the selected block into SelectedShapes,
        // the second block into LastSelectedShapes, then connections and the ID counter. Only
        // shapes that were selected at snapshot time come from the buffer. All other shapes keep
        // their current objects.
        SelectedDeSerialize(myStream, ref formatter, "");

        // Integration of last selected shapes and actual selected shapes, to navigate in undo,
        // without report the same element more time then ones time
        System.Collections.Generic.List<IShape> integrated = new System.Collections.Generic.List<IShape>();

        // Selected shapes come first, then last-selected ones not already in the list. Each
        // restored shape replaces the current shape with the same ID. When no such shape exists,
        // as after a deletion, it is appended instead.
        IntegrateCopyList(ref integrated, ref SelectedShapes, ref LastSelectedShapes);
        for (int i = 0; i < integrated.Count; i++) {
          IShape shtofind = FindShapeByShapeID(integrated[i].GetID(), ref Shapes);
          if (shtofind == null) {

            // Will occur when body has been deleted!
            Shapes.Add(integrated[i]);
          }
          else {

            // I have to insert and remove for refresh index.
            int index = Shapes.IndexOf(shtofind);
            // Replacing at the same index keeps the shape's place in Shapes, which is both its
            // drawing order and its hit-test priority.
            Shapes.RemoveAt(index);
            Shapes.Insert(index, integrated[i]);
          }
        }


        // Deserialize for remove the removed shapes
        Int32 count = (Int32)formatter.Deserialize(myStream);
        System.Collections.Generic.List<String> readids = new System.Collections.Generic.List<String>();
        for (int i = 0; i < count; i++) {
          readids.Add((String)formatter.Deserialize(myStream));
        }

        System.Collections.Generic.List<IShape> todelete = new System.Collections.Generic.List<IShape>();
        // Any shape whose ID was not in Shapes at snapshot time is removed here. This is what
        // takes away shapes added after the snapshot.
        foreach (IShape shap in Shapes) {
          String idshap = shap.GetID();
          if (readids.Contains(idshap) == false) {
            todelete.Add(shap);
          }
        }
        foreach (IShape shap in todelete) {

          Shapes.Remove(shap);
        }

        // Clear readids to save memory
        readids.Clear();

        // Select shapes from seelcted shapes
        SelectShape(integrated);
        if (SelectedShapes.Count > 1) {
          GenerateMultiselByShapeSel();
        }
      }
      myStream.Close();
      myStream.Dispose();
      RefreshpropertyGrid(ref SelectedShapes);
    }

    /// <summary>
    /// Copy selected shapes to clipboard.
    /// </summary>
    public void Copy() {

      // Serialize
      System.IO.Stream myStream = new System.IO.MemoryStream();

      System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

      ShapeSerializer(ref SelectedShapes, myStream, ref formatter);

      // Only wires attached to the selected shapes, and the interconnections of those wires, go to
      // the clipboard after the shapes. Paste reads the three blocks in this order.
      System.Collections.Generic.List<Wire> wires = ConnMng.GetWiresbyShapes(ref SelectedShapes);
      System.Collections.Generic.List<Interconnection> interc = ConnMng.GetInterconnectionsByWires(ref wires);


      // Serialize Wires
      ConnMng.Serialize(myStream, ref formatter, ref wires);

      // Serialize interconnections
      ConnMng.Serialize(myStream, ref formatter, ref interc);

      Int64 length = myStream.Length;
      myStream.Position = 0;
      byte[] buffer = new byte[length];
      myStream.Read(buffer, 0, (Int32)length);

      // Close the stream and memory heap
      myStream.Close();
      myStream.Dispose();

      // Copy to clipboard
      ClipBoardMng.Copy(ref buffer);
    }

    /// <summary>
    /// Cut selected shapes to clipboard.
    /// </summary>
    public void Cut() {
      // Serialize
      System.IO.Stream myStream = new System.IO.MemoryStream();

      System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

      // Serialize the shapes
      ShapeSerializer(ref SelectedShapes, myStream, ref formatter);

      // Serialize wires
      System.Collections.Generic.List<Wire> wires = ConnMng.GetWiresbyShapes(ref SelectedShapes);
      System.Collections.Generic.List<Interconnection> interc = ConnMng.GetInterconnectionsByWires(ref wires);
      ConnMng.Serialize(myStream, ref formatter, ref wires);

      // Serialize interconnections
      ConnMng.Serialize(myStream, ref formatter, ref interc);

      Int64 length = myStream.Length;
      myStream.Position = 0;
      byte[] buffer = new byte[length];
      myStream.Read(buffer, 0, (Int32)length);

      // Close the stream and memory heap
      myStream.Close();
      myStream.Dispose();

      ClipBoardMng.Copy(ref buffer);

      // Shapes are deleted only after the buffer is on the clipboard. A full snapshot follows
      // because the set of shapes changed.
      Delete(SelectedShapes);

      // Deselect shapes
      DeselectAllShapes();

      // Repaint
      panel_draw.Refresh();

      // Save
      SerializeForUndoRedo(true);
    }

    /// <summary>
    /// Paste clipboard items
    /// </summary>
    public void Paste() {
      // The clipboard buffer has the layout written by Copy and Cut: shapes, then wires, then
      // interconnections. A null buffer means there is nothing to paste.
      byte[] buffer = ClipBoardMng.Paste();
      if (buffer == null) {
        return;
      }
      System.IO.Stream myStream = new System.IO.MemoryStream(buffer, true);
      System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

      // Catch before operation
      SerializeForUndoRedo(false);

      System.Collections.Generic.List<IShape> insertedshapes = new System.Collections.Generic.List<IShape>();
      ShapeDeSerializer(ref insertedshapes, myStream, ref formatter);

      System.Collections.Generic.List<Wire> wires = new System.Collections.Generic.List<Wire>();
      System.Collections.Generic.List<Interconnection> interc = new System.Collections.Generic.List<Interconnection>();

      // Deserialize wires
      ConnMng.DeSerialize(myStream, ref formatter, ref wires);
      ConnMng.DeSerialize(myStream, ref formatter, ref interc);

      myStream.Close();
      myStream.Dispose();

      System.Collections.Generic.List<String> oldidlist = new System.Collections.Generic.List<String>();
      System.Collections.Generic.List<String> newidlist = new System.Collections.Generic.List<String>();

      // Rename the shapes
      foreach (IShape shp in insertedshapes) {
        // Punto 1 of the algorithm.
        oldidlist.Add(shp.GetID());

        // New ID rule: use "<id> Copy" if it is free, otherwise "<id> Copy(1)", "<id> Copy(2)" and
        // so on. Each pass of the loop also shifts the shape by (100, 100) before testing its
        // candidate, so the more copies already present, the further the new one lands. vn is
        // built from the unchanged original ID until SetID runs. Example: pasting shape "7" when
        // "7 Copy" exists but "7 Copy(1)" does not gives ID "7 Copy(1)". Together with the move
        // below, the total shift is (200, 200).
        String vn = shp.GetID() + " Copy";
        if (FindShapeByShapeID(vn, ref Shapes) == null) {
          shp.SetID(vn);
        }
        else {
          // Punto 2 of the algorithm.
          for (int i = 1; i < Int32.MaxValue; i++) {
            shp.Move(new System.Drawing.PointF(100, 100), new System.Drawing.PointF(shp.Location.X + 100, shp.Location.Y + 100), new System.Drawing.PointF(shp.Location.X, shp.Location.Y));
            vn = shp.GetID() + " Copy(" + i.ToString() + ")";
            if (FindShapeByShapeID(vn, ref Shapes) == null) {
              shp.SetID(vn);
              break;
            }
          }
        }

        // Catch the new generated id for future rename of wires and interconnections
        newidlist.Add(vn);

        // Move the shape for a better view, and deselect them.
        shp.Move(new System.Drawing.PointF(100, 100), new System.Drawing.PointF(shp.Location.X + 100, shp.Location.Y + 100), new System.Drawing.PointF(shp.Location.X, shp.Location.Y));
        shp.Select(false);
      }

      // Adding shapes to list
      foreach (IShape shp in insertedshapes) {
        // Pasted shapes go to the end of Shapes, so they are drawn on top and win hit tests.
        Shapes.Add(shp);
      }

      // Select shapes and calculate multiselction
      SelectShape(insertedshapes);
      // Sets the multiselection rectangle around the pasted shapes. Move keeps a selection of two
      // or more shapes when the click falls inside this rectangle, so the pasted group can be
      // dragged at once.
      GenerateMultiselByShapeSel();

      // Integrate wired
      ConnMng.AddAndRenameCopiedWiresAndInterconnections(ref oldidlist, ref newidlist, ref wires, ref interc);
      ConnMng.CheckInterconnections(ref wires, ref interc);
      ConnMng.CheckOrphansConnnections(ref wires, ref interc);

      // Catch after paste operation
      SerializeForUndoRedo(true);

      // Repaint
      panel_draw.Refresh();
    }

    #endregion
    #region Export image

    /// <summary>
    /// Export the drawer to an image file.
    /// </summary>
    /// <returns>Output image</returns>
    public System.Drawing.Bitmap PrintToImage(ExportImageSettings imgset) {
      // Image transformation
      System.Drawing.Drawing2D.Matrix trans = new System.Drawing.Drawing2D.Matrix();
      // Only a scale is applied, no translation. Deselecting below also clears the user's
      // selection, which stays cleared after the export.
      trans.Scale(imgset.Zoom, imgset.Zoom);

      // Deselect all items
      DeselectAllShapes();

      // Create image factory
      CImage factory = new CImage();

      // Generate general bounds
      System.Drawing.Rectangle bounds = DetectGeneralBounds();
      // Inflate grows each side by 15, making the bounds 30 units larger in each direction before
      // zoom. Example: a bounds width of 200 at zoom 2 gives a bitmap 460 pixels wide.
      bounds.Inflate(new Size(15, 15));

      // Generate the image
      System.Drawing.Bitmap rtnt = new System.Drawing.Bitmap((Int32)Math.Ceiling(bounds.Width * imgset.Zoom), (Int32)Math.Ceiling(bounds.Height * imgset.Zoom));
      System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(rtnt);

      // Draw the image on the bitmap
      g.Transform = trans;
      g.Clear(System.Drawing.Color.White);

      // Antialiasin on small resolution
      if (imgset.Zoom < 1) {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      }
      else {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      }

      // Draw Background
      if(imgset.RecalcImageEnabled){
        ImageMng.Draw(g);
      }

      // Draw grid
      if (imgset.GridEnable) {
        GridMng.Draw(g, new System.Drawing.Point(0, 0), 1f, new Size(bounds.Width, bounds.Height));
      }

      // Draw the components
      foreach (IShape sh in Shapes) {
        // Custom symbols are drawn with their printing path in exports.
        if (sh is CustomSymbol) {
          (sh as CustomSymbol).DrawForPrinting(g);
        }
        else {
          sh.Draw(g);
        }
      }

      // Draw the connections
      ConnMng.Draw(g, imgset.MarkConnections, imgset.MarkInterconnections, imgset.WireColor);

      // Close
      g.Dispose();
      trans.Dispose();

      // Return the image
      return rtnt;
    }

    /// <summary>
    /// Export the drawer to an image file.
    /// </summary>
    /// <returns>Output image</returns>
    public System.Drawing.Bitmap Print(PrintSettings printsettings) {
      // Image transformation
      System.Drawing.Drawing2D.Matrix trans = new System.Drawing.Drawing2D.Matrix();
      trans.Scale(printsettings.Zoom, printsettings.Zoom);

      // Deselect all items
      DeselectAllShapes();

      // Generate general bounds
      System.Drawing.Rectangle bounds = DetectGeneralBounds();
      // The margin here is 1 per side, against 15 in PrintToImage.
      bounds.Inflate(new Size(1, 1));

      // Generate the image
      System.Drawing.Bitmap rtnt = new System.Drawing.Bitmap((Int32)Math.Ceiling(bounds.Width * printsettings.Zoom), (Int32)Math.Ceiling(bounds.Height * printsettings.Zoom));
      System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(rtnt);

      // Draw the image on the bitmap
      g.Transform = trans;
      g.Clear(System.Drawing.Color.White);

      // Antialiasin on small resolution
      if (printsettings.Zoom < 1) {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      }
      else {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      }

      // Draw Background
      if (printsettings.RecalcImageEnabled) {
        ImageMng.Draw(g);
      }
      
      // Draw grid
      if (printsettings.GridEnable) {
        GridMng.Draw(g, new System.Drawing.Point(0, 0), 1f, new Size(bounds.Width, bounds.Height));
      }

      // Draw the components
      foreach (IShape sh in Shapes) {
        if (sh is CustomSymbol) {
          (sh as CustomSymbol).DrawForPrinting(g);
        }
        else {
          sh.Draw(g);
        }
      }

      // Draw the connections
      ConnMng.Draw(g, printsettings.MarkConnections, printsettings.MarkInterconnections, printsettings.WireColor);

      // Close
      trans.Dispose();

      // Return the image
      return rtnt;
    }

    /// <summary>
    /// Export the drawer to an image file.
    /// </summary>
    /// <returns>Output image</returns>
    public System.Drawing.Size Print(PrintSettings printsettings, System.Drawing.Graphics g) {
      // Image transformation
      System.Drawing.Drawing2D.Matrix trans = new System.Drawing.Drawing2D.Matrix();
      // Draws onto the caller's Graphics and overwrites its Transform. The returned size is the
      // inflated bounds in drawing units, before zoom.
      trans.Scale(printsettings.Zoom, printsettings.Zoom);

      // Deselect all items
      DeselectAllShapes();

      // Generate general bounds
      System.Drawing.Rectangle bounds = DetectGeneralBounds();
      bounds.Inflate(new Size(15, 15));

      // Draw the image on the bitmap
      g.Transform = trans;
      g.Clear(System.Drawing.Color.White);

      // Antialiasin on small resolution
      if (printsettings.Zoom < 1) {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      }
      else {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      }

      // Draw grid
      if (printsettings.GridEnable) {
        GridMng.Draw(g, new System.Drawing.Point(0, 0), 1f, new Size(bounds.Width, bounds.Height));
      }

      // Draw the components
      foreach (IShape sh in Shapes) {
        sh.Draw(g);
      }

      // Draw the connections
      ConnMng.Draw(g);

      // Close
      trans.Dispose();

      // Return the image
      return new System.Drawing.Size(bounds.Width, bounds.Height);
    }

    /// <summary>
    /// Set as an application object settings.
    /// </summary>
    /// <param name="settings">Appplication settings</param>
    public void SetSettings(ApplicationSettings settings) {
      // Rulers
      RulerMng.SetEnable(settings.RulerEnabled);
      RulerMng.SetRulerInterval(settings.RulerInterval);
      RulerMng.SetCrossEnable(settings.RulerCrossEnabled);
      RulerMng.SetCrossPen(settings.RulerCrossPen);
      // Grid
      GridMng.SetEnable(settings.GridEnabled);
      GridMng.SetSnap(settings.GridSnap);
      GridMng.SetInterval(settings.GridInterval);
      GridMng.SetPen(settings.GridPen);

      // Repaint
      panel_draw.Refresh();
    }

    /// <summary>
    /// Transform a point by ruler translation.
    /// </summary>
    /// <param name="OriginalCordinates">Original cordinates</param>
    /// <returns>Transformed cordinates</returns>
    public System.Drawing.Point TranformCordinates(System.Drawing.Point OriginalCordinates){
      // Maps a drawing point to ruler coordinates; the background image dialog measures through
      // this method.
      return RulerMng.GetRulerPoint(OriginalCordinates);
    }

    #endregion

    #region Show Interface
    /// <summary>
    /// Show recalc image form
    /// </summary>
    public void ShowRecalcImageForm() {
      Form_BackImage fbi = new Form_BackImage();

      fbi.ItemMeasureEvent += new Form_BackImage.ItemMeasureTransformDelegate(this.fbi_ItemMeasureEvent);

      fbi.SetImageMng(ImageMng);
      fbi.SetImageProp(BackImageProp);

      fbi.ShowDialog();

      // Properties are read back once the modal dialog has closed, however it was closed.
      BackImageProp = fbi.GetImageProp();

      fbi.Dispose();
    }

    /// <summary>
    /// Event for transform the measure.
    /// </summary>
    /// <param name="orig">Original mouse value</param>
    /// <returns>Transformed mouse value</returns>
    System.Drawing.Point fbi_ItemMeasureEvent(System.Drawing.Point orig) {
      return TranformCordinates(orig);
    }
    #endregion

    void Form_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
      GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "PLANMANAGER"));
    }

    #region KeyBoard Management
    /// <summary>
    /// Key up management.
    /// </summary>
    /// <param name="e">Key event args</param>
    public void KeyUpPressed(System.Windows.Forms.KeyEventArgs e) {
    }
    #endregion
  }
}
