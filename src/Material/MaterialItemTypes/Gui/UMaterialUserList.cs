/*
 * A Windows Forms control for browsing compressed material library files. The upper list shows
 * every *.sml file found under the library folder, with its header values. Double-clicking a file
 * decompresses it and fills the lower list with its items. Each item row's Tag holds a
 * MaterialUserList whose ComponentId joins the file path and the item code with '?'.
 * SetSelectedItem parses such an ID to reopen and highlight the file and item, and double-clicking
 * an item raises ItemDoubleClickEvent with that row's object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Norrarel.Custom;

namespace Norrarel.Material.MaterialItemTypes.Gui
{
	/// <summary>
	/// Summary description for UMaterialUserList.
	/// </summary>
	public class UMaterialUserList : System.Windows.Forms.UserControl,ICommonGuiMaterialItem
	{
	
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListView listView_Files;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ListView listView_Items;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listView_Files = new System.Windows.Forms.ListView();
			this.columnHeader1 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader2 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader3 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader4 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.listView_Items = new System.Windows.Forms.ListView();
			this.columnHeader5 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader6 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader7 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader8 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.columnHeader9 = ( (System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader() ) );
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add( this.listView_Files );
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add( this.listView_Items );
			this.splitContainer1.Size = new System.Drawing.Size( 272, 325 );
			this.splitContainer1.SplitterDistance = 144;
			this.splitContainer1.TabIndex = 0;
			// 
			// listView_Files
			// 
			this.listView_Files.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView_Files.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader1,
									this.columnHeader2,
									this.columnHeader3,
									this.columnHeader4} );
			this.listView_Files.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_Files.FullRowSelect = true;
			this.listView_Files.GridLines = true;
			this.listView_Files.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Files.Location = new System.Drawing.Point( 0, 0 );
			this.listView_Files.MultiSelect = false;
			this.listView_Files.Name = "listView_Files";
			this.listView_Files.ShowGroups = false;
			this.listView_Files.Size = new System.Drawing.Size( 272, 144 );
			this.listView_Files.TabIndex = 2;
			this.listView_Files.UseCompatibleStateImageBehavior = false;
			this.listView_Files.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nome file";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Descrizione";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Data ultima modifica";
			this.columnHeader3.Width = 85;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Voci";
			this.columnHeader4.Width = 50;
			// 
			// listView_Items
			// 
			this.listView_Items.AllowColumnReorder = true;
			this.listView_Items.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listView_Items.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader5,
									this.columnHeader6,
									this.columnHeader7,
									this.columnHeader9,
									this.columnHeader8} );
			this.listView_Items.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_Items.FullRowSelect = true;
			this.listView_Items.GridLines = true;
			this.listView_Items.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Items.Location = new System.Drawing.Point( 0, 0 );
			this.listView_Items.MultiSelect = false;
			this.listView_Items.Name = "listView_Items";
			this.listView_Items.ShowGroups = false;
			this.listView_Items.Size = new System.Drawing.Size( 272, 177 );
			this.listView_Items.TabIndex = 3;
			this.listView_Items.UseCompatibleStateImageBehavior = false;
			this.listView_Items.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Codice Articolo";
			this.columnHeader5.Width = 100;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Nome Articolo";
			this.columnHeader6.Width = 120;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Marca / Modello";
			this.columnHeader7.Width = 100;
			// 
			// columnHeader8
			// 
			this.columnHeader8.DisplayIndex = 3;
			this.columnHeader8.Text = "Prezzo Unitario";
			this.columnHeader8.Width = 70;
			// 
			// columnHeader9
			// 
			this.columnHeader9.DisplayIndex = 4;
			this.columnHeader9.Text = "Descrizione Articolo";
			this.columnHeader9.Width = 120;
			// 
			// UMaterialUserList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.splitContainer1 );
			this.Name = "UMaterialUserList";
			this.Size = new System.Drawing.Size( 272, 325 );
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			this.splitContainer1.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
		/// <summary>
		/// Library root, under the application startup directory; PopulateListViewFiles searches it
		/// and every subfolder.
		/// </summary>
		private readonly String CompletePath = Application.StartupPath + "\\"+Norrarel.Commons.MaterialLibRelativePath;
		
		public delegate void ItemDoubleClickDelegate(MaterialUserList info);
		public event ItemDoubleClickDelegate ItemDoubleClickEvent;
		/// <summary>
		/// The "path?code" ID last passed to SetSelectedItem or SetSelectedItemPartial. It stays
		/// empty until one of them is called, and it is reapplied after a file is opened by
		/// double-click.
		/// </summary>
		private string _SelectedID = String.Empty;

		public UMaterialUserList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The folder is created before the scan so that Directory.GetFiles finds an existing
			// path on a first run.
			CheckDir();
			PopulateListViewFiles();
			listView_Files.Scrollable = true;
			listView_Items.Scrollable = true;
			this.listView_Files.DoubleClick += new EventHandler (listView_Files_DoubleClick);
			this.listView_Items.DoubleClick += new EventHandler(listView_Items_DoubleClick);
		}
		
		#region ICommonMaterialItem Members
		/// <summary>
		/// Starts as a new MaterialUserList, so the getter returns an object even if the setter is
		/// never called.
		/// </summary>
		private ICommonMaterialItem _MaterialItem = new MaterialUserList();
		public ICommonMaterialItem MaterialItem {
			get {
				return _MaterialItem;
			}
			set {
				_MaterialItem = value;
			}
		}
		#endregion
		#region ICommonGuiMaterialItem Members
		
		private OriginType _OriginType;
		public OriginType OriginType {
			get {
				return _OriginType;
			}
			set {
				_OriginType = value;
			}
		}
		
		#endregion
		
		#region Private Functions
		/// <summary>
		/// Lets the formatter build only string, int and float, the three types the library format
		/// stores. Any other type name throws SerializationException, which the callers' catch
		/// blocks turn into a skipped file or an error message.
		/// </summary>
		private sealed class LibraryFileBinder : System.Runtime.Serialization.SerializationBinder {
			public override Type BindToType(string assemblyName, string typeName) {
				if (typeName == "System.String") return typeof(string);
				if (typeName == "System.Int32") return typeof(int);
				if (typeName == "System.Single") return typeof(float);
				throw new System.Runtime.Serialization.SerializationException("Tipo non ammesso nel file di libreria: " + typeName);
			}
		}
		/// <summary>
		/// Returns true when the folder exists or was just created, and false if the check or the
		/// creation threw. The constructor ignores the result.
		/// </summary>
		private bool	CheckDir()					{
			try
			{
				if (!System.IO.Directory.Exists(CompletePath))
				{
					System.IO.Directory.CreateDirectory(CompletePath);
					return true;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Reads only the three header values of each file and adds one row per file. The row's
		/// Name holds the full path, which Open, SetSelectedItem and SetSelectedItemPartial use as
		/// the file key.
		/// </summary>
		private void	PopulateListViewFiles()	{
			this.listView_Files.Items.Clear();
			try {
				System.IO.Stream s;
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter;
				string[] Files = System.IO.Directory.GetFiles(CompletePath,"*.sml",System.IO.SearchOption.AllDirectories);
				foreach(string filename in Files) {
					// A file that cannot be opened or whose header fails to decode is skipped
					// without a message, so one bad file does not stop the scan.
					try {
						s = System.IO.File.OpenRead(filename);
						System.IO.Compression.DeflateStream ds = new System.IO.Compression.DeflateStream(s,System.IO.Compression.CompressionMode.Decompress);
						formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						formatter.Binder = new LibraryFileBinder();
						// Reads data from the file
						string Data = (string)formatter.Deserialize(ds);
						string Descr = (string)formatter.Deserialize(ds);
						int QtaArticoli = (int)formatter.Deserialize(ds);
					
						ds.Close();
						ds.Dispose();
						s.Close();
						s.Dispose();

						System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();
						// Row text is the file name without its extension.
						li.Text = global::Norrarel.Custom.CUtilitties.getfilenamenoext(filename);
						li.Name = filename;
						System.Windows.Forms.ListViewItem.ListViewSubItem lis = new System.Windows.Forms.ListViewItem.ListViewSubItem();
						lis.Text = Descr;
						li.SubItems.Add(lis);
						System.Windows.Forms.ListViewItem.ListViewSubItem lisV = new System.Windows.Forms.ListViewItem.ListViewSubItem();
						lisV.Text = Data;
						li.SubItems.Add(lisV);
						System.Windows.Forms.ListViewItem.ListViewSubItem lat = new System.Windows.Forms.ListViewItem.ListViewSubItem();
						lat.Text = QtaArticoli.ToString();
						li.SubItems.Add(lat);
						this.listView_Files.Items.Add(li);
					}
					catch (Exception){
						
					}
				}
			}
			catch {
				// Reached only when listing the folder itself fails, since per-file errors are
				// caught inside the loop.
				MessageBox.Show("Attenzione: Erroredi I/O durante la lettura dei files contenuti nella cartella di libreria. Accertarsi di possedere i permessi necessari o contattare l'amministratore di sitstema","Error I/O",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Opening a file rebuilds the item list and loses any highlighting. The remembered ID is
		/// then recoloured red without changing the selection.
		/// </summary>
		private void	listView_Files_DoubleClick(object sender, EventArgs e)	{
			if (this.listView_Files.SelectedItems.Count > 0) {
				this.Open(this.listView_Files.SelectedItems[0].Name);
				if (this._SelectedID != String.Empty) this.SetSelectedItemPartial(this._SelectedID);
			}

		}
		private void	listView_Items_DoubleClick(object sender, EventArgs e)	{
			if (this.listView_Items.SelectedItems.Count <= 0) return;
			System.Windows.Forms.ListViewItem li = this.listView_Items.SelectedItems[0];

			// Subscribers receive null if the selected row's Tag is not a MaterialUserList.
			if (ItemDoubleClickEvent != null)
				ItemDoubleClickEvent(li.Tag as MaterialUserList);
		}
		/// <summary>
		/// The item list is cleared first, so a missing or unreadable file leaves it empty. The
		/// path is stored in listView_Items.Name before the existence check, so
		/// SetSelectedItemPartial treats this file as loaded even when nothing was read.
		/// </summary>
		private void	Open(string filename)						{
			this.listView_Items.Items.Clear();
			this.listView_Items.Name = filename;
			if (System.IO.File.Exists(filename)) {
				try {
					System.IO.Stream s = System.IO.File.OpenRead(filename);
					System.IO.Compression.DeflateStream ds = new System.IO.Compression.DeflateStream(s,System.IO.Compression.CompressionMode.Decompress);
					System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					formatter.Binder = new LibraryFileBinder();
					// Reads data from the file
					DeSerialize(ds, ref formatter,filename);
				
					ds.Close();
					ds.Dispose();
					s.Close();
					s.Dispose();

				}
				catch (Exception exc){
					MessageBox.Show("Errore durante il caricamento del file" + exc.Message,"Errore serializzazione",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
			}
		}
		/// <summary>
		/// After the header, reads exactly QtaArticoli records of five values each: code, name,
		/// brand/model, float price, description. For example, a count of 2 reads 3 + 10 = 13
		/// objects. A count of zero or less adds no rows. A stream that ends early throws into
		/// Open's catch block, and rows already added stay in the list.
		/// </summary>
		private void	DeSerialize(System.IO.Stream ds, ref System.Runtime.Serialization.IFormatter formatter,string filename)		{
			// Reads data from the file
			string Data = (string)formatter.Deserialize(ds);
			string Descr = (string)formatter.Deserialize(ds);
			int QtaArticoli = (int)formatter.Deserialize(ds);
			
			for (int i=0;i<QtaArticoli;i++) {
				string CodiceArticolo = (string)formatter.Deserialize(ds);
				string NomeArticolo = (string)formatter.Deserialize(ds);
				string MarcaModello = (string)formatter.Deserialize(ds);
				float PriceUnitary = (float)formatter.Deserialize(ds);
				string DescrizioneArticolo = (string)formatter.Deserialize(ds);
				  
				System.Windows.Forms.ListViewItem liv = new System.Windows.Forms.ListViewItem();
				liv.Text = CodiceArticolo;
				System.Windows.Forms.ListViewItem.ListViewSubItem lis1 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				lis1.Text = NomeArticolo;
				liv.SubItems.Add(lis1);
				System.Windows.Forms.ListViewItem.ListViewSubItem lis2 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				lis2.Text = MarcaModello;
				liv.SubItems.Add(lis2);
				System.Windows.Forms.ListViewItem.ListViewSubItem lis3 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				lis3.Text = DescrizioneArticolo;
				liv.SubItems.Add(lis3);
				System.Windows.Forms.ListViewItem.ListViewSubItem lis4 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				// The price is formatted with the current culture.
				lis4.Text = PriceUnitary.ToString();
				liv.SubItems.Add(lis4);
				MaterialUserList iu = new MaterialUserList();
				iu.NomeArticolo = NomeArticolo;
				iu.CodiceArticolo = CodiceArticolo;
				iu.MarcaModello = MarcaModello;
				iu.DescrizioneArticolo = DescrizioneArticolo;
				iu.PriceUnitary = PriceUnitary;
				// Produces IDs like "lib\\a.sml?X1". Callers split on '?', so only the code text
				// up to any further '?' is compared.
				iu.ComponentId = filename + "?" + CodiceArticolo;
				liv.Tag = iu;
				this.listView_Items.Items.Add(liv);
			}
		}
		#endregion
		#region IMaterialUserList Members
		/// <summary>
		/// Returns the Tag of the first selected item row, or null when nothing is selected.
		/// </summary>
		public MaterialUserList GetSelectedItem() {
			if(this.listView_Items.SelectedItems.Count > 0)
			{
				System.Windows.Forms.ListViewItem li = this.listView_Items.SelectedItems[0];
			    return li.Tag as MaterialUserList;
			}
			return null;
		}
		
		/// <summary>
		/// Remembers the ID even if it is malformed. Finds the file row whose Name equals the path,
		/// marks it red, selects it and scrolls to it, then opens the file. Every item whose code
		/// matches is then marked red and selected, so duplicate codes are all highlighted. The
		/// loop stops after the first matching file row; if no row matches, nothing is opened.
		/// </summary>
		public void				SetSelectedItem(string ID) {
			this._SelectedID = ID;
			string [] values = ID.Split(new char[]{'?'});
			// An ID without '?' is remembered but not applied.
			if (values.Length < 2) return;
			string filename = values[0];
			string CodiceArticolo = values[1];
			foreach (System.Windows.Forms.ListViewItem li in this.listView_Files.Items) {
				if (li.Name == filename) {
					li.ForeColor = System.Drawing.Color.Red;
					li.Selected = true;
					this.listView_Files.TopItem = li;
					this.Open(filename);
					foreach (System.Windows.Forms.ListViewItem live in this.listView_Items.Items) {
						if (live.Tag != null) {
							MaterialUserList mul = live.Tag as MaterialUserList;
							if (mul != null) {
								if (mul.CodiceArticolo == CodiceArticolo) {
									live.ForeColor = System.Drawing.Color.Red;
									live.Selected = true;
									this.listView_Items.EnsureVisible(live.Index);
									this.listView_Items.TopItem = live;
								}
							}
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Only recolours matching items red, with no selecting, opening or scrolling, and only
		/// when the named file is the one currently loaded into the item list.
		/// </summary>
		public void				SetSelectedItemPartial(string ID) {
			this._SelectedID = ID;
			string [] values = ID.Split(new char[]{'?'});
			if (values.Length < 2) return;
			string filename = values[0];
			string CodiceArticolo = values[1];
			if (this.listView_Items.Name == filename) {
				foreach (System.Windows.Forms.ListViewItem live in this.listView_Items.Items) {
					if (live.Tag != null) {
						MaterialUserList mul = live.Tag as MaterialUserList;
						if (mul != null) {
							if (mul.CodiceArticolo == CodiceArticolo) {
								live.ForeColor = System.Drawing.Color.Red;
							}
						}
					}
				}
			}
		}
		#endregion
		#region Gestione Colori e attivazione
		/// <summary>
		/// Both lists stop accepting input, which also stops their double-click handlers; Enable
		/// turns them back on.
		/// </summary>
		public void Disable()
		{
			this.listView_Files.Enabled = false;
			this.listView_Items.Enabled = false;
		}
		public void Enable()
		{
			this.listView_Files.Enabled = true;
			this.listView_Items.Enabled = true;
		}
		#endregion
	}
}
