/*
 * Builds a toolbar of user symbols from the Symbols folder under the application start path. When
 * a button is clicked, it hands the chosen symbol to Commons. The constructor stores the panel and
 * row, then PopulateItems creates or clears the single ToolStrip, fills it by walking the folder
 * tree, and joins it to the panel at that row. Each .esm file holds a name, a description and a
 * bitmap, read in that order through a BinaryFormatter whose binder admits only Bitmap and string.
 * Buttons keep an unscaled bitmap copy in Tag, which ToolBarClick copies into Commons.CustomImage
 * before raising CustomSymbolReady.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Norrarel {
    /// <summary>
    /// Create custom toolbar for symbol
    /// </summary>
    public class ToolbarComponentMng {
        /// <summary>
        /// Stored in each symbol button's Tag; bt holds the bitmap as read, before the 25 by 25
        /// resize.
        /// </summary>
        public struct CustomInfo {
            public Bitmap bt;
            public string Name;
            public string Description;
        }

        private ToolStripPanel MainToolstrip;
        private string ComponentsDir = Path.Combine(Application.StartupPath, "Symbols");
        public delegate void CustomSymbolReadyDelegate();
        /// <summary>
        /// Invoked with no arguments after a click has loaded a symbol into Commons. If it is left
        /// null, clicks still update Commons.
        /// </summary>
        public CustomSymbolReadyDelegate CustomSymbolReady;

        private ToolStrip ts;
        private int _row;

        /// <summary>
        /// Limits symbol files to the types they are written with
        /// </summary>
        private sealed class SymbolBinder : SerializationBinder {
            /// <summary>
            /// Matching uses the full type name only and ignores assemblyName. Any other type, for
            /// example Int32, throws SerializationException, which stops reading that folder's
            /// remaining files.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                if(typeName == typeof(Bitmap).FullName) return typeof(Bitmap);
                if(typeName == typeof(string).FullName) return typeof(string);
                throw new SerializationException("Type not allowed in symbol file: " + typeName);
            }
        }

        /// <summary>
        /// Construct a CustomSymbolManager object from ToolstripPanel container
        /// </summary>
        /// <param name="ts"></param>
        public ToolbarComponentMng(ToolStripPanel ts, int row) {
            // The panel must be non-null on first construction, because PopulateItems joins the
            // toolbar into MainToolstrip at the end.
            _row = row;
            SetToolbar(ts);
            PopulateItems();
        }

        /// <summary>
        /// Seta il toolbar contenitore
        /// </summary>
        /// <param name="ts"></param>
        public void SetToolbar(ToolStripPanel ts) {
            // A null panel is ignored and the previously set one is kept.
            if(ts != null)
                MainToolstrip = ts;
        }

        /// <summary>
        /// Rendere visibile il toolStrip
        /// </summary>
        /// <param name="visible"></param>
        public void SetVisibility(bool visible) {
            // Relies on ts, which the constructor has already created through PopulateItems.
            this.ts.Visible = visible;
        }
        
        /// <summary>
        /// Popola il toolbar con gli elementi
        /// </summary>
        public void PopulateItems() {
            // Later calls reuse the same ToolStrip and rebuild its items from disk, so added or
            // removed symbol files appear after a refresh.
            if(ts == null)
                ts = new ToolStrip();
            else
                ts.Items.Clear();

            ts.ImageScalingSize = new Size(25, 25);
            ts.AutoSize = true;
            ts.ShowItemToolTips = true;
            ts.AllowItemReorder = true;
            ts.AllowMerge = true;
            
            ts.Name = "customsymbols";

            // If the folder is missing, the toolbar stays empty but is still joined to the panel.
            if(Directory.Exists(ComponentsDir))
                PopulateItemsRec(ComponentsDir, null);

            MainToolstrip.Join(ts, _row);
        }

        /// <summary>
        /// Populate itens correspondig to ComponentsDir
        /// </summary>
        /// <param name="ParentDirectory"></param>
        void PopulateItemsRec(string ParentDirectory, ToolStripSplitButton parentButton) {
            // Loose files may set parentButton to a new "Base" button; the folders go beside it.
            ToolStripSplitButton parentGroup = parentButton;
            try {
                // Only files directly in this folder are read here; subfolders get their own
                // buttons below.
                string[] Files = Directory.GetFiles(ParentDirectory, @"*.esm", SearchOption.TopDirectoryOnly);
                if(Files.Length > 0) {
                    // A Base button is created only for the top folder, and only when that folder
                    // holds at least one symbol file.
                    if(parentButton == null) {
                        parentButton = new ToolStripSplitButton();
                        parentButton.AutoToolTip = true;
                        parentButton.AutoSize = true;
                        parentButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        parentButton.TextAlign = ContentAlignment.BottomCenter;
                        parentButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        parentButton.Alignment = ToolStripItemAlignment.Left;
                        parentButton.ToolTipText = "Base";
                        parentButton.Text = "Base";
                        parentButton.Name = "Base";
                        ts.Items.Add(parentButton);
                    }

                    // Each file yields at most one symbol button.
                    foreach(string file in Files) {
                        Stream myStream = File.OpenRead(file);
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new SymbolBinder();
                        DeSerializeThis(myStream, ref formatter, ref parentButton);
                        myStream.Close();
                    }

                    // Widens the split button to its widest dropdown item plus 50, so items 80 and
                    // 120 wide give 170. The cast to ToolStripButton holds because files are added
                    // before any subfolder button joins this dropdown.
                    int max = 0;
                    foreach(ToolStripButton b in parentButton.DropDown.Items) {
                        if(b.Width > max) max = b.Width;
                    }
                    parentButton.Width = max + 50;
                }
            } catch { }

            // Runs even if the file step failed, so a bad symbol file skips the rest of its
            // folder's files but not its subfolders.
            try {
                string[] Directories = Directory.GetDirectories(ParentDirectory);

                foreach(string tmpDir in Directories) {
                    // Takes the text after the last separator, so "Symbols\Motori" gives "Motori",
                    // and uses it as the label and name.
                    string name = tmpDir.Substring(tmpDir.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    ToolStripSplitButton button = new ToolStripSplitButton();
                    button.ToolTipText = "Gruppo " + name;
                    button.Text = name;
                    button.Name = name;
                    button.AutoToolTip = true;
                    button.AutoSize = true;
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    button.TextAlign = ContentAlignment.BottomCenter;
                    button.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    button.Alignment = ToolStripItemAlignment.Left;
                    
                    // Top-level folders sit on the toolbar beside Base, and deeper folders nest in
                    // their parent folder's dropdown.
                    if(parentGroup == null)
                        ts.Items.Add(button);
                    else
                        parentGroup.DropDownItems.Add(button);

                    PopulateItemsRec(tmpDir, button);
                }
            } catch{}
        }

        private void DeSerializeThis(Stream myStream, ref IFormatter formatter, ref ToolStripSplitButton tbmain) {
            // The casts throw if a file holds these three objects in any other order.
            string name = (string)formatter.Deserialize(myStream);
            string desc = (string)formatter.Deserialize(myStream);
            Bitmap bitmap = (Bitmap)formatter.Deserialize(myStream);

            CImage img = new CImage();
            // A null bitmap adds no button and raises no error.
            if(bitmap != null) {
                ToolStripButton tsbt = new ToolStripButton(name);
                tsbt.ToolTipText = desc;
                tsbt.Text = name;
                tsbt.Name = name;
                tsbt.AutoToolTip = true;
                tsbt.AutoSize = true;
                tsbt.ImageAlign = ContentAlignment.TopLeft;
                tsbt.TextAlign = ContentAlignment.BottomCenter;
                tsbt.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

                CustomInfo inf;
                // The copy is taken before the resize below, so Tag keeps the original symbol
                // while the button shows the 25 by 25 version.
                inf.bt = new Bitmap((Image)bitmap);
                inf.Description = desc;
                inf.Name = name;
                tsbt.Tag = inf;

                img.Resize(ref bitmap, 25, 25, 0);
                // Scaling is off because the image is already sized to the toolbar's 25 by 25
                // image size.
                tsbt.ImageScaling = ToolStripItemImageScaling.None;
                tsbt.TextImageRelation = TextImageRelation.ImageAboveText;
                tsbt.Overflow = ToolStripItemOverflow.AsNeeded;
                tsbt.TextDirection = ToolStripTextDirection.Horizontal;
                tsbt.Image = (Image)bitmap;
                tsbt.Click += new EventHandler(ToolBarClick);
                tbmain.DropDownItems.Add(tsbt);
            }
            
        }

        /// <summary>
        /// ToolbarClickEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ToolBarClick(object sender, EventArgs e) {
            // Only buttons built by DeSerializeThis carry a CustomInfo tag; other senders do
            // nothing.
            if((sender is ToolStripButton) && (((ToolStripButton)sender).Tag is CustomInfo)) {
                Commons.Action = Actions.CustomSymbol;
                // The previous symbol image is disposed here, so no other code may keep using it
                // after a new click.
                if(Commons.CustomImage != null) Commons.CustomImage.Dispose();

                CustomInfo inf = (CustomInfo)((ToolStripButton)sender).Tag;
                // Commons gets its own copy, so disposing it on the next click leaves the Tag
                // bitmap usable.
                Commons.CustomImage = new Bitmap(inf.bt);
                Commons.CustomName = inf.Name;
                Commons.CustomDescription = inf.Description;
                if(CustomSymbolReady != null) CustomSymbolReady();
            }
        }
    }
}
