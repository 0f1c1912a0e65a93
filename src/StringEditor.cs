/*
 * Shows one named text setting as a caption label beside a text box, and tells subscribers of
 * PropertyChangedEvent, with no arguments, whenever the box's text changes. The caption is set and
 * read through SetText and GetText, and the content through SetValue and GetValue. SetValue also
 * fires the event when it changes the text.
 */
namespace Norrarel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class StringEditor : UserControl
    {
        private IContainer components;
        public delegate void PropertyChangedDelegate();
        private PropertyChangedDelegate propertyChangedHandler;
        private bool disableforsetting;
        private Label label_PropertyName;
        private TextBox textBox_Value;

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

        public StringEditor()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string GetText()
        {
            return this.label_PropertyName.Text;
        }

        public string GetValue()
        {
            return this.textBox_Value.Text;
        }

        private void InitializeComponent()
        {
            this.label_PropertyName = new Label();
            this.textBox_Value = new TextBox();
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
            this.textBox_Value.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.textBox_Value.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_Value.Location = new Point(0xa2, 0);
            this.textBox_Value.Name = "textBox_Value";
            this.textBox_Value.Size = new Size(180, 20);
            this.textBox_Value.TabIndex = 1;
            this.textBox_Value.TextChanged += new EventHandler(this.textBox_Value_TextChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.textBox_Value);
            base.Controls.Add(this.label_PropertyName);
            base.Name = "StringEditor";
            base.Size = new Size(0x158, 0x16);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void SetText(string text)
        {
            this.disableforsetting = true;
            this.label_PropertyName.Text = text;
            this.disableforsetting = false;
        }

        public void SetValue(string value)
        {
            this.textBox_Value.Text = value;
        }

        public void SetValueReadOnly(bool read)
        {
            // ReadOnly blocks typing only, so SetValue still changes the text and fires the event.
            this.textBox_Value.ReadOnly = read;
        }

        private void textBox_Value_TextChanged(object sender, EventArgs e)
        {
            // This runs for user typing and for SetValue alike, because disableforsetting is set
            // only inside SetText.
            if (!this.disableforsetting && (this.propertyChangedHandler != null))
            {
                this.propertyChangedHandler();
            }
        }
    }
}
