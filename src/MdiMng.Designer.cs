namespace Norrarel
{
    public class MdiMng : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MdiMng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "MdiMng";
            this.Size = new System.Drawing.Size(431, 280);
            this.Load += new System.EventHandler(this.MdiMng_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private int SelectedID = -1; //Assolutamente un ID non presente
        #region Action Event
        //Taluni metodi sono necessari per la gestione delle azioni da parte del client
        public delegate void NewWindowAction(string Name, int ID);
        public NewWindowAction NewWindow;

        public delegate void DeleteWindowAction(string Name);
        public DeleteWindowAction DeleteWindow;

        public delegate bool ClosingWindowAction(int ID);
        //Closing Window
        public ClosingWindowAction ClosingWindow;

        public delegate void RefreshPropertyGridDelegate(object obj);
        public RefreshPropertyGridDelegate RefreshPropertyGrid;

        public delegate void SelectionChangedDelegate(int ID);
        public SelectionChangedDelegate SelectionChanged;

        public delegate void KeyUpDelegate(System.Windows.Forms.KeyEventArgs e);
        public KeyUpDelegate KeyUpValue;
        #endregion

        //***Eventi***//
        public MdiMng()
        {
            InitializeComponent();
        }

        private void MdiMng_Load(object sender, System.EventArgs e)
        {
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MdiMng_KeyUp);
            this.Resize += new System.EventHandler(this.MdiMng_Resize);
        }

        //***Metodi***//
        public void OpenNewWindow()
        {
            int NewID = FindFirstFreeID();
            if (NewID == -1)
            {
                System.Windows.Forms.MessageBox.Show("Maximum allowed documents reached", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            Window w = new Window();
            w.Size = new System.Drawing.Size(this.Size.Width / 2, this.Size.Height / 2);
            w.Location = new System.Drawing.Point(NewID * 20, NewID * 20);
            w.SetID(NewID);
            w.SetName("New document " + NewID.ToString());
            w.Visible = true;

            w.Moving = new Window.MoveAction(WindowsMoving);
            w.Sizing = new Window.MoveAction(WindowsSizing);
            w.Selecting = new Window.SelectAction(SelectWindow);
            w.Closed = new Window.CloseAction(WindowsClosed);
            w.Closing = new Window.ClosingAction(WindowsClosing);
            w.Maximized = new Window.MaximizeAction(WindowsMaximize);
            w.Minimized = new Window.MinimizeAction(WindowsMinimize);
            w.RefreshPropertyGrid = new Window.RefreshPropertyGridDelegate(RefreshProperyGridChild);

            this.Controls.Add(w);

            SelectWindow(NewID);

            if (NewWindow != null)
            {
                NewWindow.Invoke(w.GetName(), w.GetID());
            }
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(NewID);
            }
        }

        public Window GetSelectedWindow() {
            return FindWindowByID(SelectedID);
        }

        private void MdiMng_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Window cw = GetSelectedWindow();
            if (cw == null) {
                return;
            }
            if (KeyUpValue != null)
            {
                KeyUpValue.Invoke(e);
            }
        }
        #region Funzioni Standard
        // *********************************************
        // ***Finestre/Pagine Funzioni uguali a Windows**
        // ************Funzioni Standard****************
        // *********************************************
        public void Cascade()
        {
            int h = 0;
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    h++;
                    ctrl.Location = new System.Drawing.Point(h * 15, h * 15);
                    ctrl.Size = new System.Drawing.Size(this.Width / 2, this.Height / 2);

                }
            }
        }

        public void TileVertical()
        {
            int TotalWindows = CountWindows();
            if (TotalWindows <= 0)
            {
                return;
            }

            double h = (double)this.Height / TotalWindows;
            double k = 0;
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    ctrl.Location = new System.Drawing.Point(0, (int)k);
                    k += h;
                    ctrl.Size = new System.Drawing.Size(this.Width, (int)h);
                }
            }
        }

        public void TileHorizontal()
        {
            int TotalWindows = CountWindows();
            if (TotalWindows <= 0)
            {
                return;
            }

            double h = (double)this.Width / TotalWindows;
            double k = 0;
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    ctrl.Location = new System.Drawing.Point((int)k, 0);
                    k += h;
                    ctrl.Size = new System.Drawing.Size((int)h, this.Height);
                }
            }
        }

        private void MdiMng_Resize(object sender, System.EventArgs e)
        {
            int NumFinestre = CountWindows();
            if (NumFinestre <= 0)
            {
                return;
            }

            int LarghezzaDisponibile = this.Width;
            int AltezzaDisponibile = this.Height;
            this.SuspendLayout();
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    if (ctrl.maximized == true)
                    {
                        ctrl.Size = new System.Drawing.Size(LarghezzaDisponibile, AltezzaDisponibile);
                    }
                    else
                    {
                        System.Drawing.Size d = ctrl.Size;
                        d = new System.Drawing.Size(d.Width, ctrl.Size.Height);

                        if (d.Width > LarghezzaDisponibile)
                        {
                            d.Width = LarghezzaDisponibile;
                        }
                        if (d.Height > AltezzaDisponibile)
                        {
                            d.Height = AltezzaDisponibile;
                        }
                        ctrl.Size = d;
                    }
                }
            }
            this.ResumeLayout();
        }
        #endregion

        #region Window Event
        // *********************************************
        // ***Azioni sulle Finestre                   ***
        // *********************************************
        private int FindFirstFreeID()
        {
            //Ogni finestra ha un suo ID
            //Trova il primo ID libero partendo da 1     
            int id, i;
            for (id = 1; id < 100; id++)
            {
                bool flagtrovato = false;
                // *********************************************
                // ***Trova eventuale finestra col medesimo ID ***
                // *********************************************
                for (i = 0; i < this.Controls.Count; i++)
                {
                    Window ctrl = this.Controls[i] as Window;
                    if (ctrl != null)
                    {
                        if (ctrl.GetID() == id)
                        {
                            flagtrovato = true;
                            break;
                        }
                    }
                }

                if (flagtrovato == false)
                {
                    // *********************************************
                    // ***nessuna finestra trovata, questo e' l'ID ***
                    // ***piu' piccolo libero                    ***
                    // *********************************************
                    return id;
                }
            }

            //Evitato il ciclo infinito
            return -1;


        }

        public Window[] GetAllWindows()
        {

            int NumFinestre = 0;
            int id, i;
            for (id = 1; id < 100; id++)
            {
                for (i = 0; i < this.Controls.Count; i++)
                {
                    Window ctrl = this.Controls[i] as Window;
                    if (ctrl != null && ctrl.GetID() == id)
                    {
                        NumFinestre++;
                    }
                }

            }

            Window[] RetArray = new Window[NumFinestre];
            NumFinestre = 0;
            for (id = 1; id < 100; id++)
            {
                for (i = 0; i < this.Controls.Count; i++)
                {
                    Window ctrl = this.Controls[i] as Window;
                    if (ctrl != null && ctrl.GetID() == id)
                    {
                        RetArray[NumFinestre] = ctrl;
                        NumFinestre++;
                    }
                }

            }

            return RetArray;
        }

        private void WindowsClosed(int ID)
        {
            Window ctrl = FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }

            ctrl.BringToFront();
            // *********************************************
            // ***Rimuovo il riferimento alla treeview!   ***
            // *********************************************
            if (DeleteWindow != null)
            {
                DeleteWindow.Invoke(ctrl.GetName());
            }
            // *********************************************
            // ***Rimuovo il controllo                    ***
            // *********************************************
            this.Controls.Remove(ctrl);
            ctrl.Dispose();

            if (CountWindows() >= 1)
            {
                SelectWindow(this.GetAllWindows()[0].GetID());
            }

            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this.SelectedID);
            }
        }

        private bool WindowsClosing(int ID)
        {
            Window ctrl = FindWindowByID(ID);
            if (ctrl == null)
            {
                return false;
            }
            ctrl.BringToFront();
            // *********************************************
            // ***Rimuovo il riferimento alla treeview!   ***
            // *********************************************
            bool Ret = true;
            if (ClosingWindow != null)
            {
                Ret = ClosingWindow.Invoke(ID);
            }
            if (Ret == true)
            {
                // *********************************************
                // ***Rimuovo il controllo                    ***
                // *********************************************
                this.Controls.Remove(ctrl);
                ctrl.Dispose();

                if (CountWindows() >= 1)
                {
                    SelectWindow(this.GetAllWindows()[0].GetID());
                }
            }
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this.SelectedID);
            }
            return Ret;
        }

        private void WindowsMaximize(int ID)
        {
            Window ctrl = this.FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }
            SelectWindow(ID);
            ctrl.BringToFront();
            System.Drawing.Size ns = new System.Drawing.Size(); System.Drawing.Point np = new System.Drawing.Point();
            np.X = 0; np.Y = 0;
            ns.Width = this.Width - np.X;
            ns.Height = this.Height - np.Y;
            ctrl.Size = ns;
            ctrl.Location = np;
            ctrl.maximized = true;

            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(ctrl.GetID());
            }
        }

        private void WindowsMinimize(int ID)
        {
            Window ctrl = this.FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }

            SelectWindow(ID);

            ctrl.BringToFront();
            System.Drawing.Size ns = new System.Drawing.Size(); System.Drawing.Point np = new System.Drawing.Point();
            ns.Width = 100;
            ns.Height = 50;
            np.X = ID * 20;
            np.Y = ID * 20;
            ctrl.Size = ns;
            ctrl.Location = np;
            ctrl.maximized = false;
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(ctrl.GetID());
            }
        }

        public void SelectWindow(int ID)
        {
            Window ctrl = this.FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }

            this.SelectedID = ID;
            SelectWindowI(ID);

            ctrl.BringToFront();

        }

        public void SelectWindow(string Name)
        {
            Window ctrl = this.FindWindowByName(Name);
            if (ctrl == null)
            {
                return;
            }

            this.SelectedID = ctrl.GetID();
            SelectWindowI(Name);

            ctrl.BringToFront();
        }

        private void SelectWindowI(int ID)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    ctrl.SelectWindow(ctrl.GetID() == ID);
                    if (SelectionChanged != null)
                    {
                        SelectionChanged.Invoke(ID);
                    }
                }
            }
        }

        private void SelectWindowI(string Name)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    ctrl.SelectWindow(ctrl.GetName() == Name);
                    if (SelectionChanged != null && ctrl.GetName() == Name)
                    {
                        SelectionChanged.Invoke(ctrl.GetID());
                    }
                }
            }
        }

        private void WindowsMoving(System.Drawing.Point offsett, int ID)
        {
            Window ctrl = this.FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }

            SelectWindow(ID);

            System.Drawing.Point np = new System.Drawing.Point(ctrl.Location.X + offsett.X, ctrl.Location.Y + offsett.Y);
            if (np.X > this.Width - 20)
            {
                np.X = this.Width - 20;
            }
            if (np.Y > this.Height - 20)
            {
                np.Y = this.Height - 20;
            }
            if (np.X < 0)
            {
                np.X = 0;
            }
            if (np.Y < 0)
            {
                np.Y = 0;
            }

            ctrl.Location = np;

            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(ctrl.GetID());
            }
        }


        private void WindowsSizing(System.Drawing.Point offsett, int ID)
        {
            Window ctrl = this.FindWindowByID(ID);
            if (ctrl == null)
            {
                return;
            }

            SelectWindow(ID);

            System.Drawing.Size NewSize = new System.Drawing.Size(ctrl.Size.Width + offsett.X, ctrl.Size.Height + offsett.Y);
            if (NewSize.Width > this.Width - ctrl.Location.X)
            {
                NewSize.Width = this.Width - ctrl.Location.X;
            }
            if (NewSize.Height > this.Height - ctrl.Location.Y)
            {
                NewSize.Height = this.Height - ctrl.Location.Y;
            }
            if (NewSize.Width < 100)
            {
                NewSize.Width = 100;
            }
            if (NewSize.Height < 50)
            {
                NewSize.Height = 50;
            }

            ctrl.Size = NewSize;

            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(ctrl.GetID());
            }
        }

        private Window FindWindowByID(int ID)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    if (ctrl.GetID() == ID)
                    {
                        return ctrl;
                    }
                }
            }
            return null;

        }

        private Window FindWindowByName(string Name)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    if (ctrl.GetName() == Name)
                    {
                        return ctrl;
                    }
                }
            }
            return null;

        }

        #endregion

        public int CountWindows()
        {
            int ret = 0;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Window ctrl = this.Controls[i] as Window;
                if (ctrl != null)
                {
                    ret++;
                }
            }

            return ret;
        }

        #region Propery Grid
        public void RefreshProperyGridChild(object obj)
        {
            if (RefreshPropertyGrid != null)
            {
                RefreshPropertyGrid.Invoke(obj);
            }
        }
        #endregion

    }
}
