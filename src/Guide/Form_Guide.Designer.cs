namespace Norrarel.Guide
{
    public class Form_Guide : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variabile di progettazione richiesta.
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

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.uGuide1 = new UGuide();
            this.SuspendLayout();
            // 
            // uGuide1
            // 
            this.uGuide1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uGuide1.Location = new System.Drawing.Point(0, 0);
            this.uGuide1.Name = "uGuide1";
            this.uGuide1.Size = new System.Drawing.Size(792, 574);
            this.uGuide1.TabIndex = 0;
            this.uGuide1.Load += new System.EventHandler(this.uGuide1_Load);
            // 
            // Form_Guide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 574);
            this.Controls.Add(this.uGuide1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(494, 417);
            this.Name = "Form_Guide";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Guida";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private UGuide uGuide1;

        public Form_Guide()
        {
            InitializeComponent();

            this.uGuide1.FinishSearch+= new UGuide.FinishSearchDelegate(uGuide1_FinishSearch);
            this.uGuide1.CancelSearch += new UGuide.CancelSearchDelegate(uGuide1_CancelSearch);
        }

        private void uGuide1_CancelSearch()
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void uGuide1_FinishSearch()
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        public void ShowGuideTopic(Topic topic)
        {
            if (topic != null)
            {
                if (topic.SearchType == SearchMethod.Normal)
                {
                    this.Cursor = System.Windows.Forms.Cursors.AppStarting;
                }
            }
            uGuide1.ShowGuideTopic(topic);
        }

        private void uGuide1_Load(object sender, System.EventArgs e)
        {

        }
    }
}
