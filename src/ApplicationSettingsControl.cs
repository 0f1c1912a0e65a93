/*
 * Edits an ApplicationSettings object in place through a tabbed panel. The first two tabs hold
 * grid and ruler options, and four tabs each show one display-item list (QuadroDisplayPropertyes,
 * QuadroBoxDisplayPropertyes, QuadroRelationDisplayPropertyes, MaterialDisplayPropertyes) as a
 * tree with a visibility pair and a display-text box. TransferSettingsToControl must run first: it
 * keeps a reference to the settings, fills the inputs, and builds one node per list item with the
 * item itself in Tag. From then on, change handlers write each edit straight into that shared
 * object or into the selected node's item. TransferControlToSettings rebuilds every list in its
 * tree's node order and returns the same object.
 */
using System;
using System.Windows.Forms;

namespace Norrarel
{
    public partial class ApplicationSettingsControl : UserControl
    {
        /// <summary>
        /// A reference to the caller's settings, not a copy. Every handler writes into it as soon
        /// as a control changes, so the caller sees edits before TransferControlToSettings is
        /// called. It stays null until TransferSettingsToControl assigns it.
        /// </summary>
        private ApplicationSettings _Settings;
        /// <summary>
        /// One pen dialog is shared by the grid and ruler buttons, and each button first loads it
        /// with the pen being edited.
        /// </summary>
        private FormPenSelector PenSelector = new FormPenSelector();

        public ApplicationSettingsControl()
        {
            InitializeComponent();
            // The remaining setup runs on the Load event rather than here in the constructor.
            Load += ApplicationSettingsControl_Load;
        }

       private void ApplicationSettingsControl_Load(Object sender, EventArgs e) 
       {
           // The quadro tree's AfterSelect is hooked here, not in InitializeComponent like the
           // other three trees. Its text box and radio buttons are therefore filled only for
           // selections made after Load.
           treeView_QuadroProp.AllowDrop = true;
           treeView_QuadroProp.AfterSelect += new TreeViewEventHandler(treeView_QuadroProp_AfterSelect);
           
           
           treeView_QuadroDescripion.AllowDrop = true;
           
          
           treeView_RelationsProp.AllowDrop = true;

#region ASSEGNAZIONE HELP SUI TAB 
           // Only direct children are visited, which here is just the tab control, and the control
           // itself is added below. The handler ignores its sender, so every hooked control opens
           // the same help topic.
           foreach (Control Controllo in this.Controls)
           {
               Controllo.HelpRequested += this.Form_HelpRequested;
           }
           this.HelpRequested += this.Form_HelpRequested;
#endregion

       }

        public void TransferSettingsToControl(ApplicationSettings Settings) {
            // Stored before any input is touched, because assigning Checked or Value below raises
            // the change handlers, and those dereference _Settings.
            _Settings = Settings;
            checkBox_GridEnabled.Checked = Settings.GridEnabled;
            checkBox_Snap.Checked = Settings.GridSnap;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // GridInterval must lie in 3..500 as set by the designer. For example, 2.5 is
            // rejected.
            numericUpDown_Step.Value = (decimal)Settings.GridInterval;
            checkBox_RulerEnabled.Checked = Settings.RulerEnabled;
            checkBox_RulerCross.Checked = Settings.RulerCrossEnabled;
            // The same range rule applies here with 10..1000 for RulerInterval.
            numericUpDown_RulerInterval.Value = (decimal)Settings.RulerInterval;

            // Each tree is cleared before it is filled, so calling this again does not duplicate
            // nodes.
            TransfertItemstoTreeviewQuadro();
            TransfertItemstoTreeviewDisposition();
            TransfertItemstoTreeviewRelation();
            TransfertItemstoTreeviewMaterials();
        }

        public ApplicationSettings TransferControlToSettings() { 
        
            // Grid, ruler, text and visibility edits are already in _Settings at this point. These
            // calls only carry over the node order of each tree.
            TransfertTreeviewQuadrotoItems();
            TransfertTreeviewDesciptiontoItems();
            TransfertTreeviewRelationtoItems();
            TransfertTreeviewMaterialsItems();
            return _Settings;
        }

        private void checkBox_GridEnabled_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.GridEnabled = checkBox_GridEnabled.Checked;
            // Snap, interval and pen controls are usable only while the grid is enabled. Their
            // stored values are left as they are when the grid is disabled.
            checkBox_Snap.Enabled = checkBox_GridEnabled.Checked;
            numericUpDown_Step.Enabled = checkBox_GridEnabled.Checked;
            button_GridPen.Enabled = checkBox_GridEnabled.Checked;
        }

        private void checkBox_Snap_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.GridSnap = checkBox_Snap.Checked;
        }

        private void numericUpDown_Step_ValueChanged(object sender, EventArgs e)
        {
            // This also fires when TransferSettingsToControl assigns Value, and then it writes the
            // same interval back.
            _Settings.GridInterval = (float)numericUpDown_Step.Value;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current grid pen. GridPen is replaced only when the
            // dialog returns OK, so Cancel leaves it unchanged.
            PenSelector.SetPen(_Settings.GridPen);
            if (PenSelector.ShowDialog() == DialogResult.OK) {
                _Settings.GridPen = PenSelector.GetPen();
            }
        }
        
        private void checkBox_RulerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.RulerEnabled = checkBox_RulerEnabled.Checked;
            checkBox_RulerCross.Enabled = checkBox_RulerEnabled.Checked;
            numericUpDown_RulerInterval.Enabled = checkBox_RulerEnabled.Checked;
            // The chained assignment sets the cross checkbox's Enabled a second time and gives the
            // pen button the same state. All three ruler options therefore follow RulerEnabled.
            button_RulerPen.Enabled = checkBox_RulerCross.Enabled = checkBox_RulerEnabled.Checked;
        }

        private void checkBox_RulerCross_CheckedChanged(object sender, EventArgs e)
        {
            _Settings.RulerCrossEnabled = checkBox_RulerCross.Checked;
        }

        private void numericUpDown_RulerInterval_ValueChanged(object sender, EventArgs e)
        {
            _Settings.RulerInterval = (float)numericUpDown_RulerInterval.Value;
        }

        private void button_RulerPen_Click(object sender, EventArgs e)
        {
            // As with the grid pen, RulerCrossPen changes only on OK.
            PenSelector.SetPen(_Settings.RulerCrossPen);
            if (PenSelector.ShowDialog() == DialogResult.OK)
            {
                _Settings.RulerCrossPen = PenSelector.GetPen();
            }
        }

        private void TransfertItemstoTreeviewQuadro() {
            // Each node's Tag holds the list's own item object, so edits made through the side
            // controls change the items the list still references. Basename's string form serves
            // only as the label.
            treeView_QuadroProp.Nodes.Clear();
            
            TreeNode item;
            foreach (QuadroDisplayItem drvItem in _Settings.QuadroDisplayPropertyes.DisplayItems) {
                item = new TreeNode(drvItem.Basename.ToString());
                item.Tag = drvItem;
                treeView_QuadroProp.Nodes.Add(item);
            }
        }

        private void TransfertTreeviewQuadrotoItems() {
            // The list is cleared and refilled in the current node order, which is how a
            // reordering in the tree reaches the settings. The re-added objects are the tagged
            // ones, so they keep their edits.
            _Settings.QuadroDisplayPropertyes.DisplayItems.Clear();
            foreach (TreeNode node in this.treeView_QuadroProp.Nodes) {
                _Settings.QuadroDisplayPropertyes.DisplayItems.Add(node.Tag as QuadroDisplayItem);
            }        
        }

        private void treeView_QuadroProp_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node == null) {
                return;
            }

            if (!(e.Node.Tag is QuadroDisplayItem)) {
                return;
            }
            QuadroDisplayItem aItem = (QuadroDisplayItem)e.Node.Tag;
            // These assignments raise TextChanged and CheckedChanged, and those handlers read the
            // now-selected node, so the same values are written back to this item. The two radio
            // values are complementary, which leaves exactly one of the pair checked.
            this.textBox_ItemText.Text = aItem.DisplayText;
            this.radioButton_ItemVisible.Checked = aItem.Visible;
            this.radioButton_ItemHidden.Checked = !aItem.Visible;
        }

        private void textBox_ItemText_TextChanged(object sender, EventArgs e)
        {
            // Edits are ignored while no node is selected or while the selected node carries some
            // other Tag type.
            if (treeView_QuadroProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroProp.SelectedNode.Tag is QuadroDisplayItem))
            {
                return;
            }
            QuadroDisplayItem aItem = (QuadroDisplayItem)treeView_QuadroProp.SelectedNode.Tag;
            aItem.DisplayText = textBox_ItemText.Text;
        }

        private void radioButton_ItemVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_QuadroProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroProp.SelectedNode.Tag is QuadroDisplayItem))
            {
                return;
            }
            QuadroDisplayItem aItem = (QuadroDisplayItem)treeView_QuadroProp.SelectedNode.Tag;

            // The item's visibility is taken from the Visible radio.
            aItem.Visible = radioButton_ItemVisible.Checked;
        }

        private void radioButton_ItemHidden_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_QuadroProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroProp.SelectedNode.Tag is QuadroDisplayItem))
            {
                return;
            }
            QuadroDisplayItem aItem = (QuadroDisplayItem)treeView_QuadroProp.SelectedNode.Tag;

            // This reads the Visible radio, not its own button. When checking one button unchecks
            // the other, both handlers run and write the same value.
            aItem.Visible = radioButton_ItemVisible.Checked;
        }

        private void TransfertItemstoTreeviewDisposition() {
            this.treeView_QuadroDescripion.Nodes.Clear();

            TreeNode item;
            // Built the same way as the quadro tree, from QuadroBoxDisplayPropertyes with the
            // items as Tags.
            foreach (BoxDisplayItem displayItem in _Settings.QuadroBoxDisplayPropertyes.DisplayItems) {
                item = new TreeNode(displayItem.Basename.ToString());
                item.Tag = displayItem;
                treeView_QuadroDescripion.Nodes.Add(item);
            }
        }

        private void TransfertTreeviewDesciptiontoItems() {
             // The list order follows the descriptive tree's node order, as for the quadro list.
             _Settings.QuadroBoxDisplayPropertyes.DisplayItems.Clear();
            foreach (TreeNode node in this.treeView_QuadroDescripion.Nodes)
            {
                _Settings.QuadroBoxDisplayPropertyes.DisplayItems.Add(node.Tag as BoxDisplayItem);
            }       
        }

        private void treeView_QuadroDescripion_AfterSelect(object sender, TreeViewEventArgs e) {

            if (e.Node == null)
            {
                return;
            }

            if (!(e.Node.Tag is BoxDisplayItem))
            {
                return;
            }
            BoxDisplayItem aItem = (BoxDisplayItem)e.Node.Tag;
            // Setting the text and radios raises their handlers, which write the unchanged values
            // back to this BoxDisplayItem.
            this.textBox_DispItemText.Text = aItem.DisplayText;
            radioButton_DispItemVisible.Checked = aItem.Visible;
            radioButton_DispItemHidden.Checked = !aItem.Visible;
        }

        private void radioButton_DispItemVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_QuadroDescripion.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroDescripion.SelectedNode.Tag is BoxDisplayItem))
            {
                return;
            }
            BoxDisplayItem aItem = (BoxDisplayItem)treeView_QuadroDescripion.SelectedNode.Tag;

            aItem.Visible = radioButton_DispItemVisible.Checked;
        }

        private void radioButton_DispItemHidden_CheckedChanged(object sender, EventArgs e)
        {

            if (treeView_QuadroDescripion.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroDescripion.SelectedNode.Tag is BoxDisplayItem))
            {
                return;
            }
            BoxDisplayItem aItem = (BoxDisplayItem)treeView_QuadroDescripion.SelectedNode.Tag;

            // As with the quadro pair, both handlers read the Visible radio, so the two always
            // store the same value.
            aItem.Visible = radioButton_DispItemVisible.Checked;
        }

        private void textBox_DispItemText_TextChanged(object sender, EventArgs e)
        {
            if (treeView_QuadroDescripion.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_QuadroDescripion.SelectedNode.Tag is BoxDisplayItem))
            {
                return;
            }
            BoxDisplayItem aItem = (BoxDisplayItem)treeView_QuadroDescripion.SelectedNode.Tag;
            // Text is limited to 30 characters by the designer's MaxLength.
            aItem.DisplayText = textBox_DispItemText.Text;
        }

        private void TransfertItemstoTreeviewRelation() {
            this.treeView_RelationsProp.Nodes.Clear();

            TreeNode item;
            // Relation items are loaded into nodes in list order, each node tagging its item.
            foreach (RelationDisplayItem drvItem in _Settings.QuadroRelationDisplayPropertyes.DisplayItems) {
                item = new TreeNode(drvItem.Basename.ToString());
                item.Tag = drvItem;
                treeView_RelationsProp.Nodes.Add(item);
            }
        }

        private void TransfertTreeviewRelationtoItems() {
             // Rebuilding the list from the nodes keeps any order changed in the relations tree.
             _Settings.QuadroRelationDisplayPropertyes.DisplayItems.Clear();
            foreach (TreeNode node in this.treeView_RelationsProp.Nodes) {
                _Settings.QuadroRelationDisplayPropertyes.DisplayItems.Add(node.Tag as RelationDisplayItem);
            }        
        }

        private void radioButton_RelDispItemVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_RelationsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_RelationsProp.SelectedNode.Tag is RelationDisplayItem))
            {
                return;
            }
            RelationDisplayItem aItem = (RelationDisplayItem)treeView_RelationsProp.SelectedNode.Tag;

            aItem.Visible = radioButton_RelDispItemVisible.Checked;
        }

        private void radioButton_RelDispItemHidden_CheckedChanged(object sender, EventArgs e)
        {           

            if (treeView_RelationsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_RelationsProp.SelectedNode.Tag is RelationDisplayItem))
            {
                return;
            }
            RelationDisplayItem aItem = (RelationDisplayItem)treeView_RelationsProp.SelectedNode.Tag;

            // Reads the Visible radio, consistent with the other visibility pairs.
            aItem.Visible = radioButton_RelDispItemVisible.Checked;
        }

        private void textBox_RelDispItemText_TextChanged(object sender, EventArgs e)
        {
            if (treeView_RelationsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_RelationsProp.SelectedNode.Tag is RelationDisplayItem))
            {
                return;
            }
            RelationDisplayItem aItem = (RelationDisplayItem)treeView_RelationsProp.SelectedNode.Tag;
            aItem.DisplayText = textBox_RelDispItemText.Text;
        }

        private void treeView_RelationsProp_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node == null)
            {
                return;
            }

            if (!(e.Node.Tag is RelationDisplayItem))
            {
                return;
            }
            RelationDisplayItem aItem = (RelationDisplayItem)e.Node.Tag;
            // The assignments below trigger the relation text and radio handlers, which write the
            // unchanged values back.
            this.textBox_RelDispItemText.Text = aItem.DisplayText;
            radioButton_RelDispItemVisible.Checked = aItem.Visible;
            radioButton_RelDispItemHidden.Checked = !aItem.Visible;
        }

        private void TransfertItemstoTreeviewMaterials()
        {
            this.treeView_MaterialsProp.Nodes.Clear();

            TreeNode item;
            // Material items are loaded like the other three lists.
            foreach (MaterialDisplayItem drvItem in _Settings.MaterialDisplayPropertyes.DisplayItems)
            {
                item = new TreeNode(drvItem.Basename.ToString());
                item.Tag = drvItem;
                treeView_MaterialsProp.Nodes.Add(item);
            }
        }

        private void TransfertTreeviewMaterialsItems()
        {
            // The materials list is rebuilt from its tree in node order.
            _Settings.MaterialDisplayPropertyes.DisplayItems.Clear();
            foreach (TreeNode node in this.treeView_MaterialsProp.Nodes)
            {
                _Settings.MaterialDisplayPropertyes.DisplayItems.Add(node.Tag as MaterialDisplayItem);
            }
        }

        private void treeView_MaterialsProp_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            if (!(e.Node.Tag is MaterialDisplayItem))
            {
                return;
            }
            MaterialDisplayItem aItem = (MaterialDisplayItem)e.Node.Tag;
            // Filling the text box and radios fires their handlers, which write back to the
            // just-selected MaterialDisplayItem.
            this.textBox_MatDispItemText.Text = aItem.DisplayText;
            this.radioButton_MatDispItemVisible.Checked = aItem.Visible;
            this.radioButton_MatDispItemHidden.Checked = !aItem.Visible;
        }

        private void radioButton_MatDispItemVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_MaterialsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_MaterialsProp.SelectedNode.Tag is MaterialDisplayItem))
            {
                return;
            }
            MaterialDisplayItem aItem = (MaterialDisplayItem)treeView_MaterialsProp.SelectedNode.Tag;

            aItem.Visible = radioButton_MatDispItemVisible.Checked;
        }

        private void radioButton_MatDispItemHidden_CheckedChanged(object sender, EventArgs e)
        {
            if (treeView_MaterialsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_MaterialsProp.SelectedNode.Tag is MaterialDisplayItem))
            {
                return;
            }
            MaterialDisplayItem aItem = (MaterialDisplayItem)treeView_MaterialsProp.SelectedNode.Tag;

            // Both material radio handlers store the Visible radio's state.
            aItem.Visible = radioButton_MatDispItemVisible.Checked;
        }

        private void textBox_MatDispItemText_TextChanged(object sender, EventArgs e)
        {
            if (treeView_MaterialsProp.SelectedNode == null)
            {
                return;
            }

            if (!(treeView_MaterialsProp.SelectedNode.Tag is MaterialDisplayItem))
            {
                return;
            }
            MaterialDisplayItem aItem = (MaterialDisplayItem)treeView_MaterialsProp.SelectedNode.Tag;
            // Writes straight into the tagged item, which the materials list references until the
            // next rebuild.
            aItem.DisplayText = textBox_MatDispItemText.Text;
        }

        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic looked up by known category with the literal key shown,
            // whichever control raised the request.
            GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "PROPR"));
        }
    }
}
