/*
 * Hosts the program's documents and routes the menus, toolbars and side panel to whichever
 * document is selected. The constructor builds the toolbar managers and hooks the document
 * manager's callbacks, and OnShown then opens the start file or a blank document. Each new
 * document's floor plan reports its status, cursor position and selection back to this window, and
 * SyncToolbars joins into the panel only the bars of the selected document's tab. Opening and
 * saving use one BinaryFormatter stream per file, and FilePaths keeps each document's path by ID
 * until that document closes. Print and export commands pass the selected document's drawers to
 * dialogs, and each produced bitmap goes through the trial manager's SignBitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// The main window: the document area, the file and edit commands, the toolbars of the
    /// floor plan and of the panels, the side panel of the selected shapes, the status bar and the
    /// tray icon.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Extension of the project files.
        /// </summary>
        public const string FileFilter = "Progetto Norrarel (*.nrl)|*.nrl";

        /// <summary>
        /// Tray icon: shown from the constructor until OnFormClosed hides and disposes it. The
        /// notify manager receives it by ref.
        /// </summary>
        private NotifyIcon notifyIcon1 = new NotifyIcon();
        private Notify.NotifyIconManager notifyIconManager;
        private ToolbarComponentMng toolbarComponentMng;
        private ToolbarSymbolMng toolbarSymbolMng;
        private DistToolStripMng distToolStripMng;
        /// <summary>
        /// The bars SyncToolbars joins for the floor-plan tab and for the panel tab. Each array
        /// pairs a fixed strip with the symbol bar that its manager added to the panel.
        /// </summary>
        private ToolStrip[] drawBars, distBars;
        private GuideHandler guideHandler = new GuideHandler();
        /// <summary>
        /// Built once in OnShown and reused by the Updates command. A user close only hides it, so
        /// the same instance lives until OnFormClosed disposes it.
        /// </summary>
        private Updates.Form_Updates formUpdates;

        /// <summary>
        /// The file each document was saved to or opened from, by window ID.
        /// </summary>
        private Dictionary<int, string> FilePaths = new Dictionary<int, string>();

        /// <summary>
        /// The document whose selected shapes the side panel shows.
        /// </summary>
        private Window ShownWindow;

        public MainForm()
        {
            InitializeComponent();

            // The rows are filled in order: drawing bar 0, component palette 1, panel bar 2, panel
            // symbols 3. The name lookups for the bar arrays come after both managers are built,
            // because the managers are what add the "customsymbols" and "customquadrosymbols"
            // strips to the panel.
            toolStripPanel1.Join(toolStrip_Draw, 0);
            toolbarComponentMng = new ToolbarComponentMng(toolStripPanel1, 1);
            toolbarComponentMng.CustomSymbolReady = new ToolbarComponentMng.CustomSymbolReadyDelegate(toolbarComponentMng_CustomSymbolReady);
            distToolStripMng = new DistToolStripMng(toolStrip_Dist);
            toolStripPanel1.Join(toolStrip_Dist, 2);
            toolbarSymbolMng = new ToolbarSymbolMng(toolStripPanel1, 3);
            drawBars = new ToolStrip[] { toolStrip_Draw, (ToolStrip)toolStripPanel1.Controls["customsymbols"] };
            distBars = new ToolStrip[] { toolStrip_Dist, (ToolStrip)toolStripPanel1.Controls["customquadrosymbols"] };
            // The combo items are strings, so the current side count is matched by its text. Its
            // change handler parses that text back to an int.
            toolStripComboBox_PolyLates.SelectedItem = Commons.PolyLates.ToString();
            toolStripComboBox_CurveTension.SelectedIndex = 1;

            notifyIcon1.Icon = Properties.Resources.BaloonIcon_Normal;
            notifyIcon1.Text = Commons.ApplicationText;
            notifyIcon1.Visible = true;
            // The tray icon is fully set up before the manager receives it.
            notifyIconManager = new Notify.NotifyIconManager(ref notifyIcon1);

            // The document manager calls back through these delegates rather than events, so each
            // one holds a single handler.
            mdiMng1.NewWindow = new MdiMng.NewWindowAction(mdiMng1_NewWindow);
            mdiMng1.ClosingWindow = new MdiMng.ClosingWindowAction(mdiMng1_ClosingWindow);
            mdiMng1.DeleteWindow = new MdiMng.DeleteWindowAction(mdiMng1_DeleteWindow);
            mdiMng1.SelectionChanged = new MdiMng.SelectionChangedDelegate(mdiMng1_SelectionChanged);
            mdiMng1.RefreshPropertyGrid = new MdiMng.RefreshPropertyGridDelegate(mdiMng1_RefreshPropertyGrid);
            mdiMng1.KeyUpValue = new MdiMng.KeyUpDelegate(mdiMng1_KeyUpValue);
            shapeViewManager1.ItemChangedEvent += new ShapeViewManager.ItemChangedDelegate(shapeViewManager1_ItemChangedEvent);
            shapeViewManager1.ItemMeasureEvent += new ShapeViewManager.ItemMeasureTransformDelegate(shapeViewManager1_ItemMeasureEvent);
            menuItem_Windows.DropDownOpening += new EventHandler(menuItem_Windows_DropDownOpening);

            Commons.Trial.TrialStatusChangedEvent += new Trial.TrialManager.TrialStatusChangedDelegate(Trial_TrialStatusChangedEvent);
            Commons.Trial.RunTrialEvent += new Trial.TrialManager.RunTrialDelegate(Trial_RunTrialEvent);
            // Runs before OnShown opens any document, so SyncToolbars sees no selected window and
            // starts with every bar hidden.
            UpdateTitle();
            SyncToolbars();
        }

        #region Start and close

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The trial check runs before the title is set, so the title shows the state the check
            // leaves.
            Commons.Trial.Check();
            UpdateTitle();
            formUpdates = new Updates.Form_Updates();
            formUpdates.FormClosing += new FormClosingEventHandler(formUpdates_FormClosing);
            // FileToOpen must be non-null because its Length is read. An empty path, or a file
            // that does not exist, falls back to a blank document.
            if (Commons.FileToOpen.Length > 0 && File.Exists(Commons.FileToOpen))
                OpenFile(Commons.FileToOpen);
            else
                mdiMng1.OpenNewWindow();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Each document is asked in turn. A Cancel on any one of them stops the exit, and the
            // documents already closed before it stay closed.
            foreach (Window w in mdiMng1.GetAllWindows())
            {
                if (!CloseWindow(w))
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (formUpdates != null) formUpdates.Dispose();
            // The icon is hidden before it is disposed, so it leaves the tray when the window
            // closes.
            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();
            base.OnFormClosed(e);
        }

        private void Trial_TrialStatusChangedEvent(bool istrial)
        {
            UpdateTitle();
        }

        private void Trial_RunTrialEvent()
        {
            // A 5000 ms info balloon.
            Commons.ShowToolTip(5000, "Demo", "Il programma funziona in versione di prova.", ToolTipIcon.Info);
        }

        private void UpdateTitle()
        {
            // For example, "<app> - Versione di prova" while in trial, otherwise "<app> - "
            // followed by the registered name.
            Text = Commons.ApplicationText + (Commons.Trial.IsTrial ? " - Versione di prova" : " - " + Commons.Trial.RegisterName);
        }

        #endregion

        #region Documents

        /// <summary>
        /// The document that has the focus, or null.
        /// </summary>
        public Window SelectedWindow
        {
            get { return mdiMng1.GetSelectedWindow(); }
        }

        private Drawer SelectedDrawer
        {
            get
            {
                Window w = SelectedWindow;
                // Edit commands act only on the floor-plan tab: any other tab, or no document at
                // all, gives null, and the Undo, Cut and Paste handlers then do nothing.
                if (w == null || w.workPanel1.GetSelectedTab() != "Planimetry") return null;
                return w.workPanel1.drawer1;
            }
        }

        private void mdiMng1_NewWindow(string Name, int ID)
        {
            // Relies on the new document already being the selected one when the manager calls
            // back.
            Window w = SelectedWindow;
            w.workPanel1.TabPageChanged += new WorkPanel.TabPageChangedDelegate(workPanel_TabPageChanged);
            w.workPanel1.drawer1.StatusChanged += new Drawer.StatusChangedDelegate(drawer_StatusChanged);
            w.workPanel1.drawer1.MousePointLocationChanged += new Drawer.MousePointLocationChangedDelegate(drawer_MousePointLocationChanged);
            // A click in a document that is not the selected one also fills the side panel
            w.RefreshPropertyGrid += obj => ShownWindow = w;
        }

        /// <summary>
        /// Asks to save before a document closes; Annulla keeps it open.
        /// </summary>
        private bool mdiMng1_ClosingWindow(int ID)
        {
            // Looks the ID up among the open documents. An unknown ID lets the close go ahead
            // without asking.
            Window w = null;
            foreach (Window win in mdiMng1.GetAllWindows())
                if (win.GetID() == ID) w = win;
            if (w == null) return true;
            DialogResult res = MessageBox.Show("Salvare le modifiche a \"" + w.GetName() + "\"?", Commons.ApplicationText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Cancel) return false;
            // Yes saves first, and cancelling the save dialog keeps the document open. No closes
            // it without saving.
            if (res == DialogResult.Yes && !SaveWindow(w, false)) return false;
            // The path is dropped only once the close is certain, so a cancelled close keeps Save
            // pointing at the same file.
            FilePaths.Remove(ID);
            return true;
        }

        private void mdiMng1_DeleteWindow(string Name)
        {
        }

        /// <summary>
        /// ID is the selected document or one that is gone; when the side panel holds another
        /// document's shapes, it shows the selected document's selection.
        /// </summary>
        private void mdiMng1_SelectionChanged(int ID)
        {
            SyncToolbars();
            Window w = SelectedWindow;
            // When the event comes from the document already on the panel, the content is left as
            // it is.
            if (w == ShownWindow) return;
            ShownWindow = w;
            // Emptied first, so with no document left the panel stays blank.
            shapeViewManager1.ClearContent();
            if (w != null) w.workPanel1.drawer1.RefreshpropertyGrid();
        }

        private void mdiMng1_RefreshPropertyGrid(object obj)
        {
            // The as cast yields null for anything that is not a List<IShape>, and that null is
            // passed on as it is.
            shapeViewManager1.RefreshContent(obj as List<IShape>);
        }

        private void mdiMng1_KeyUpValue(KeyEventArgs e)
        {
            Window w = SelectedWindow;
            // Goes to the document's floor-plan drawer whatever tab is showing, unlike the edit
            // commands that go through SelectedDrawer.
            if (w != null) w.workPanel1.drawer1.KeyUpPressed(e);
        }

        private void workPanel_TabPageChanged(ToolstripType type)
        {
            SyncToolbars();
        }

        private void drawer_StatusChanged(string msg)
        {
            toolStripStatusLabel_Status.Text = msg;
        }

        private void drawer_MousePointLocationChanged(string msg)
        {
            toolStripStatusLabel_Position.Text = msg;
        }

        /// <summary>
        /// The floor-plan bars show on the Planimetria tab, the component palette and the panel
        /// symbols on the Schema tab, none on the Materiale tab.
        /// </summary>
        private void SyncToolbars()
        {
            Window w = SelectedWindow;
            // With no document the type is none, which hides all four bars and the side panel.
            ToolstripType type = w == null ? ToolstripType.none : w.workPanel1.GetToolstripType();
            toolStrip_Draw.Visible = type == ToolstripType.Drawer;
            toolbarComponentMng.SetVisibility(type == ToolstripType.Drawer);
            toolStrip_Dist.Visible = type == ToolstripType.Distribution;
            toolbarSymbolMng.SetVisibility(type == ToolstripType.Distribution);
            shapeViewManager1.Visible = type == ToolstripType.Drawer;

            // Mono's panel keeps the rows of hidden bars and sizes a bar only as it lays out its
            // row, so it holds just the bars shown, joined again (also after an editor has
            // refilled a symbol bar); the drawing bar and the palette fill their row and put what
            // does not fit under the overflow arrow. They are not AutoSize, so the panel measures
            // its height with their row's width, not with their preferred width, which at a wide
            // window left room for the symbol bar beside them.
            toolStripPanel1.SuspendLayout();
            toolStripPanel1.Controls.Clear();
            if (type == ToolstripType.Drawer) foreach (ToolStrip ts in drawBars) toolStripPanel1.Join(ts);
            if (type == ToolstripType.Distribution) foreach (ToolStrip ts in distBars) toolStripPanel1.Join(ts);
            toolStripPanel1.ResumeLayout();
        }

        /// <summary>
        /// Closes a document after asking to save it; false when the user keeps it open.
        /// </summary>
        private bool CloseWindow(Window w)
        {
            // The prompt and the FilePaths cleanup are shared with the manager's own close path.
            if (!mdiMng1_ClosingWindow(w.GetID())) return false;
            RemoveWindow(w);
            return true;
        }

        private void RemoveWindow(Window w)
        {
            // Removed from the manager's controls before being disposed, so GetAllWindows no
            // longer lists it.
            mdiMng1.Controls.Remove(w);
            w.Dispose();
            Window[] rest = mdiMng1.GetAllWindows();
            // The first remaining document becomes the selected one.
            if (rest.Length > 0) mdiMng1.SelectWindow(rest[0].GetID());
            // The handler reads the selected window and ignores the ID, so the removed document's
            // ID serves here. With nothing left it gets null, which hides the bars and empties the
            // side panel.
            mdiMng1_SelectionChanged(w.GetID());
        }

        /// <summary>
        /// Opens a project in a new document; a file that is not one leaves no document behind.
        /// </summary>
        public void OpenFile(string path)
        {
            // A fresh document is made first and becomes the selected one, and the file is read
            // into it.
            mdiMng1.OpenNewWindow();
            Window w = SelectedWindow;
            try
            {
                using (Stream s = File.OpenRead(path))
                {
                    IFormatter f = new BinaryFormatter();
                    // The formatter is passed by ref together with the path, and the work panel
                    // reads the whole project from the stream.
                    w.workPanel1.Open(s, ref f, path);
                }
            }
            catch
            {
                // Any exception from opening or reading lands here, for example a missing file or
                // a stream in another format. The half-filled document is then removed.
                MessageBox.Show("Error deserializing", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                RemoveWindow(w);
                return;
            }
            // Assigning the property to itself runs its setter with the settings that were just
            // read.
            w.workPanel1.AppSettings = w.workPanel1.AppSettings;
            // The tab title becomes the bare file name, so a path ending in "progetti\casa.nrl"
            // shows "casa.nrl".
            w.SetName(Path.GetFileName(path));
            FilePaths[w.GetID()] = path;
        }

        public void SaveFile(Window w, string path)
        {
            // File.Create replaces any existing file at the path.
            using (Stream s = File.Create(path))
            {
                IFormatter f = new BinaryFormatter();
                w.workPanel1.Save(s, ref f, path);
            }
            w.SetName(Path.GetFileName(path));
            // Later saves of this document reuse this path without asking.
            FilePaths[w.GetID()] = path;
        }

        /// <summary>
        /// Saves to the document's file, asking for one the first time or when saveas is set;
        /// false when the user cancels.
        /// </summary>
        private bool SaveWindow(Window w, bool saveas)
        {
            string path;
            // A document never saved has no FilePaths entry, so its first Save opens the dialog
            // prefilled with the document's name. Save As always opens it.
            if (saveas || !FilePaths.TryGetValue(w.GetID(), out path))
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = FileFilter;
                sfd.FileName = w.GetName();
                // A cancelled dialog returns false, and mdiMng1_ClosingWindow then keeps the
                // document open.
                if (sfd.ShowDialog(this) != DialogResult.OK) return false;
                path = sfd.FileName;
            }
            SaveFile(w, path);
            return true;
        }

        #endregion

        #region File menu

        private void menuItem_New_Click(object sender, EventArgs e)
        {
            mdiMng1.OpenNewWindow();
        }

        private void menuItem_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = FileFilter;
            if (ofd.ShowDialog(this) == DialogResult.OK) OpenFile(ofd.FileName);
        }

        private void menuItem_Save_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) SaveWindow(SelectedWindow, false);
        }

        private void menuItem_SaveAs_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) SaveWindow(SelectedWindow, true);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) CloseWindow(SelectedWindow);
        }

        private void menuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Edit and view menus

        private void menuItem_Undo_Click(object sender, EventArgs e)
        {
            if (SelectedDrawer != null) SelectedDrawer.Undo();
        }

        private void menuItem_Redo_Click(object sender, EventArgs e)
        {
            if (SelectedDrawer != null) SelectedDrawer.Redo();
        }

        private void menuItem_Cut_Click(object sender, EventArgs e)
        {
            if (SelectedDrawer != null) SelectedDrawer.Cut();
        }

        private void menuItem_Copy_Click(object sender, EventArgs e)
        {
            if (SelectedDrawer != null) SelectedDrawer.Copy();
        }

        private void menuItem_Paste_Click(object sender, EventArgs e)
        {
            if (SelectedDrawer != null) SelectedDrawer.Paste();
        }

        private void menuItem_ZoomIn_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) SelectedWindow.workPanel1.ZoomIn();
        }

        private void menuItem_ZoomOut_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) SelectedWindow.workPanel1.ZoomOut();
        }

        private void menuItem_Zoom100_Click(object sender, EventArgs e)
        {
            // 1f is the unscaled view.
            if (SelectedWindow != null) SelectedWindow.workPanel1.SetZoom(1f);
        }

        private void menuItem_Cascade_Click(object sender, EventArgs e)
        {
            mdiMng1.Cascade();
        }

        private void menuItem_TileVertical_Click(object sender, EventArgs e)
        {
            mdiMng1.TileVertical();
        }

        private void menuItem_TileHorizontal_Click(object sender, EventArgs e)
        {
            mdiMng1.TileHorizontal();
        }

        /// <summary>
        /// Lists the open documents below the arrange commands; a click selects one.
        /// </summary>
        private void menuItem_Windows_DropDownOpening(object sender, EventArgs e)
        {
            while (menuItem_Windows.DropDownItems.Count > 4) menuItem_Windows.DropDownItems.RemoveAt(4);
            foreach (Window w in mdiMng1.GetAllWindows())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(w.GetName());
                item.Tag = w.GetID();
                // Checks the entry of the document that has the focus.
                item.Checked = w == SelectedWindow;
                item.Click += new EventHandler(menuItem_Document_Click);
                menuItem_Windows.DropDownItems.Add(item);
            }
        }

        private void menuItem_Document_Click(object sender, EventArgs e)
        {
            // Tag holds the document ID as a boxed int, so the cast unboxes it.
            mdiMng1.SelectWindow((int)((ToolStripMenuItem)sender).Tag);
            SyncToolbars();
        }

        #endregion

        #region Drawing tools

        /// <summary>
        /// A tool button sets the action the floor plan carries out with the mouse.
        /// </summary>
        private void toolStripButton_Tool_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in toolStrip_Draw.Items)
            {
                ToolStripButton b = item as ToolStripButton;
                // Only buttons tagged with an Actions value change state: the clicked one is
                // checked and the rest are unchecked. Other buttons on the bar keep their state.
                if (b != null && b.Tag is Actions) b.Checked = b == sender;
            }
            // The action is shared state in Commons, so it applies to whichever floor plan gets
            // the mouse next.
            Commons.Action = (Actions)((ToolStripButton)sender).Tag;
            if (SelectedDrawer != null) SelectedDrawer.ResetCursor();
        }

        private void toolbarComponentMng_CustomSymbolReady()
        {
            foreach (ToolStripItem item in toolStrip_Draw.Items)
            {
                ToolStripButton b = item as ToolStripButton;
                // Unchecks every button of the drawing bar, tools and others alike.
                if (b != null) b.Checked = false;
            }
            if (SelectedDrawer != null) SelectedDrawer.ResetCursor();
        }

        private void toolStripTextBox_Text_TextChanged(object sender, EventArgs e)
        {
            Commons.Text = toolStripTextBox_Text.Text;
        }

        private void toolStripButton_Font_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The dialog opens on the current font, and Commons.Font changes only on OK.
            fd.Font = Commons.Font;
            if (fd.ShowDialog(this) == DialogResult.OK) Commons.Font = fd.Font;
        }

        private void toolStripComboBox_PolyLates_SelectedIndexChanged(object sender, EventArgs e)
        {
            Commons.PolyLates = int.Parse((string)toolStripComboBox_PolyLates.SelectedItem);
        }

        private void toolStripComboBox_CurveTension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parsed with the Italian culture, so an item written with a decimal comma, such as
            // "0,5", reads as 0.5 whatever the machine's culture.
            Commons.CurveTension = float.Parse((string)toolStripComboBox_CurveTension.SelectedItem, new System.Globalization.CultureInfo("it-IT"));
        }

        private void shapeViewManager1_ItemChangedEvent()
        {
            // After the side panel edits a shape, the floor plan redraws.
            if (SelectedWindow != null) SelectedWindow.workPanel1.drawer1.RefreshPanel();
        }

        private System.Drawing.Point shapeViewManager1_ItemMeasureEvent(System.Drawing.Point orig)
        {
            // Without a document the point comes back unchanged. Otherwise the floor plan converts
            // it.
            if (SelectedWindow == null) return orig;
            return SelectedWindow.workPanel1.drawer1.TranformCordinates(orig);
        }

        #endregion

        #region Print and export

        /// <summary>
        /// Runs a page producer on the window's thread (the print window asks from its worker)
        /// and marks the pages in trial mode.
        /// </summary>
        private List<Bitmap> Pages(Func<List<Bitmap>> producer)
        {
            // Invoke blocks the calling thread until the producer has run on the window's thread,
            // and then returns its list as an object, hence the cast.
            return Commons.Trial.SignBitmap((List<Bitmap>)Invoke(producer));
        }

        private void menuItem_Print_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            // This print window is never shown. It only produces the floor-plan pages through its
            // preview event wired to the drawer's Print.
            Form_Print planpages = new Form_Print();
            planpages.DrawPreviewEvent += new Form_Print.DrawPreviewDelegate(w.workPanel1.drawer1.Print);
            DrawerDist dd = w.workPanel1.distribution1.drawerDist1;
            Print.Form_MainPrint p = new Print.Form_MainPrint();
            // Each section of the main print dialog gets its pages through Pages, so every section
            // is drawn on the window's thread and signed in trial mode.
            p.PlanimetryPrintEvent += (ps, page) => Pages(() => planpages.GetPages(ps, page));
            p.QuadroRelationTreePrintEvent += (ps, page) => Pages(() => dd.PrintRelationsTree(ps, page));
            p.QuadroRelationPrintEvent += (ps, page) => Pages(() => dd.PrintRelations(ps, page));
            p.QuadroSchemaPrintEvent += (ps, page) => Pages(() => dd.PrintSchema(ps, page));
            p.QuadroDispositionPrintEvent += (ps, page) => Pages(() => dd.PrintBox(ps, page));
            p.QuadroCombiPrintEvent += (ps, page) => Pages(() => dd.PrintCombiSchemaBox(ps, page));
            // The lambdas capture this document's drawers, so the dialog keeps printing from them
            // even if the focus moves elsewhere.
            p.MaterialPrintEvent += (ps, page) => Pages(() => w.workPanel1.material1.PrintToPrinter(ps, page));
            p.ShowDialog(this);
            p.Dispose();
            // Disposed only after the main print dialog has closed, since its page events use this
            // window until then.
            planpages.Dispose();
        }

        private void menuItem_PrintPlan_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            Form_Print p = new Form_Print();
            Drawer d = w.workPanel1.drawer1;
            // Only the preview goes through SignBitmap. PrintEvent is wired straight to the
            // drawer's Print.
            p.DrawPreviewEvent += ps => Commons.Trial.SignBitmap(d.Print(ps));
            p.PrintEvent += new Form_Print.PrintDelegate(d.Print);
            p.ShowDialog(this);
            p.Dispose();
        }

        private void menuItem_PrintQuadri_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            Form_QuadroPrint p = new Form_QuadroPrint();
            DrawerDist dd = w.workPanel1.distribution1.drawerDist1;
            // One preview handler covers every panel, each page drawn by PrintAll.
            p.DrawPreviewEvent += (ps, page) => Commons.Trial.SignBitmap(dd.PrintAll(ps, page));
            p.ShowDialog(this);
            p.Dispose();
        }

        /// <summary>
        /// The export window clips, sizes and saves the image its producer draws.
        /// </summary>
        private void ShowExportImage(Form_QuadroExportImage.DrawPreviewDelegate producer)
        {
            Form_QuadroExportImage f = new Form_QuadroExportImage();
            // Every image the window asks for passes through SignBitmap before it is shown or
            // saved.
            f.DrawPreviewEvent += imgset => Commons.Trial.SignBitmap(producer(imgset));
            // Draws the first image before the dialog opens.
            f.DrawImage();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void menuItem_ExportPlanImage_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            // Only the zoom comes from the dialog. The other settings are taken from the shared
            // Commons.exportimagesettings, which keeps the new zoom after the export.
            ShowExportImage(imgset => { Commons.exportimagesettings.Zoom = imgset.Zoom; return w.workPanel1.drawer1.PrintToImage(Commons.exportimagesettings); });
        }

        private void menuItem_ExportQuadroImage_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            Quadro q = w.workPanel1.distribution1.treeDistViewer1.GetSelQuadro();
            // The export needs a panel selected in the tree. Without one, a message asks for it
            // and no dialog opens.
            if (q == null)
            {
                MessageBox.Show("Selezionare un quadro nella scheda Schema.", Commons.ApplicationText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Here the dialog's settings are used as they are, together with the selected panel.
            ShowExportImage(imgset => w.workPanel1.distribution1.drawerDist1.PrintToImage(imgset, q));
        }

        private void menuItem_ExportMaterialImage_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            // Same as the floor-plan export, but with the shared material settings.
            ShowExportImage(imgset => { Commons.materialexportimagesettings.Zoom = imgset.Zoom; return w.workPanel1.material1.PrintToImage(Commons.materialexportimagesettings); });
        }

        private void menuItem_ExportMaterialText_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Testo (*.txt)|*.txt";
            if (sfd.ShowDialog(this) == DialogResult.OK) ExportMaterialText(w, sfd.FileName);
        }

        public void ExportMaterialText(Window w, string path)
        {
            // Uses default export settings. WriteAllText replaces any existing file.
            File.WriteAllText(path, w.workPanel1.material1.ExportToText(new Material.ExportText.MaterialExportTextSettings()));
        }

        #endregion

        #region Tools and help

        private void menuItem_BackImage_Click(object sender, EventArgs e)
        {
            if (SelectedWindow != null) SelectedWindow.workPanel1.drawer1.ShowRecalcImageForm();
        }

        private void menuItem_Settings_Click(object sender, EventArgs e)
        {
            Window w = SelectedWindow;
            if (w == null) return;
            Form_Settings f = new Form_Settings();
            // The dialog works on the settings it is given. Only OK writes its result back to the
            // document.
            f.SetSettings(w.workPanel1.AppSettings);
            if (f.ShowDialog(this) == DialogResult.OK) w.workPanel1.AppSettings = f.GetSettings();
            f.Dispose();
        }

        private void menuItem_SymbolEditor_Click(object sender, EventArgs e)
        {
            Form_SymbolEditor f = new Form_SymbolEditor();
            f.ShowDialog(this);
            f.Dispose();
            // The editor may have changed the custom symbols, so the palette is refilled and the
            // bars are joined again.
            toolbarComponentMng.PopulateItems();
            SyncToolbars();
        }

        private void menuItem_QuadroSymbolEditor_Click(object sender, EventArgs e)
        {
            Form_QuadroSymbolEditor f = new Form_QuadroSymbolEditor();
            f.ShowDialog(this);
            f.Dispose();
            // Same refresh for the panel symbol bar.
            toolbarSymbolMng.PopulateItems();
            SyncToolbars();
        }

        private void menuItem_GuideEditor_Click(object sender, EventArgs e)
        {
            Guide.Editor.Form_GuideEditor f = new Guide.Editor.Form_GuideEditor();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void menuItem_Guide_Click(object sender, EventArgs e)
        {
            // A null topic opens the guide without a specific topic.
            GuideCommand.ShowTopic(null);
        }

        private void menuItem_Updates_Click(object sender, EventArgs e)
        {
            // BringToFront also raises the window when it is already showing.
            formUpdates.Show();
            formUpdates.BringToFront();
        }

        /// <summary>
        /// The update window hides instead of closing, so the checks go on.
        /// </summary>
        private void formUpdates_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes other than the user's, such as the app exiting, go ahead. The form is then
            // disposed in OnFormClosed.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            formUpdates.Hide();
        }

        private void menuItem_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show(AboutText(), "Informazioni", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public string AboutText()
        {
            // For example, "Registrato a: <name> - <society>" once registered, otherwise "Versione
            // di prova".
            string reg = Commons.Trial.IsTrial ? "Versione di prova" : "Registrato a: " + Commons.Trial.RegisterName + " - " + Commons.Trial.RegisterSociety;
            // Three lines: application text, version, registration.
            return Commons.ApplicationText + "\nVersione " + Commons.Version + "\n" + reg;
        }

        #endregion
    }
}
