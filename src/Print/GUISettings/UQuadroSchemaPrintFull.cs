/*
 * A WinForms panel that owns one QuadroPrintSettings object and lets the user edit its page
 * offset. Page images come from whichever handler is attached to QuadroSchemaPrintEvent. GetPages
 * passes those images on. GetPageCount renders them once, counts and disposes them, and caches the
 * count until PageCountRefresh clears it. Editing the offset writes it into the settings and
 * raises RefreshNumerationEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel.Print.GUISettings
{
    public class UQuadroSchemaPrintFull : UserControl, CommonPrintInterface
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private NumericUpDown numericUpDown_PageOffsett;

        private QuadroPrintSettings _PrintSettings;

        public delegate void RefreshNumerationDelegate();

        /// <summary>
        /// -1 marks the count as unknown, and only then does GetPageCount render pages.
        /// </summary>
        private int _pageCount = -1;

        public delegate List<Bitmap> QuadroSchemaPrintDelegate(QuadroPrintSettings printsettings,
                                                               Rectangle PageSize);

        public UQuadroSchemaPrintFull()
        {
            InitializeComponent();
            
            _PrintSettings = new QuadroPrintSettings();
            _PrintSettings.StretchToFit = false;

            // Copies the offset into the spinner; nothing can have subscribed to the events yet,
            // so no renumbering is requested.
            UpdateDocument();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            label1 = new Label();
            numericUpDown_PageOffsett = new NumericUpDown();
            groupBox1.SuspendLayout();
            ((ISupportInitialize) numericUpDown_PageOffsett).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(numericUpDown_PageOffsett);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(188, 134);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Impostazioni elemento";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(73, 22);
            label1.Name = "label1";
            label1.Size = new Size(38, 13);
            label1.TabIndex = 4;
            label1.Text = "Offsett";
            // 
            // numericUpDown_PageOffsett
            // 
            numericUpDown_PageOffsett.Location = new Point(6, 19);
            numericUpDown_PageOffsett.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numericUpDown_PageOffsett.Name = "numericUpDown_PageOffsett";
            numericUpDown_PageOffsett.Size = new Size(61, 20);
            numericUpDown_PageOffsett.TabIndex = 3;
            numericUpDown_PageOffsett.ValueChanged += new EventHandler(numericUpDown_PageOffsett_ValueChanged);
            // 
            // UQuadroSchemaPrintFull
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "UQuadroSchemaPrintFull";
            Size = new Size(198, 144);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize) numericUpDown_PageOffsett).EndInit();
            ResumeLayout(false);
        }

        public event RefreshNumerationDelegate RefreshNumerationEvent;

        public event QuadroSchemaPrintDelegate QuadroSchemaPrintEvent;

        public QuadroPrintSettings PrintSettings
        {
            get { return _PrintSettings; }
        }

        public int GetPageCount(Rectangle PageSize)
        {
            // With no handler, or a handler that returns null, -1 stays cached and is returned.
            if (_pageCount == -1)
                if (QuadroSchemaPrintEvent != null)
                {
                    List<Bitmap> t = QuadroSchemaPrintEvent(_PrintSettings, PageSize);

                    if (t != null)
                    {
                        _pageCount = t.Count;
                        foreach (Bitmap p in t)
                        {
                            // The bitmaps are only needed for counting, so they are released here.
                            p.Dispose();
                        }
                        t.Clear();
                    }

                    return _pageCount;
                }
                else
                    return _pageCount;
            else
                return _pageCount;
        }

        public List<Bitmap> GetPages(Rectangle PageSize)
        {
            // With no handler this empty list is returned; a handler returning null makes the
            // result null.
            List<Bitmap> tmp = new List<Bitmap>();

            if (QuadroSchemaPrintEvent != null)
                tmp = QuadroSchemaPrintEvent(_PrintSettings, PageSize);

            return tmp;
        }

        public void PageCountRefresh()
        {
            _pageCount = -1;
        }

        public int GetPageOffsett()
        {
            return _PrintSettings.PageOffsett;
        }

        public void UpdateDocument()
        {
            numericUpDown_PageOffsett.Value = _PrintSettings.PageOffsett;   
        }

        private void numericUpDown_PageOffsett_ValueChanged(object sender, EventArgs e)
        {
            // The spinner allows whole numbers from 0 to 1000, so the cast cannot overflow.
            _PrintSettings.PageOffsett = (int) numericUpDown_PageOffsett.Value;

            if (RefreshNumerationEvent != null)
                RefreshNumerationEvent();
        }
    }
}
