/*
 * Lets the user edit a panel's measures and place its components on the enclosure drawing.
 * SetQuadro must run first: it flattens the component tree into Nodes, fills the list box row by
 * row from it, and binds the measures to the property grid. Drags from the list or from the
 * drawing carry a component's ID string, which the drop handlers map back to the component through
 * GetIEC. The single BoxImageDrawer draws the box, hit-tests it, previews a drop and places the
 * component, and the picture box is resized to the drawer's bounds on each paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel.ToolsPrograms.QuadroDrawer.Box
{
    /// <summary>
    /// Panel properties: the measures of the panel and the placing of its components on the
    /// enclosure grid, by dragging them from the list (or from the grid) onto a slot.
    /// </summary>
    public partial class Form_QuadroDetails : Form
    {
        /// <summary>
        /// The measures shown in the property grid belong to this object and are edited in place.
        /// </summary>
        private Quadro _Quadro;
        /// <summary>
        /// List box row i always shows Nodes[i], which the list's drag start relies on.
        /// </summary>
        private List<Node> Nodes = new List<Node>();
        /// <summary>
        /// Stays null until SetSettings is called and is passed to the drawer as it is.
        /// </summary>
        private BoxDisplayPropertyes Bdp;
        /// <summary>
        /// One drawer for the form's lifetime, shared by painting, hit-testing and dropping.
        /// </summary>
        private BoxImageDrawer BID = new BoxImageDrawer();

        public Form_QuadroDetails()
        {
            InitializeComponent();
        }

        public void SetQuadro(Quadro quadro)
        {
            _Quadro = quadro;
            Nodes = quadro.Tree.ConvertToArray(quadro.Tree.RootNode);

            // The box drawing numbers the components with the IDs the schema drawing gives them.
            Bitmap bmp = new Bitmap(2, 2);
            // The 2×2 bitmap only supplies a drawing surface; the output is thrown away and both
            // objects are disposed. This runs before the list is filled because the list text
            // reads Tag.ID.
            Graphics g = Graphics.FromImage(bmp);
            new QuadroImageDrawer().Draw(g, quadro, new Rectangle(0, 0, 10000, 10000), new Point());
            g.Dispose();
            bmp.Dispose();

            listBox_Components.Items.Clear();
            foreach (Node n in Nodes)
            {
                IElectricComponents iec = n.Tag as IElectricComponents;
                // Shown numbers start at one, so Tag.ID 0 appears as "1 - " followed by the text;
                // a node whose Tag is not an IElectricComponents would fail here.
                listBox_Components.Items.Add((iec.Tag.ID + 1).ToString() + " - " + iec.Text);
            }
            propertyGrid_Measures.SelectedObject = quadro.Measures;
        }

        public void SetSettings(BoxDisplayPropertyes bdp)
        {
            Bdp = bdp;
        }

        /// <summary>
        /// Linear search returning the first component with a matching ID, or null when none
        /// matches.
        /// </summary>
        private IElectricComponents GetIEC(string ID)
        {
            foreach (Node n in Nodes)
            {
                IElectricComponents iec = n.Tag as IElectricComponents;
                if (iec.ID == ID) return iec;
            }
            return null;
        }

        private void pictureBox_Box_Paint(object sender, PaintEventArgs e)
        {
            // Nothing can be drawn before SetQuadro has run.
            if (_Quadro == null) return;
            BID.Draw(e.Graphics, _Quadro, Nodes, Bdp);
            // A 20-pixel margin around the drawn bounds; the size is set only when it differs, so
            // the panel's scroll range follows the drawing.
            Size s = BID.GetGeneralBounds() + new Size(20, 20);
            if (pictureBox_Box.Size != s) pictureBox_Box.Size = s;
        }

        private void propertyGrid_Measures_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            pictureBox_Box.Refresh();
        }

        private void listBox_Components_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint gives -1 when the click falls below the last item.
            int i = listBox_Components.IndexFromPoint(e.Location);
            if (i < 0) return;
            listBox_Components.DoDragDrop((Nodes[i].Tag as IElectricComponents).ID, DragDropEffects.Move);
        }

        private void pictureBox_Box_MouseDown(object sender, MouseEventArgs e)
        {
            IElectricComponents iec = BID.DetectIEC(e.Location, Nodes);
            if (iec != null) pictureBox_Box.DoDragDrop(iec.ID, DragDropEffects.Move);
        }

        private void pictureBox_Box_DragOver(object sender, DragEventArgs e)
        {
            // A payload that is not a string, or an ID not in Nodes, makes the target refuse the
            // drop.
            IElectricComponents iec = GetIEC(e.Data.GetData(typeof(string)) as string);
            if (iec == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;
            // Drag events give screen coordinates, so they are converted to the picture box's own
            // before reaching the drawer.
            Point p = pictureBox_Box.PointToClient(new Point(e.X, e.Y));
            BID.DropPreview(p, iec, Nodes);
            BID.DragDrop(iec, p);
            pictureBox_Box.Refresh();
        }

        private void pictureBox_Box_DragDrop(object sender, DragEventArgs e)
        {
            IElectricComponents iec = GetIEC(e.Data.GetData(typeof(string)) as string);
            if (iec == null) return;
            // Dropped off the grid or on a taken slot, the component is taken out of the box.
            BID.Drop(pictureBox_Box.PointToClient(new Point(e.X, e.Y)), iec, Nodes);
            pictureBox_Box.Refresh();
        }
    }
}
