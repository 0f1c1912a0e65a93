using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// The user control simulating a window
    /// </summary>
    public partial class Window : UserControl
    {
        /// <summary>
        /// The title starts empty and is drawn as nothing until SetName is called.
        /// </summary>
        private string ProjectName = "";
        /// <summary>
        /// Every callback reports this value, so it stays 0 until SetID is called.
        /// </summary>
        private int ID = 0;
        /// <summary>
        /// The delegate responsible of maximizing the window
        /// </summary>
        public MaximizeAction Maximized = null;
        /// <summary>
        /// The delegate responsible of minimizing the window
        /// </summary>
        public MinimizeAction Minimized = null;
        /// <summary>
        /// The delegate responsible of closing the window
        /// </summary>
        public CloseAction Closed = null;
        /// <summary>
        /// The delegate responsible of checking whether the window can be closed
        /// </summary>
        public ClosingAction Closing = null;
        /// <summary>
        /// The delegate responsible for moving the window
        /// </summary>
        public MoveAction Moving = null;
        /// <summary>
        /// The delegate responsible for resizing the window
        /// </summary>
        public MoveAction Sizing = null;
        /// <summary>
        /// The delegate responsible for selecting the window
        /// </summary>
        public SelectAction Selecting = null;
        /// <summary>
        /// The delegate responsible of refreshing the property grid
        /// </summary>
        public RefreshPropertyGridDelegate RefreshPropertyGrid = null;
        /// <summary>
        /// True if the window is maximized, False otherwise
        /// </summary>
        public bool maximized = false;
        private bool moving = false;
        private bool sizinging = false;
        private Font TitleFont = new Font("Times New Roman", 10, System.Drawing.FontStyle.Regular);
        private Brush TitleBrush = new SolidBrush(Color.White);
        private Point mouselocref = new Point(0, 0);
        private Bitmap InactiveFillet = null;
        private Bitmap ActiveFillet = null;
        /// <summary>
        /// The user control simulating a window
        /// </summary>
        public Window()
        {
            InitializeComponent();
            // The title bar and edges are wired here. The close, maximize and minimize buttons are
            // wired in the designer file.
            pictureBox_TopLeft.MouseDown += new MouseEventHandler(pictureBox_TopLeft_MouseDown);
            pictureBox_TopLeft.MouseUp += new MouseEventHandler(pictureBox_TopLeft_MouseUp);
            pictureBox_TopLeft.MouseMove += new MouseEventHandler(pictureBox_TopLeft_MouseMove);
            pictureBox_Square.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox_Square.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            pictureBox_Square.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            pictureBox_Down.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox_Down.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            pictureBox_Down.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            pictureBox_Right.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox_Right.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            pictureBox_Right.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            pictureBox_Left.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox_Left.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            pictureBox_Left.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            // A click after a press selects the window a second time, and hosts get Selecting for
            // both.
            pictureBox_TopLeft.MouseClick += new MouseEventHandler(pictureBox_MouseClick);
            pictureBox_TopLeft.Paint += new PaintEventHandler(pictureBox_TopLeft_Paint);
            // The Bitmap constructor throws if either image is missing from the Images folder
            // beside the executable.
            ActiveFillet = new Bitmap(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "filettoattivo.jpg"));
            InactiveFillet = new Bitmap(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "filettoinattivo.jpg"));
            this.workPanel1.Selected = this.SelectingFromWorkingPanel;
            this.workPanel1.RefreshPropertyGrid = RefreshProperyGridChild;
            // This must run after the bitmaps are loaded, or the title bar's background would be
            // set to null.
            SelectWindow(true);
            
        }
        /// <summary>
        /// Get the ID of the window
        /// </summary>
        /// <returns>The ID of the window</returns>
        public int GetID()
        {
            return this.ID;
        }
        /// <summary>
        /// Set the ID of the window
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        public void SetID(int ID)
        {
            this.ID = ID;
        }
        /// <summary>
        /// Get the title of the window
        /// </summary>
        /// <returns>The title of the window</returns>
        public string GetName()
        {
            return this.ProjectName;
        }
        /// <summary>
        /// Set the title of the window
        /// </summary>
        /// <param name="Name">The title of the window</param>
        public void SetName(string Name)
        {
            ProjectName = Name;
            // Refresh repaints at once, so the title is shortened to fit again.
            pictureBox_TopLeft.Refresh();
        }
        /// <summary>
        /// Show the window as selected or unselected
        /// </summary>
        /// <param name="selected">True if the window has to be selected, False otherwise</param>
        public void SelectWindow(bool selected)
        {
            if (selected)
                this.pictureBox_TopLeft.BackgroundImage = this.ActiveFillet;
            else
                this.pictureBox_TopLeft.BackgroundImage = this.InactiveFillet;
        }
        private void pictureBox_TopLeft_Paint(object sender, PaintEventArgs e)
        {
            string str = ProjectName;
            // Long titles lose leading characters until they fit. 70 px stays free for the three
            // buttons on the right. With the designer width of 362, the text gets 292 px. The
            // first pass only adds "..", and each later pass drops one more leading character.
            // After 100 passes the text is drawn even if it is still too wide. An empty name is
            // drawn as is.
            for (int i = 0; i < 100; i++)
            {
                if (e.Graphics.MeasureString(str, TitleFont).Width > pictureBox_TopLeft.Width - 70 &&
                    this.ProjectName.Length >= 1 && i != this.ProjectName.Length)
                    str = ".." + ProjectName.Substring(i);
                else break;
            }
            e.Graphics.DrawString(str, TitleFont, TitleBrush, 4, 0);
        }
        
        private void SelectingFromWorkingPanel()
        {
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            // Closing can veto the close. Without it, Closed fires straight away.
            if (this.Closing != null)
            {
                bool result = Closing(ID);
                if (result && this.Closed != null)
                {
                    this.Closed(ID);
                }
            }
            else if (this.Closed != null)
                this.Closed(ID);
        }

        private void pictureBox_Maximize_Click(object sender, EventArgs e)
        {
            // The flag is set before the callbacks, so the host already sees the new state.
            this.maximized = true;
            if (Maximized != null)
                Maximized(ID);
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_minimize_Click(object sender, EventArgs e)
        {
            this.maximized = false;
            if (Minimized != null)
                Minimized(ID);
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse moves with no button pressed are ignored. The flag is raised only in
            // pictureBox_MouseDown.
            if (sizinging == false)
                return;
            if (this.Sizing != null)
            {
                // Offsets are measured from the press point, in the coordinates of the grabbed
                // edge. Since that edge moves with the window, each offset is the step left after
                // the host's last move or resize.
                if (sender == pictureBox_Square)
                    this.Sizing(new Point(e.X - mouselocref.X, e.Y - mouselocref.Y), ID);
                if (sender == pictureBox_Down)
                    this.Sizing(new Point(0, e.Y - mouselocref.Y), ID);
                if (sender == pictureBox_Right)
                    this.Sizing(new Point(e.X - mouselocref.X, 0), ID);
                // Dragging the left edge moves the window by dx and resizes it by -dx, so the
                // right edge stays put. A 5 px drag to the left gives Moving(-5, 0) and Sizing(5,
                // 0).
                if (sender == pictureBox_Left)
                {
                    // Moving is checked on its own, so a host with Sizing but no Moving widens the
                    // window to the right instead.
                    if (this.Moving != null)
                        this.Moving(new Point(e.X - mouselocref.X, 0), ID);
                    this.Sizing(new Point(-e.X + mouselocref.X, 0), ID);
                }
            }
        }
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.sizinging = false;
            maximized = false;
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Any edge resize ends the maximized state, but a title-bar drag leaves it as is.
            maximized = false;
            // This press point is shared with the title-bar drag, and each press overwrites it.
            this.mouselocref = e.Location;
            this.sizinging = true;
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_TopLeft_MouseMove(object sender, MouseEventArgs e)
        {
             if (this.moving == false)
                return;
            if (this.Moving != null)
                this.Moving(new Point(e.X - mouselocref.X, e.Y - mouselocref.Y), ID);
            // Selecting fires on every mouse move during a drag, not just once.
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void pictureBox_TopLeft_MouseUp(object sender, MouseEventArgs e)
        {
            this.moving = false;
        }

        private void pictureBox_TopLeft_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouselocref = e.Location;
            this.moving = true;
            if (this.Selecting != null)
                this.Selecting(ID);
        }

        private void Window_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Refresh the property grid
        /// </summary>
        /// <param name="obj">The object to show in the property grid</param>
        public void RefreshProperyGridChild(object obj)
        {
            // A host without this callback drops work-panel selections.
            if (this.RefreshPropertyGrid != null)
                this.RefreshPropertyGrid(obj);
        }
        /// <summary>
        /// Update the contents of the window
        /// </summary>
        public void UpdateContents()
        {
            // Invalidate(true) also marks child controls, and Refresh then repaints them right
            // away.
            workPanel1.Invalidate(true);
            workPanel1.Refresh();
        }
        /// <summary>
        /// Delegate pointing at functions which do selecting functions
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        public delegate void SelectAction(int ID);
        /// <summary>
        /// Delegate pointing at functions which do maximization functions
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        public delegate void MaximizeAction(int ID);
        /// <summary>
        /// Delegate pointing at functions which do minimization functions
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        public delegate void MinimizeAction(int ID);
        /// <summary>
        /// Delegate pointing at functions which do closing functions
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        /// <returns>True if the window can be closed</returns>
        public delegate bool ClosingAction(int ID);
        /// <summary>
        /// Delegate pointing at functions which do closed functions
        /// </summary>
        /// <param name="ID">The ID of the window</param>
        public delegate void CloseAction(int ID);
        /// <summary>
        /// Delegate pointing at functions which do moving functions
        /// </summary>
        /// <param name="offsett">The offsett of the window</param>
        /// <param name="ID">The ID of the window</param>
        public delegate void MoveAction(Point offsett, int ID);
        /// <summary>
        /// Delegate pointing at functions which do resizing functions
        /// </summary>
        /// <param name="offsett">The offsett of the window</param>
        /// <param name="ID">The ID of the window</param>
        public delegate void SizeAction(Point offsett, int ID);
        /// <summary>
        /// Delegate pointing at functions which do property grid refreshing functions
        /// </summary>
        /// <param name="obj">The object shown in the property grid</param>
        public delegate void RefreshPropertyGridDelegate(Object obj);
    }
}
