/*
 * Turns tool strip buttons that carry a nonempty string Tag into drag sources. Pressing such a
 * button records a small rectangle around the press point. Once the pointer moves out of it with
 * the left button held, the button's owner starts a drag with the Tag string as data. Releasing
 * the mouse clears the rectangle so a later move does not start a drag. During the drag, the
 * cursor depends on whether the target allows a move. Only buttons already on the strip when the
 * constructor runs are wired.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Norrarel
{

    public class DistToolStripMng
    {
        private ToolStrip MainToolStrip;
        private Rectangle dragBoxFromMouseDown;
        private System.Drawing.Point screenOffset;

        //Cursors
        private Cursor MyNoDropCursor;
        private Cursor MyNormalCursor;
        //-------------------------------------------------------------------
        public DistToolStripMng(ToolStrip Disttoolstrip)
        {
            MainToolStrip = Disttoolstrip;
            MainToolStrip.AllowDrop = true;

            // Runs inside the constructor, so the strip must already hold its items. Buttons added
            // later get no drag handlers.
            RegisterButtons();

            MyNormalCursor = Cursors.Default;

            MyNoDropCursor = Cursors.Arrow;

        }
        //-------------------------------------------------------------------
        private void RegisterButtons()
        {
            // Skips items that are not a ToolStripButton, or whose Tag is not a string or is
            // empty. Those items cannot be dragged.
            for (int i = 0; i < MainToolStrip.Items.Count; i++)
            {
                ToolStripButton item = MainToolStrip.Items[i] as ToolStripButton;
                if ((item != null) && (item.Tag is string))
                {
                    string key = item.Tag as string;
                    if (key.Length != 0)
                    {
                        item.MouseDown += new MouseEventHandler(tb_MouseDown);
                        item.MouseMove += new MouseEventHandler(tb_MouseMove);
                        item.MouseUp += new MouseEventHandler(tb_MouseUp);
                        item.GiveFeedback += new GiveFeedbackEventHandler(tb_GiveFeedback);
                    }
                }
            }
        }
        //-------------------------------------------------------------------
        private void tb_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // If the target allows Move, the default cursor is kept. Any other effect, including
            // Copy or Link alone, shows MyNoDropCursor.
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                Cursor.Current = MyNormalCursor;
                return;
            }
            Cursor.Current = MyNoDropCursor;

        }
        //-------------------------------------------------------------------
        void tb_MouseUp(object sender, MouseEventArgs e)
        {
            dragBoxFromMouseDown = Rectangle.Empty;
        }
        //-------------------------------------------------------------------
        private void tb_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs the left button held and a recorded rectangle. Rectangle.Empty means no
            // press is pending.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (dragBoxFromMouseDown != Rectangle.Empty))
            {
                if (!dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    screenOffset = SystemInformation.WorkingArea.Location;

                    ToolStripButton b = sender as ToolStripButton;
                    // DoDragDrop does not return until the drop ends. The Tag string is the data,
                    // and the target chooses among copy, move, link or scroll.
                    b.Owner.DoDragDrop(b.Tag,DragDropEffects.Copy|DragDropEffects.Move|DragDropEffects.Link|DragDropEffects.Scroll);

                }
            }
        }
        //----------------------------------------------------------
        private void tb_MouseDown(object sender, MouseEventArgs e)
        {
            Size dragSize = SystemInformation.DragSize;
            // The rectangle is centered on the press point. With a 4 by 4 drag size and a press at
            // (10, 10), it covers x and y from 8 up to, but not including, 12, and moving to 12
            // starts the drag.
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
        }
        //----------------------------------------------------------

    }
}
