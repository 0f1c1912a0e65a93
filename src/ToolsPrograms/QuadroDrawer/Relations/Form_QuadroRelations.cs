using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Relations
{
    /// <summary>
    /// Relations between panels: the RelationControl links the panels by drag and drop, writing
    /// ParentID and ChildID into the same Quadro objects.
    /// </summary>
    public partial class Form_QuadroRelations : Form
    {
        public Form_QuadroRelations()
        {
            InitializeComponent();
        }

        public void SetQuadri(List<Quadro> Quadri, RelationDisplayPropertyes relationDisplayPropertyes)
        {
            relationControl1.SetQuadri(Quadri, relationDisplayPropertyes);
        }

        private void toolStripButton_ZoomIn_Click(object sender, EventArgs e)
        {
            relationControl1.ZoomIn();
        }

        private void toolStripButton_ZoomOut_Click(object sender, EventArgs e)
        {
            relationControl1.ZoomOut();
        }
    }
}
