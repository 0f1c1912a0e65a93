/*
 * Holds the page offset for a relations-tree print and gets pages from the handler on
 * QuadroRelationTreePrintTree, passing its own QuadroPrintSettings object with StretchToFit false.
 * The only control is the offset box, which writes PageOffsett and raises RefreshNumerationEvent.
 * GetPageCount caches its result in _pageCount, with -1 meaning not yet counted, and
 * PageCountRefresh clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace Norrarel.Print.GUISettings
{
    public class UQuadroRelationsTreePrintFull : UserControl, CommonPrintInterface
    {
        public delegate void RefreshNumerationDelegate();
        public event RefreshNumerationDelegate RefreshNumerationEvent;

        /// <summary>
        /// Only PageCountRefresh resets this; the offset handler leaves it alone.
        /// </summary>
        private int _pageCount = -1;

        private QuadroPrintSettings _PrintSettings;
        public QuadroPrintSettings PrintSettings { get { return _PrintSettings; } }

        public delegate List<Bitmap> QuadroRelationTreePrintDelegate(QuadroPrintSettings printsettings, Rectangle PageSize);
        public event QuadroRelationTreePrintDelegate QuadroRelationTreePrintTree;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private NumericUpDown numericUpDown_PageOffsett;

        public UQuadroRelationsTreePrintFull()
        {
            InitializeComponent();
            _PrintSettings = new QuadroPrintSettings();
            _PrintSettings.StretchToFit = false;
            UpdateDocument();
        }

        /// <summary>
        /// Renders all pages to count them, then disposes them. With no subscriber, or a null list,
        /// -1 is returned and stays cached, so the next call renders again.
        /// </summary>
        public int GetPageCount(Rectangle PageSize)
        {
            if (_pageCount == -1)
            {
                if (QuadroRelationTreePrintTree != null)
                {
                    List<Bitmap> imagepages = QuadroRelationTreePrintTree(_PrintSettings, PageSize);
                    if (imagepages != null)
                    {
                        _pageCount = imagepages.Count;
                        foreach (Bitmap i in imagepages) { i.Dispose(); }
                        imagepages.Clear();
                    }



                    return _pageCount;
                }
                else
                {
                    return _pageCount;
                }
            }
            else
            {
                return _pageCount;
            }

        }

        /// <summary>
        /// The caller owns and must dispose the returned bitmaps. With no subscriber the result is
        /// an empty list; a null from the handler comes back as null.
        /// </summary>
        public List<Bitmap> GetPages(Rectangle PageSize)
        {
            List<Bitmap> imagepages = new List<Bitmap>();

            if (QuadroRelationTreePrintTree != null)
            {
                imagepages = QuadroRelationTreePrintTree(_PrintSettings, PageSize);
            }

            return imagepages;
        }

        /// <summary>
        /// The cache does not record PageSize, so call this whenever the page rectangle changes.
        /// </summary>
        public void PageCountRefresh()
        {
            _pageCount = -1;
        }

        public int GetPageOffsett()
        {
            return _PrintSettings.PageOffsett;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException if PageOffsett is outside 0 to 1000.
        /// </summary>
        public void UpdateDocument()
        {
            numericUpDown_PageOffsett.Value = _PrintSettings.PageOffsett;
        }

        /// <summary>
        /// Raises only RefreshNumerationEvent and keeps the cached page count.
        /// </summary>
        private void numericUpDown_PageOffsett_ValueChanged(object sender, EventArgs e)
        {
            _PrintSettings.PageOffsett = (int)numericUpDown_PageOffsett.Value;
            if (RefreshNumerationEvent != null)
            {
                RefreshNumerationEvent();
            }
        }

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
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.numericUpDown_PageOffsett = new NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown_PageOffsett);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(188, 134);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impostazioni elemento";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(73, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Offsett";
            // 
            // numericUpDown_PageOffsett
            // 
            this.numericUpDown_PageOffsett.Location = new Point(6, 19);
            this.numericUpDown_PageOffsett.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown_PageOffsett.Name = "numericUpDown_PageOffsett";
            this.numericUpDown_PageOffsett.Size = new Size(61, 20);
            this.numericUpDown_PageOffsett.TabIndex = 3;
            this.numericUpDown_PageOffsett.ValueChanged += new EventHandler(this.numericUpDown_PageOffsett_ValueChanged);
            // 
            // UQuadroRelationsTreePrintFull
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UQuadroSchemaPrintFull";
            this.Size = new Size(198, 144);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_PageOffsett)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
