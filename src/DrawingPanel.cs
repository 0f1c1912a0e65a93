/*
 * Lets the user draw a 50 by 50 pixel symbol on a grid of clickable cells, previews it, checks its
 * border pins, and saves or loads it as a .esm file under the Symbols folder. Each cell stands for
 * one pixel of StoreBtm. Shapes and text are drawn into StoreBtm through WorkingGraphics.
 * TransferBitmaptoPanel then marks a cell for every non-white pixel, and TransferPanelToBitmap
 * paints the selected cells back as black pixels for the preview. Mouse handlers share the
 * CellDown anchor and a per-cell memo. SetMemo snapshots the cells before a drag, and RestoreMemo
 * drops the rubber-band shape drawn at the previous hover position.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Norrarel
{
	/// <summary>
	/// Draw a icon to put on plan or maps
	/// </summary>
	public class DrawingPanel : System.Windows.Forms.UserControl
	{
		
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Three bytes in blue, green, red order, matching one pixel of a Format24bppRgb bitmap in
		/// memory, so PixelAt can step through rows by sizeof(PixelData).
		/// </summary>
		private struct PixelData
		{
			public byte 	blue;
			public byte 	green;
			public byte 	red;
		}
		public enum Actions
		{
			select,
			pen,
			circle,
			line,
			square,
			text
		}
		
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_Description;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_Pins;
        private GroupBox groupBox3;
        private TreeView treeView1;

        /// <summary>
        /// The current tool; pen is the starting mode.
        /// </summary>
        Actions 						Action = Actions.pen;
		/// <summary>
		/// Holds the 2500 grid cells in column-major order: index = column*50 + row. For example,
		/// column 3, row 2 is index 152. The transfer loops depend on this order.
		/// </summary>
		List<DrawingCell>				Cells = new List<DrawingCell>();
		/// <summary>
		/// First byte of the locked bitmap; it points to valid memory only between LockBitmap and
		/// UnlockBitmap.
		/// </summary>
		unsafe byte *					pBase = null;
		/// <summary>
		/// The cell where the current left-button drag or text entry started; null when there is no
		/// anchor.
		/// </summary>
		DrawingCell						CellDown;
		Bitmap							StoreBtm;
		Graphics						WorkingGraphics;
		BitmapData						bitmapData;
		/// <summary>
		/// Row stride in bytes, computed by LockBitmap and used by PixelAt.
		/// </summary>
		int								width;
		string							TextStr = "";
		Font							TextFont = new Font("Times new roman",7);
		/// <summary>
		/// File name queued by LoadFile and loaded in DrawingPanel_Load.
		/// </summary>
		string							FileToLoad = string.Empty;
		/// <summary>
		/// Result slot that the recursive SearchTreeView overload fills when it finds a match.
		/// </summary>
		TreeNode						FindedNode;
		
		/// <summary>
		/// class ctrl
		/// </summary>
		public unsafe DrawingPanel()
		{
		
			// Any exception during setup is swallowed, including a missing Symbols folder making
			// PopulateTreeView throw. The control then opens with whatever was built before the
			// failure.
			try {
				
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			//
			// Initialize Cells
			//
			InitializeCells();
			InitializeGraphics();
			//
			// Popola la lista della cartella simboli
			//
			PopulateTreeView();
			
			} catch {
				
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The bitmap and its Graphics are created in code rather than by the designer, so they
			// are released here before the designer components.
			WorkingGraphics.Dispose();
			StoreBtm.Dispose();
			if( disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label_Pins = new System.Windows.Forms.Label();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Description = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(72, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label_Pins);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(355, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(201, 94);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Anteprima";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Pins";
            // 
            // label_Pins
            // 
            this.label_Pins.AutoSize = true;
            this.label_Pins.Location = new System.Drawing.Point(69, 74);
            this.label_Pins.Name = "label_Pins";
            this.label_Pins.Size = new System.Drawing.Size(33, 13);
            this.label_Pins.TabIndex = 3;
            this.label_Pins.Text = "None";
            // 
            // fontDialog1
            // 
            this.fontDialog1.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_Description);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBox_Name);
            this.groupBox2.Location = new System.Drawing.Point(355, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(207, 77);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Proprietà";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Descrizione";
            // 
            // textBox_Description
            // 
            this.textBox_Description.Location = new System.Drawing.Point(72, 45);
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.Size = new System.Drawing.Size(129, 20);
            this.textBox_Description.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Nome";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(72, 19);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(129, 20);
            this.textBox_Name.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.treeView1);
            this.groupBox3.Location = new System.Drawing.Point(357, 186);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(205, 161);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Gruppo";
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(3, 16);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(199, 142);
            this.treeView1.TabIndex = 1;
            // 
            // DrawingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "DrawingPanel";
            this.Size = new System.Drawing.Size(565, 350);
            this.Load += new System.EventHandler(this.DrawingPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// DrawingPanel classload
		/// </summary>
		private void DrawingPanel_Load(object sender, EventArgs e)
		{
			try {
				PopulateTreeView();
				//
				// Load data from calling program
				//
				if (FileToLoad != string.Empty) {
					// A file queued with LoadFile is opened only now, after the tree has been
					// rebuilt, so SearchTreeView can find its folder node. The queue is then
					// emptied so a second Load does not reload it.
					LoadSymbol(FileToLoad);
					FileToLoad = string.Empty;
				}
			} catch {}
			//
			// help messages
			//
			foreach(Control x in this.Controls) {
				// Only direct children get the handler; controls nested inside the group boxes
				// fall back to the panel's own handler attached below.
				x.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
			}
			this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
		}
	
		/// <summary>
		/// Initialize all
		/// </summary>
		private void InitializeGraphics()
		{
			// The bitmap is created only if none exists, so a deserialized bitmap assigned to
			// StoreBtm is kept and only its Graphics is rebuilt.
			if (StoreBtm == null) {
				StoreBtm = new Bitmap(50,50,PixelFormat.Format24bppRgb);
			}
			// At 200 dpi, font point sizes turn into more pixels. The default 7 pt font is
			// 7/72*200, about 19 pixels tall on this 50 pixel bitmap.
			StoreBtm.SetResolution(200, 200);
			if (WorkingGraphics != null) {
				WorkingGraphics.Dispose();
			}
			// The old Graphics is disposed above because it was bound to the previous bitmap.
			// Drawing must always go through a Graphics for the current StoreBtm.
			WorkingGraphics = Graphics.FromImage(StoreBtm);
			WorkingGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
		}


		/// <summary>
		/// Crea la griglia
		/// </summary>
		private void InitializeCells()
		{
			// Builds the 50 by 50 grid column by column, which fixes the Cells order that the
			// transfer loops rely on.
			for (int x=0; x < 50; x ++) {
				for (int y=0; y < 50; y ++) {
					DrawingCell d = new DrawingCell();
					d.SetSize(new Size(6,6));
					// Cells are 6 pixels wide on a 7 pixel pitch, leaving a 1 pixel gap. For
					// example, column 3, row 2 sits at (21,14).
					d.Location = new Point(x*7,y*7);
					d.Column = x;
					d.Row = y;
					d.Visible = true;
					// Cells in the outer ring (column or row 0 or 49) go to group_a and get a
					// border and aqua colours; every other cell goes to group_b with white and
					// black.
					switch (x) {
							case 0: goto group_a;
							case 49: goto group_a;
							default: if (y == 0 || y == 49) goto group_a;
							goto group_b;
					}
		 			group_a:
					d.SetBorder(true);
					d.SetNormalColor(Color.Aqua);
					d.SetSelectedColor(Color.Blue);
					d.SetMouseOverColor(Color.Yellow);
					goto exit_group;
					
					
					group_b:
					d.SetBorder(false);
					d.SetNormalColor(Color.White);
					d.SetSelectedColor(Color.Black);
					d.SetMouseOverColor(Color.Orange);
					exit_group:
					
					d.MouseDown += new MouseEventHandler(this.dc_MouseDown);
					d.MouseUp += new MouseEventHandler(this.dc_MouseUp);
					d.MouseEnter += new EventHandler(this.dc_MouseEnter);
					d.MouseLeave += new EventHandler(this.dc_MouseLeave);
					d.KeyDown += new KeyEventHandler(this.dc_KeyDown);
					d.BringToFront();
					base.Controls.Add(d);
					Cells.Add(d);
					d.Draw();
				}
			}
		}
		/// <summary>
		/// Popola la barra ad albero
		/// </summary>
		public void PopulateTreeView()
		{
			// Besides rebuilding the folder tree, this resets the preview and the name and
			// description fields.
			pictureBox1.Image = null;
			textBox_Name.Text = "";
			textBox_Description.Text = "";
			treeView1.Nodes.Clear();
			// Directory.GetDirectories throws if the Symbols folder is missing, so callers wrap
			// this in try blocks.
			PopulateTreeView(Path.Combine(Application.StartupPath, "Symbols"), null);
		}
		private void PopulateTreeView(string baseDirectory, TreeNode parentNode)
		{
			// Only subfolders become nodes; the Symbols folder itself has no node, so files stored
			// directly in it match no node in SearchTreeView.
			string[] dirList = Directory.GetDirectories(baseDirectory);
			foreach(string dir in dirList)
			{
				TreeNode node = new TreeNode();
				// Takes the text after the last separator as the node label. For example,
				// "...\Symbols\Valves" gives "Valves"; the full path goes into Tag for SaveData
				// and SearchTreeView.
				int div = (dir.LastIndexOf(Path.DirectorySeparatorChar)+1);
				int len = dir.Length-div;
				node.Text = dir.Substring(div,len);
				node.Tag = dir;

				// Add this directory node to the parent node,
				// or the system node collection, if this is a root
				// directory (i.e. there is no parent node).
				if (parentNode != null) {
					parentNode.Nodes.Add(node);
				}
				else {
					treeView1.Nodes.Add(node);
				}
				// Recurses depth first so each folder's subfolders hang under its node.
				PopulateTreeView(dir, node);
			}
		}
		
		
		/// <summary>
		///  Set action to do
		/// </summary>
		public void SetActions(Actions act)
		{
			// When leaving text or pen mode, the current cells become the new memo, so later
			// restores in the new mode return to the finished drawing rather than an older
			// snapshot.
			if (Action == Actions.text && act != Actions.text  ||
			    Action == Actions.pen  && act != Actions.pen
			    ) {
				SetMemo();
			}
			Action = act;
			CellDown = null;
			TextStr = "";
		}

		/// <summary>
		/// Chiama la finestra di dialogo del font
		/// </summary>
		public void ShowFontDlg()
		{
			if (fontDialog1.ShowDialog() == DialogResult.OK) {
				// The font chosen in the dialog is kept at half its point size. For example, 8.25
				// pt becomes 4.125 pt, which the 200 dpi bitmap then scales into pixels.
				TextFont = new Font(fontDialog1.Font.FontFamily,fontDialog1.Font.Size/2,fontDialog1.Font.Style);
			}
		}

		/// <summary>
		/// Dc Delegate
		/// </summary>
		private void dc_KeyDown(object sender, KeyEventArgs e)
		{
			// Keys are always marked handled so cells do not react to them themselves, even when
			// the input is ignored below.
			e.SuppressKeyPress = true;
			e.Handled = true;
			if (Action != Actions.text) {
				return;
			}
			
			if (CellDown == null) {
				return;
			}
			if (e.Control || e.Alt ) {
				return;
			}
			string K = "";
			// The key code is cast straight to a character. For example, Keys.A gives 'A', which
			// is lowercased to "a" and uppercased again only while Shift is held; Keys.D5 gives
			// "5".
			char c = (char)e.KeyData;
			if (e.KeyData == Keys.Back) {
				if (TextStr.Length > 0) {
					TextStr = TextStr.Substring(0,TextStr.Length-1);
				}
				// Backspace restores the memo first, because DrawText only adds selected cells and
				// could not remove the deleted character.
				RestoreMemo();
				DrawText(new Point(CellDown.Column,CellDown.Row));
				return;
			}
			// Only letters, digits and white space reach the text; punctuation and other keys are
			// dropped.
			if (!Char.IsLetterOrDigit(c) && !Char.IsWhiteSpace(c)) {
				return;
			}
				
			K = c.ToString().ToLower();
			if (e.Shift) {
				K = K.ToUpper();
			}
			if (K.Length > 1) {
				return;
			}
			TextStr += K;
			DrawText(new Point(CellDown.Column,CellDown.Row));
			
		}
		private void dc_MouseLeave(object sender, EventArgs e)
		{
			DrawingCell d =  sender as DrawingCell;
			if (d == null) {
				return;
			}
			// For the shape tools, leaving a cell restores the memo so the rubber-band shape drawn
			// for this position is gone before MouseEnter draws the next one.
			switch (Action) {
					case Actions.line: RestoreMemo(); return;
					case Actions.circle: RestoreMemo(); return;
					case Actions.square: RestoreMemo(); return;
					case Actions.select: break;
					case Actions.pen: break;
					case Actions.text: break;
					default: break;
			}
		}
		/// <summary>
		/// Dc delegates
		/// </summary>
		private void dc_MouseEnter(object sender, EventArgs e)
		{
			DrawingCell d =  sender as DrawingCell;
			if (d == null) {
				return;
			}
			switch (Action) {
					case Actions.line :
					// Shapes are drawn only while an anchor exists, i.e. between a left MouseDown
					// and the next cancel; grid column and row serve directly as bitmap pixel
					// coordinates.
					if (CellDown == null) goto exit_on_line;
						DrawLine(new Point(CellDown.Column,CellDown.Row),new Point(d.Column,d.Row));
						exit_on_line:
						return;
					case Actions.circle :
					if (CellDown == null) goto exit_on_circle;
						DrawCircle(new Point(CellDown.Column,CellDown.Row),new Point(d.Column,d.Row));
						exit_on_circle:
						return;
					case Actions.square :
					if (CellDown == null) goto exit_on_square;
						DrawBox(new Point(CellDown.Column,CellDown.Row),new Point(d.Column,d.Row));
					exit_on_square:
						return;
					case Actions.select: return;
					case Actions.pen: return;
					case Actions.text: return;
					default: break;
			}

		}

		/// <summary>
		/// Dc delegates
		/// </summary>
		private void dc_MouseUp(object sender, MouseEventArgs e)
		{
			DrawingCell d =  sender as DrawingCell;
			if (d == null) {
				return;
			}
			// A right release outside pen mode cancels the current anchor and any text being
			// typed.
			if (e.Button == MouseButtons.Right && Action != Actions.pen) {
				CellDown = null;
				TextStr = "";
				return;
			}
			switch (Action) {
					case Actions.pen :
						// In pen mode, a left click sets the cell and a right click clears it.
						d.SetSelected(e.Button == MouseButtons.Right?false:true);
						d.Draw();
						break;
					case Actions.line: RestoreMemo();break;
					case Actions.circle: RestoreMemo(); break;
					case Actions.square: RestoreMemo(); break;
					case Actions.select: break;
					case Actions.text: break;
					default: break;
			}
			// After every release the preview bitmap and the pin label are brought in line with
			// the cells.
			TransferPanelToBitmap();
			CheckPins();
		}
		/// <summary>
		/// Dc delegate
		/// </summary>
		private void dc_MouseDown(object sender, MouseEventArgs e)
		{
			DrawingCell d =  sender as DrawingCell;
			if (d == null) {
				return;
			}
			// Pins and preview are refreshed before the click changes anything, so they reflect
			// the drawing as it was.
			CheckPins();
			TransferPanelToBitmap();
			if (e.Button == MouseButtons.Right) {
				if (Action == Actions.select) {
					if (CellDown != null) {
						SelectRegion(new Point(CellDown.Column,CellDown.Row),new Point(d.Column,d.Row));
					}
				}
				CellDown = null;
				return ;
			}
			
			// A left press makes this cell the anchor and snapshots all cells, so the following
			// hover previews can be undone with RestoreMemo.
			CellDown = d;
			SetMemo();
			switch (Action) {
					case Actions.select : break;
					case Actions.pen : break;
					case Actions.line :  break;
					case Actions.circle : break;
					case Actions.square : break;
					case Actions.text : TextStr = ""; break;
					default: break;
			}
		}
		void SelectRegion(Point a, Point b)
		{
			
			
		}
		/// <summary>
		/// Crea una copia della grafica.
		/// Serve per poter fare il restore quando si muove il mouse
		/// via da una cella
		/// </summary>
		private void SetMemo()
		{
			// Asks each cell to snapshot its own state; restore and redraw are kept separate in
			// RestoreMemo.
			for (int i=0; i < Cells.Count; i ++) {
				Cells[i].SetMemo();
			}
		}
		/// <summary>
		/// Restore dalla memo cell
		/// </summary>
		private void RestoreMemo()
		{
			// Each cell goes back to its snapshot and is redrawn immediately.
			for (int i=0; i < Cells.Count; i ++) {
				Cells[i].RestoreMemo();
				Cells[i].Draw();
			}
		}
		/// <summary>
		/// plotta tutto, serve su new
		/// </summary>
		private void ClearAll()
		{
			// Deselects and redraws every cell but leaves the bitmap untouched; callers sync the
			// bitmap afterwards.
			for (int i=0; i < Cells.Count; i ++) {
				Cells[i].SetSelected(false);
				Cells[i].Draw();
			}
			
		}
		/// <summary>
		/// Tracce sulla griglia
		/// </summary>
		private void DrawLine(Point a, Point b)
		{
			// The bitmap is cleared, so only the new line is drawn in it. TransferBitmaptoPanel
			// then adds its pixels to the cells without clearing any, and TransferPanelToBitmap
			// rebuilds the preview.
			WorkingGraphics.Clear(Color.White);
			WorkingGraphics.DrawLine(Pens.Black, a, b);
			TransferBitmaptoPanel();
			TransferPanelToBitmap();
		}
		private void DrawBox(Point a, Point b)
		{
			WorkingGraphics.Clear(Color.White);
			// Corners are normalised. For example, a=(10,5) and b=(4,9) give a rectangle at (4,5)
			// sized 6 by 4.
			WorkingGraphics.DrawRectangle(Pens.Black, Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(b.X-a.X), Math.Abs(b.Y-a.Y));
			TransferBitmaptoPanel();
			TransferPanelToBitmap();
		}
		private void DrawCircle(Point a, Point b)
		{
			WorkingGraphics.Clear(Color.White);
			// The anchor is the ellipse's top-left corner and the hovered cell its bottom-right
			// corner.
			WorkingGraphics.DrawEllipse(Pens.Black, a.X, a.Y, b.X-a.X, b.Y-a.Y);
			TransferBitmaptoPanel();
			TransferPanelToBitmap();
		}
		private void DrawText(Point a)
		{
			WorkingGraphics.Clear(Color.White);
			// The text origin is moved 4 left and 5 up from the anchor cell before drawing.
			a.X -= 4;
			a.Y -= 5;
			WorkingGraphics.DrawString(TextStr,TextFont,Brushes.Black,a);
			TransferBitmaptoPanel();
			TransferPanelToBitmap();
		}

		/// <summary>
		/// ritorna il punto su un bitmap
		/// </summary>
		private unsafe PixelData* PixelAt(int x, int y)
		{
			// Address = base + y*stride + x*3. With a stride of 152, pixel (2,1) is at byte 158.
			return (PixelData*)(pBase + y * width + x * sizeof(PixelData));
		}
		/// <summary>
		/// Blocca bit a bit un bitmap
		/// </summary>
		private unsafe void LockBitmap()
		{
		    GraphicsUnit unit = GraphicsUnit.Pixel;
		    RectangleF boundsF = StoreBtm.GetBounds(ref unit);
		    Rectangle bounds = new Rectangle((int)boundsF.X, (int)boundsF.Y,
		                         (int)boundsF.Width, (int)boundsF.Height);

		    // Stride is computed by hand: bytes per row rounded up to a multiple of 4. For
		    // example, 50 pixels * 3 = 150 bytes become 152.
		    width = (int)boundsF.Width * sizeof(PixelData);

		    if (width % 4 != 0) {
				width = 4 * (width/4 + 1);
		    }
		    // The bits are locked in the bitmap's own pixel format; PixelAt's 3-byte step matches
		    // only a 24 bpp bitmap.
		    bitmapData = StoreBtm.LockBits(bounds, ImageLockMode.ReadWrite,StoreBtm.PixelFormat);
		    pBase = (byte *)bitmapData.Scan0.ToPointer();
		}
		/// <summary>
		/// Unlock bits
		/// </summary>
		public unsafe void UnlockBitmap()
		{
			StoreBtm.UnlockBits(bitmapData);
		    bitmapData = null;
		    pBase = null;
		}
		/// <summary>
		/// Size del bitmao
		/// </summary>
		public Point PixelSize {
			get  {
				GraphicsUnit unit = GraphicsUnit.Pixel;
				RectangleF boundsF = StoreBtm.GetBounds(ref unit);
				return new Point((int)boundsF.Width, (int)boundsF.Height);
			}
		}
		/// <summary>
		/// Transfer from bitmap to panel
		/// Usata per la copia del file
		/// </summary>
		public unsafe void TransferBitmaptoPanel()
		{
			int e=0;
			// The loops index one cell per pixel, so the bitmap must be 50 by 50 to line up with
			// the 2500 cells.
			Point size = PixelSize;
			LockBitmap();
			for (int i=0; i < size.X; i ++) {
				for (int j=0; j < size.Y; j ++) {
					PixelData* p = PixelAt(i,j);
					Color c = Color.FromArgb(p->red,p->green,p->blue);
					// Any pixel that is not pure white selects its cell, including grey edge
					// pixels from text. Cells over white pixels keep whatever state they already
					// had.
					if (c != Color.FromArgb(255,255,255)) {
						Cells[e].SetSelected(true);
						Cells[e].Draw();
					}
					e++;
					p ++;
				}
			}
			UnlockBitmap();
		}
		/// <summary>
		/// Trasfer dal pannello al bitmap
		/// </summary>
		public unsafe void TransferPanelToBitmap()
		{
			// Clearing through WorkingGraphics must happen before LockBits; afterwards the loop
			// writes black pixels straight into the locked memory.
			WorkingGraphics.Clear(Color.White);
			int e=0;
			Point size = PixelSize;
			LockBitmap();
			// Walks in the same column-major order as Cells, so e matches the cell at column i,
			// row j.
			for (int i=0; i < size.X; i ++) {
				for (int j=0; j < size.Y; j ++) {
					if (Cells[e].IsSelected()) {
						PixelData* p = PixelAt(i,j);
						p->red = 0;
						p->green = 0;
						p->blue = 0;
					}
					e++;
				}
			}
			UnlockBitmap();
			pictureBox1.Image = StoreBtm;
		}
		/// <summary>
		/// Controlla il pin virtuale
		/// </summary>
		public bool CheckPins()
		{
			// per convalidarlo devi avere da 1 a 10 pin
			// nessun punto sugli angoli
			// non devono esserci pin adiacenti sul bordo
			int		pins = 0;
			// Walks the 196 cells of the outer ring, starting from (0,0) since x starts at -1. It
			// goes right to (49,0), down to (49,49), left to (0,49), then up, stopping after
			// (0,1).
			int		OffX = 1;
			int		OffY = 0;
			int		x=-1;
			int		y=0;
			bool	changedirection=false;
			bool 	loop=true;
			bool	lasp = false;
			#region Check corners
			// Each pass moves one cell; changedirection is true only on the four corners, which is
			// how corner pins are detected.
			while (loop) {
				changedirection=false;
				x += OffX;
				y += OffY;
				if (x == 0 && y == 1) {
					loop = false;
				}
				// At each corner the step direction turns clockwise for the next pass.
				if (x == 49 && y == 0) {
					OffX = 0;
					OffY = 1;
					changedirection = true;
				}
				if (x == 49 && y == 49) {
					OffX = -1;
					OffY =  0;
					changedirection = true;
				}
				if (x == 0 && y == 49) {
					OffX =  0;
					OffY = -1;
					changedirection = true;
				}
				if (x == 0 && y == 0) {
					OffX =  1;
					OffY = 0;
					changedirection = true;
				}
				// A selected corner fails at once. A selected cell directly after another selected
				// one on the walk also fails, and each remaining selected cell counts as a pin.
				if (GetAt(x,y).IsSelected()) {
					if (changedirection) {
						label_Pins.Text = "Non validi nel bordo";
						return false;
					}
					if (lasp) {
						label_Pins.Text = "Consecutivi non validi";
						return false;
					}
					lasp = true;
					pins ++;
				} else {
					lasp =  false;
				}
			}
			#endregion
			label_Pins.Text = pins.ToString() + " Ok";
			
			// A valid symbol needs 1 to 10 pins; the label shows the count when it passes,
			// otherwise the reason.
			if (pins == 0 || pins > 10) {
				if (pins == 0) {
					label_Pins.Text = "nessuno";
				}
				if (pins  > 10) {
					label_Pins.Text = "più di 10";
				}
				return false;
			}

			return true;
		}
		private DrawingCell GetAt(int x, int y)
		{
			if (x < 0 || x > 49 ||  y < 0 || x > 49) {
				return null;
			}
			// Reads the cell at index y*50+x. For example, (3,2) gives index 103.
			return Cells[y*50+x];
		}
		
		/// <summary>
		/// Serializza nome, descrizione e bitmap
		/// </summary>
		void SerializeThis(Stream myStream, ref IFormatter formatter)
		{
			// The bitmap is rebuilt from the cells first, so the file stores the drawing as shown.
			// The write order of name, description and bitmap must match DeSerializeThis.
			TransferPanelToBitmap();
			formatter.Serialize(myStream, textBox_Name.Text);
			formatter.Serialize(myStream, textBox_Description.Text);
			formatter.Serialize(myStream, StoreBtm);
		}
		/// <summary>
		/// Deserializza nome, descrizione e bitmap
		/// </summary>
		void DeSerializeThis(Stream myStream, ref IFormatter formatter)
		{
			// Reads back in the same order SerializeThis wrote: name, description, bitmap.
			textBox_Name.Text = (string)formatter.Deserialize(myStream);
			textBox_Description.Text = (string)formatter.Deserialize(myStream);
			Bitmap t = (Bitmap)formatter.Deserialize(myStream);
			if (t != null)
			{
				// The loaded bitmap replaces StoreBtm, and InitializeGraphics binds a new Graphics
				// to it.
				StoreBtm.Dispose();
				StoreBtm = t;
				InitializeGraphics();
				ClearAll();
				// Cells are cleared, then set from the loaded pixels. The result becomes the memo
				// baseline, and the preview and pin label are refreshed.
				TransferBitmaptoPanel();
				SetMemo();
				TransferPanelToBitmap();
				CheckPins();
				CellDown = null;
			}
		}
		/// <summary>
		/// Ammette solo i tipi contenuti in un file simbolo
		/// </summary>
		private sealed class SymbolBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Types are matched by full name only; the assembly name is ignored. Anything
				// other than string or Bitmap throws, which the loaders' catch blocks turn into an
				// error message.
				if (typeName == typeof(string).FullName) {
					return typeof(string);
				}
				if (typeName == typeof(Bitmap).FullName) {
					return typeof(Bitmap);
				}
				throw new SerializationException("Tipo non ammesso: " + typeName);
			}
		}
		/// <summary>
		/// Memorizza il filename nella variabile di istanza
		/// </summary>
		public void LoadFile(string FileName)
		{
			// Only queues the name; the file is read in DrawingPanel_Load, so this has to be
			// called before the control loads.
			FileToLoad = FileName;
		}		
		/// <summary>
		/// Carica un file passato come parametro
		/// </summary>
		void LoadSymbol(string FileName)
		{
			// esegui un popolate treeview per azzerare 
			PopulateTreeView();
			//
			// Try load
			//
			if (File.Exists(FileName) == true) {
				try  {
					string dirchk = Path.Combine(Application.StartupPath, "Symbols") + Path.DirectorySeparatorChar;
					// The file must lie under the Symbols folder. A path shorter than that prefix
					// makes Substring throw, which ends in the deserializing error message.
					if (FileName.Substring(0,dirchk.Length) != dirchk) {
						MessageBox.Show("La directory deve contenere il percorso: " + dirchk ,"File non valido" ,MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					Stream openFileStream = File.OpenRead(FileName);
					IFormatter formatter = new BinaryFormatter();
					// The binder limits which types the formatter will create while reading the
					// file.
					formatter.Binder = new SymbolBinder();
					DeSerializeThis(openFileStream, ref formatter);
					openFileStream.Close();
					//
					// selezioniamo il nodo nella treview e lo apriamo
					//
					string node = FileName.Substring(0,FileName.LastIndexOf(Path.DirectorySeparatorChar));
					SearchTreeView(node);
				} catch {
					MessageBox.Show("Error deserializing", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}			
		
		/// <summary>
		/// Carica un file scelto dall'utente
		/// </summary>
		public void LoadData()
		{
			//
			// Visualizza la finestra di dialogo per l'apertura di un file
			// 
			openFileDialog1.Filter = "components|*.esm" ;
			openFileDialog1.ReadOnlyChecked = true;
			openFileDialog1.ShowReadOnly = true;
			openFileDialog1.Title = "Seleziona componenti";
			openFileDialog1.InitialDirectory =  Application.StartupPath + "\\Symbols\\";
			openFileDialog1.FileName = string.Empty;
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				//
				// Il file esiste?
				//
				if (File.Exists(openFileDialog1.FileName) == true) {
					try  {
						string dirchk = Path.Combine(Application.StartupPath, "Symbols") + Path.DirectorySeparatorChar;
						if (openFileDialog1.FileName.Substring(0,dirchk.Length) != dirchk) {
							MessageBox.Show("La directory deve contenere il percorso: " + dirchk ,"File non valido" ,MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						Stream openFileStream = File.OpenRead(openFileDialog1.FileName);
						//
						// Chiama deserializer
						// 
						IFormatter formatter = new BinaryFormatter();
						formatter.Binder = new SymbolBinder();
						DeSerializeThis(openFileStream, ref formatter);
						openFileStream.Close();
						//
						// selezioniamo il nodo nella treview e lo apriamo
						//
						string node = openFileDialog1.FileName.Substring(0,openFileDialog1.FileName.LastIndexOf(Path.DirectorySeparatorChar));
						SearchTreeView(node);
					} catch {
						MessageBox.Show("Error deserializing", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else {
					MessageBox.Show("File " +  openFileDialog1.FileName + " not exists", "Internal error",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Salva il file su disco
		/// </summary>
		public void SaveData()
		{
			
			// Saving is refused unless the pins pass; CheckPins also updates the pin label.
			if (CheckPins()) {
				try {
					if (Directory.Exists(Application.StartupPath + "\\Symbols") == false) {
						Directory.CreateDirectory(Application.StartupPath + "\\Symbols");
					}
				} catch (IOException ex) {
					MessageBox.Show("Errore di accesso alla directory di lavoro \n Data:"  + ex.Message,"IO Error" , MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				string WDir = Application.StartupPath + "\\Symbols";
				// The selected tree node picks the target folder; with no selection the file goes
				// to the Symbols root.
				TreeNode node = treeView1.SelectedNode;
				if (node != null) {
					WDir = (string)node.Tag;
				}
				// Spaces are removed from the name. For example, "Pump A" is saved as "PumpA.esm".
				string FileName = WDir + "\\" + textBox_Name.Text.Replace(" ","") + ".esm";
				if (ValidateCtrl()) {
					// An existing file is overwritten unless the user answers No.
					if (File.Exists(FileName) == false || MessageBox.Show("Il file esiste già. Sovrascriverlo ?","Conferma sovrascrittura" ,MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.No) {
						try {
							// The old file is deleted first because File.OpenWrite does not
							// truncate, and a shorter new symbol would leave old bytes at the end.
							if (File.Exists(FileName)) {
								File.Delete(FileName);
							}
							Stream saveFileStream = File.OpenWrite(FileName);
							IFormatter formatter = new BinaryFormatter();
							SerializeThis(saveFileStream, ref formatter);
							saveFileStream.Close();
						} catch {
							MessageBox.Show("Errore in scritura", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
				}
			} else {
				MessageBox.Show("Pins non validi. Correggre", "Errore pins", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Esegue il clear dello schema
		/// </summary>
		public void New()
		{
			// Deselects all cells, writes an all-white bitmap, reads it back, and makes the empty
			// grid the memo baseline.
			ClearAll();
			TransferPanelToBitmap();
			TransferBitmaptoPanel();
			SetMemo();
			textBox_Name.Text = "";
			textBox_Description.Text = "";
		}
		/// <summary>
		/// controlla i campi per assicurarsi che siano scritti correttamente
		/// </summary>
		/// <returns></returns>
		public bool ValidateCtrl()
		{
			// Names need at least two characters and none of the characters that are not allowed
			// in file names; the dot is rejected too, because the name becomes the file name
			// before ".esm".
			if (textBox_Name.Text.Length< 2) {
				MessageBox.Show("Nome non valido", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (textBox_Name.Text.Contains(">")  ||
			    textBox_Name.Text.Contains("<")  ||
			    textBox_Name.Text.Contains(":")  ||
			    textBox_Name.Text.Contains(".")  ||
			    textBox_Name.Text.Contains("\\") ||
			    textBox_Name.Text.Contains("/")  ||
			    textBox_Name.Text.Contains("*")  ||
			    textBox_Name.Text.Contains("?")  ||
			    textBox_Name.Text.Contains("\"") ||
			    textBox_Name.Text.Contains("|") ) {
				MessageBox.Show("Nome non valido", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Cerca una stringa nella treeview
		/// </summary>
		/// <param name="dirname">nome completo della directory</param>
		private void SearchTreeView(string dirname)
		{
			FindedNode = null;
			// Searches each root subtree in turn and stops at the first match.
			foreach (TreeNode tn in treeView1.Nodes) {
				SearchTreeView(dirname,tn);
				if (FindedNode != null) {
					break;
				}
			}
			if (FindedNode != null) {
				treeView1.SelectedNode = FindedNode;
				treeView1.ExpandAll();
				treeView1.TopNode = FindedNode;
			}
			
		}
		/// <summary>
		/// Serve a ciclare tutti i nodi 
		/// </summary>
		private void SearchTreeView(string dirname, TreeNode ParentNode)
		{
			// Matches on the full folder path kept in Tag, not on the label text.
			if ((string)ParentNode.Tag == dirname) {
				FindedNode = ParentNode;
				return;
			}
			foreach (TreeNode tn in ParentNode.Nodes) {
				SearchTreeView(dirname,tn);
			}
		}

		#region Help e Guida in linea
		private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
		  // Every help request from this control opens the same help topic.
		  GuideCommand.ShowTopic( new Topic(Topic.SearchTypeEnum.KnownCategory,"PLANEDITOR"));
		}
		#endregion	

		#region End Class
	} /* fine classe */
		#endregion
	
} /* fine namespace */
