/*
 * Edits the guide contents as a tree view whose node Tags hold GuideContentItem objects. The
 * converter turns that tree into a MultiRootTree and back, and BinaryFormatter writes it to a .dat
 * file or reads it from one. Selecting a node puts its item in the property grid. A grid edit
 * changes the item in place, then ShowItem redraws the selected node's text, icon and colour. The
 * image list is filled at construction because ShowItem refers to images by index.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel.Guide.Editor
{
    /// <summary>
    /// Edits the guide's table of contents: drag an entry to move it, the grid sets its title,
    /// topic id, page (a file in the Help folder), description, kind and visibility.
    /// </summary>
    public partial class Form_GuideEditor : Form
    {
        /// <summary>
        /// One converter instance serves both directions, loading into the tree and saving from it.
        /// </summary>
        private GuideDataConversionEditorTool tool = new GuideDataConversionEditorTool();

        public Form_GuideEditor()
        {
            InitializeComponent();
            // This must run before any node is shown, since ShowItem uses image indexes 0, 1 and
            // 2.
            UGuide.AddGuideImages(imageList1);
        }

        /// <summary>
        /// Loads a contents file; a file that is not one leaves the contents as they were.
        /// </summary>
        public void Open(string file)
        {
            // Loading goes into a fresh tree, and the tree view is changed only after
            // deserialization succeeds.
            MultiRootTree mrt = new MultiRootTree();
            try
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    IFormatter formatter = new BinaryFormatter();
                    mrt.DeSerialize(fs, ref formatter, file);
                }
            }
            catch
            {
                MessageBox.Show("Error deserializing", "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            tool.ConvertToTreeView(autoOrderingTreeView1, mrt);
        }

        public void Save(string file)
        {
            // The file is built from the tree as it is now. Errors from File.Create or Serialize
            // are not caught here.
            MultiRootTree mrt = tool.ConvertToMultiRootTree(autoOrderingTreeView1);
            using (FileStream fs = File.Create(file))
            {
                IFormatter formatter = new BinaryFormatter();
                mrt.Serialize(fs, ref formatter, file);
            }
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = UGuide.GuidePath;
            ofd.Filter = "Sommario guida (*.dat)|*.dat";
            if (ofd.ShowDialog() == DialogResult.OK)
                Open(ofd.FileName);
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = UGuide.GuidePath;
            // Suggests the standard contents file name so that a plain save replaces it.
            sfd.FileName = UGuide.ContentsFile;
            sfd.Filter = "Sommario guida (*.dat)|*.dat";
            if (sfd.ShowDialog() == DialogResult.OK)
                Save(sfd.FileName);
        }

        private void toolStripButton_Add_Click(object sender, EventArgs e)
        {
            TreeNode sel = autoOrderingTreeView1.SelectedNode;
            // A new sibling goes to the top level when nothing is selected or a root node is
            // selected. Otherwise it goes into the selected node's parent collection.
            AddItem(sel == null || sel.Parent == null ? autoOrderingTreeView1.Nodes : sel.Parent.Nodes);
        }

        private void toolStripButton_AddChild_Click(object sender, EventArgs e)
        {
            TreeNode sel = autoOrderingTreeView1.SelectedNode;
            // With no selection, the child goes to the top level instead.
            AddItem(sel == null ? autoOrderingTreeView1.Nodes : sel.Nodes);
        }

        private void AddItem(TreeNodeCollection nodes)
        {
            TreeNode tn = new TreeNode();
            tn.Tag = new GuideContentItem("Nuova voce", "", "", true, "", true);
            nodes.Add(tn);
            // ShowItem gives the node its text and icon before it is selected. Selecting it raises
            // AfterSelect, which loads its item into the grid.
            ShowItem(tn);
            autoOrderingTreeView1.SelectedNode = tn;
        }

        private void autoOrderingTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The grid edits the Tag object itself, so its changes persist in the tree without
            // being copied back.
            propertyGrid1.SelectedObject = e.Node.Tag;
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The selected node is the one whose Tag the grid is showing, because the grid's
            // object is set only by AfterSelect.
            ShowItem(autoOrderingTreeView1.SelectedNode);
        }

        private void ShowItem(TreeNode tn)
        {
            GuideContentItem gci = tn.Tag as GuideContentItem;
            tn.Text = gci.Text;
            // Documents use image 2 whether selected or not. Other entries use 0 when unselected
            // and 1 when selected. Hidden entries are drawn grey.
            tn.ImageIndex = gci.IsDocument ? 2 : 0;
            tn.SelectedImageIndex = gci.IsDocument ? 2 : 1;
            tn.ForeColor = gci.Visible ? Color.Black : Color.Gray;
        }
    }
}
