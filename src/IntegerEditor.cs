/*
 * Shows one named integer setting as a caption label beside a spin box, and tells subscribers of
 * PropertyChangedEvent when the spin box value changes. Callers set the caption, range and value
 * through the Set methods and read them back through the Get methods. The event has no arguments,
 * and it fires for any change to the value, including one made by SetValue or by a range change
 * that clamps the value.
 */
namespace Norrarel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class IntegerEditor : UserControl
    {
        private IContainer components;
        private Label label_PropertyName;
        private NumericUpDown numericUpDown_Value;
        public delegate void PropertyChangedDelegate();
        private PropertyChangedDelegate propertyChangedHandler;
        private bool disableforsetting;

        public event PropertyChangedDelegate PropertyChangedEvent
        {
            add
            {
                // Delegate.Combine returns value itself when no handler is stored yet, so the
                // first subscription needs no null check.
                this.propertyChangedHandler = (PropertyChangedDelegate) Delegate.Combine(this.propertyChangedHandler, value);
            }
            remove
            {
                this.propertyChangedHandler = (PropertyChangedDelegate) Delegate.Remove(this.propertyChangedHandler, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_PropertyName = new Label();
            this.numericUpDown_Value = new NumericUpDown();
            this.numericUpDown_Value.BeginInit();
            base.SuspendLayout();
            this.label_PropertyName.AutoEllipsis = true;
            this.label_PropertyName.BackColor = Color.White;
            this.label_PropertyName.BorderStyle = BorderStyle.FixedSingle;
            this.label_PropertyName.FlatStyle = FlatStyle.Flat;
            this.label_PropertyName.Location = new Point(1, 0);
            this.label_PropertyName.Name = "label_PropertyName";
            this.label_PropertyName.Size = new Size(160, 20);
            this.label_PropertyName.TabIndex = 0;
            this.label_PropertyName.Text = "string";
            this.numericUpDown_Value.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.numericUpDown_Value.BorderStyle = BorderStyle.FixedSingle;
            this.numericUpDown_Value.Location = new Point(0xa2, 0);
            this.numericUpDown_Value.Name = "numericUpDown_Value";
            this.numericUpDown_Value.Size = new Size(0xb3, 20);
            this.numericUpDown_Value.TabIndex = 1;
            this.numericUpDown_Value.ValueChanged += new EventHandler(this.numericUpDown_Value_ValueChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.numericUpDown_Value);
            base.Controls.Add(this.label_PropertyName);
            base.Name = "IntegerEditor";
            base.Size = new Size(0x158, 0x16);
            this.numericUpDown_Value.EndInit();
            base.ResumeLayout(false);
        }

        public IntegerEditor()
        {
            this.InitializeComponent();
        }

        public decimal GetMaxValue()
        {
            return this.numericUpDown_Value.Maximum;
        }

        public decimal GetMinValue()
        {
            return this.numericUpDown_Value.Minimum;
        }

        public string GetText()
        {
            return this.label_PropertyName.Text;
        }

        public decimal GetValue()
        {
            return this.numericUpDown_Value.Value;
        }

        private void numericUpDown_Value_ValueChanged(object sender, EventArgs e)
        {
            // Subscribers learn only that the value changed, so they must call GetValue to read
            // it.
            if (!this.disableforsetting && (this.propertyChangedHandler != null))
            {
                this.propertyChangedHandler();
            }
        }

        public void SetMaxValue(decimal value)
        {
            this.numericUpDown_Value.Maximum = value;
        }

        public void SetMinValue(decimal value)
        {
            this.numericUpDown_Value.Minimum = value;
        }

        public void SetText(string text)
        {
            this.disableforsetting = true;
            this.label_PropertyName.Text = text;
            this.disableforsetting = false;
        }

        public void SetValue(decimal value)
        {
            // NumericUpDown throws ArgumentOutOfRangeException if value lies outside
            // Minimum..Maximum, so set the range first. disableforsetting is not raised here, so a
            // real change fires PropertyChangedEvent.
            this.numericUpDown_Value.Value = value;
        }

        public void SetValueReadOnly(bool read)
        {
            this.numericUpDown_Value.ReadOnly = read;
        }
    }
}
