using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace Norrarel
{
    #region Flowchart Userscontrol Lines

    // ---------------------------------------------------------------------------------------------  
    // ---- Start Class ----------------------------------------------------------------------------  
    public class UCustomSymbol : IShapeCommonInterface
    {
        #region Custruttore
        /// <summary>
        /// Inizializza una nuova istanza della classe UCustomSymbol.
        /// </summary>
        public UCustomSymbol()
        {
            this.AutoScroll = true;
            this.HScroll = false;
            InitializeComponent();
            this.Size = this.Size;
        }

        #endregion

        #region Funzioni di Lettura / Scrittura

        private void UCustomSymbol_Load(object sender, EventArgs e)
        {
        }

        protected override void UpdateContent()
        {
            this.textBox_description.Text = (_Shape as CustomSymbol).Description;
            base.UpdateContent();
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox_Properties = new System.Windows.Forms.GroupBox();
            this.label_description = new System.Windows.Forms.Label();
            this.textBox_description = new System.Windows.Forms.TextBox();
            this.groupBox_Properties.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Properties
            // 
            this.groupBox_Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Properties.AutoSize = true;
            this.groupBox_Properties.Controls.Add(this.label_description);
            this.groupBox_Properties.Controls.Add(this.textBox_description);
            this.groupBox_Properties.Location = new System.Drawing.Point(3, 682);
            this.groupBox_Properties.Name = "groupBox_Properties";
            this.groupBox_Properties.Size = new System.Drawing.Size(133, 115);
            this.groupBox_Properties.TabIndex = 2;
            this.groupBox_Properties.TabStop = false;
            this.groupBox_Properties.Text = "Dettagli";
            // 
            // label_description
            // 
            this.label_description.AutoSize = true;
            this.label_description.Location = new System.Drawing.Point(6, 19);
            this.label_description.Name = "label_description";
            this.label_description.Size = new System.Drawing.Size(62, 13);
            this.label_description.TabIndex = 0;
            this.label_description.Text = "Descrizione";
            // 
            // textBox_description
            // 
            this.textBox_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_description.Location = new System.Drawing.Point(5, 35);
            this.textBox_description.Multiline = true;
            this.textBox_description.Name = "textBox_description";
            this.textBox_description.ReadOnly = true;
            this.textBox_description.ShortcutsEnabled = false;
            this.textBox_description.Size = new System.Drawing.Size(117, 61);
            this.textBox_description.TabIndex = 4;
            // 
            // UCustomSymbol
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox_Properties);
            this.Name = "UCustomSymbol";
            this.Load += new System.EventHandler(this.UCustomSymbol_Load);
            this.Controls.SetChildIndex(this.groupBox_Properties, 0);
            this.groupBox_Properties.ResumeLayout(false);
            this.groupBox_Properties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox_Properties;
        private System.Windows.Forms.Label label_description;
        private System.Windows.Forms.TextBox textBox_description;

        #endregion
    }




    #region Stencil Graphmics

    public class ToolbarSymbolMng
    {
        #region Constructor

        public ToolbarSymbolMng(ToolStripPanel ts, int row)
        {
            _row = row;
            this.SetToolbar(ts);
            this.PopulateItems();
        }

        #endregion

        #region Private Members
        private ToolStripPanel MainToolstrip;
        private ToolStrip ts;
        private int _row;
        private System.Drawing.Rectangle dragBoxFromMouseDown;
        private string ComponentsDir = Application.StartupPath + "\\QuadroSymbols";

        #endregion

        #region Funzioni di Lettura / Scrittura
        public void SetToolbar(ToolStripPanel tsp)
        {
            if (tsp != null)
                MainToolstrip = tsp;
        }


        public void SetVisibility(bool visible)
        {
            ts.Visible = visible;
        }
        #endregion

        #region Populate

        public void PopulateItems()
        {
            // First clear all existing items in the toolbar.
            if (ts == null)
            {
                ts = new ToolStrip();
            }
            else
            {
                ts.Items.Clear();
            }

            ts.AllowDrop = true;
            ts.ImageScalingSize = new System.Drawing.Size(25, 25);
            ts.AutoSize = true;
            ts.ShowItemToolTips = true;
            ts.AllowMerge = true;
            ts.Name = "customquadrosymbols";

            if (System.IO.Directory.Exists(ComponentsDir))
            {
                string[] files = System.IO.Directory.GetFiles(ComponentsDir, "*.eqm", SearchOption.AllDirectories);
                if (files.Length > 0)
                {
                    Stream myStreamSource;
                    System.Runtime.Serialization.IFormatter formatter;
                    foreach (string file in files)
                    {
                        try
                        {
                            myStreamSource = File.OpenRead(file);
                            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            formatter.Binder = new SymbolBinder();
                            DeSerializeThis(myStreamSource, ref formatter, ref ts);
                            myStreamSource.Close();
                        }
                        catch
                        {
                        }

                    }
                }
            }
            MainToolstrip.Join(ts, _row);
            
        }

        private sealed class SymbolBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(typeName + ", " + assemblyName);
                if (t == null || !IsAllowed(t))
                    throw new System.Runtime.Serialization.SerializationException(typeName);
                return t;
            }

            private static bool IsAllowed(Type t)
            {
                if (t.IsArray)
                    return IsAllowed(t.GetElementType());
                if (t.IsGenericType)
                {
                    foreach (Type a in t.GetGenericArguments())
                        if (!IsAllowed(a))
                            return false;
                    t = t.GetGenericTypeDefinition();
                    if (t == typeof(Nullable<>) || (t.Namespace == "System.Collections.Generic" && t.Assembly == typeof(object).Assembly))
                        return true;
                }
                return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                    || t == typeof(TimeSpan) || t == typeof(Guid)
                    || t.Assembly == typeof(QuadroCustomTag).Assembly || t.Assembly == typeof(Bitmap).Assembly;
            }
        }

        private void DeSerializeThis(Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, ref ToolStrip tsmain)
        {
            QuadroCustomTag TagModel = null;
            try
            {
                TagModel = (QuadroCustomTag)formatter.Deserialize(myStream);
            }
            catch
            {
                return;
            }
            String TagName = TagModel.name;
            String TagDescription = TagModel.text;

            if (TagModel.ComponentSymbol != null)
            {
                CImage I = new CImage();

                ToolStripButton nuovobottone = new ToolStripButton(TagName);
                nuovobottone.ToolTipText = TagDescription;
                nuovobottone.Text = TagName;
                nuovobottone.Name = TagName;
                nuovobottone.AutoToolTip = true;
                nuovobottone.AutoSize = true;
                nuovobottone.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                nuovobottone.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                nuovobottone.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                nuovobottone.AllowDrop = true;
                this.RegisterButton(nuovobottone);
                nuovobottone.Tag = TagModel;


                System.Drawing.Image myImage = TagModel.ComponentSymbol;
                System.Drawing.Bitmap smaller = new Bitmap(myImage);
                I.Resize(ref smaller, 25, 25, 0);

                nuovobottone.ImageScaling = ToolStripItemImageScaling.None;
                nuovobottone.TextImageRelation = TextImageRelation.ImageAboveText;
                nuovobottone.Overflow = ToolStripItemOverflow.AsNeeded;
                nuovobottone.TextDirection = ToolStripTextDirection.Horizontal;
                


                nuovobottone.Image = smaller;
                ts.Items.Add(nuovobottone);
            }
        }
        #region Drag&Drop

        private void RegisterButton(ToolStripButton tb)
        {
            tb.MouseDown += new MouseEventHandler(this.tb_MouseDown);
            tb.MouseMove += new MouseEventHandler(this.tb_MouseMove);
            tb.MouseUp += new MouseEventHandler(this.tb_MouseUp);
            tb.GiveFeedback += new GiveFeedbackEventHandler(tb_GiveFeedback);
        }

        void tb_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
                Cursor.Current = Cursors.Arrow;
            else
                Cursor.Current = Cursors.No;
        }

        private void tb_MouseUp(object sender, MouseEventArgs e)
        {
            // Reset the drag rectangle when the mouse button is raised.
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        private System.Drawing.Point screenOffset = System.Drawing.Point.Empty;
        private void tb_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                dragBoxFromMouseDown != Rectangle.Empty &&
                !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                screenOffset = SystemInformation.WorkingArea.Location;
                ToolStripButton tb = sender as ToolStripButton;

                tb.Owner.DoDragDrop(tb.Tag, DragDropEffects.All | DragDropEffects.Link | DragDropEffects.Scroll);
            }
        }

        private void tb_MouseDown(object sender, MouseEventArgs e)
        {
            // Remember the point where the mouse down occurred. 
            // The DragSize indicates the size that the mouse can move 
            // before a drag event should be started.
            Size dragSize = SystemInformation.DragSize;
            // Create a rectangle using the DragSize, with the mouse position being
            // at the center of the rectangle.
            this.dragBoxFromMouseDown = new Rectangle(new Point(
                                                                e.X - (dragSize.Width / 2),
                                                                e.Y - (dragSize.Height / 2)),
                                                      dragSize);
            // If the mouse moves outside the rectangle, start the drag.
        }

        #endregion

        #endregion
    }

    #endregion
    // ------------------------------------------------------------------------------------------------  
    // ---- End Class -----------------------------------------------------------------------------------  

    // ------------------------------------------------------------------------------------------------  
    // ---- Start Class ---------------------------------------------------------------------------------  
    // ---- This class consists of the sourcecode to work with strings  ---------------------------------  
    public class StringDrawer
    {
        // Constructor  
        //----------------------------------  
        public StringDrawer()
        {
        }

        // Draws a string on a graphic to the given Position  
        public Size DrawString(Graphics g,
                               string str,
                               Point StartingLocation,
                               System.Drawing.Font font)
        {
            // Do not draw if the graphic is not correctly provided.  
            if (g == null)
                return new Size();
            if (font == null)
                return new Size();
            if (str == "")
                return new Size();

            // Draw the string  
            g.DrawString(str, font, System.Drawing.Brushes.Black, StartingLocation);

            // Determine the size that the String will take and give it back as the result  
            SizeF size = g.MeasureString(str, font);

            // The MeasureString is generating double as a result that is to big sometimes.  
            // Because of this we create a rough estimation and take the next bigger integer value to give it back.  
            return new Size((int)System.Math.Ceiling(size.Width),
                             (int)System.Math.Ceiling(size.Height));
        }

        // Measure a string on a graphic to the given Position  
        public Size MeasureString(Graphics g,
                               string str,
                               System.Drawing.Font font)
        {
            // Do not measure if the graphic is not correctly provided.  
            if (g == null)
                return new Size();
            if (font == null)
                return new Size();
            if (str == "")
                return new Size();

            // Determine the size that the String will take and give it back as the result  
            SizeF size = g.MeasureString(str, font);

            // The MeasureString is generating double as a result that is to big sometimes.  
            // Because of this we create a rough estimation and take the next bigger integer value to give it back.  
            return new Size((int)System.Math.Ceiling(size.Width),
                             (int)System.Math.Ceiling(size.Height));
        }
    }
    // ---- End Class ------------------------------------------------------------------------------------  
    #endregion
}
