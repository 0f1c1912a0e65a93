namespace Norrarel.Trial
{
    partial class Form_Registration
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Label label_Serial;
        private System.Windows.Forms.TextBox textBox_Serial;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label_Society;
        private System.Windows.Forms.TextBox textBox_Society;
        private System.Windows.Forms.Label label_Code;
        private System.Windows.Forms.TextBox textBox_Code;
        private System.Windows.Forms.Button button_Activate;
        private System.Windows.Forms.Button button_Trial;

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
            this.label_Info = new System.Windows.Forms.Label();
            this.label_Serial = new System.Windows.Forms.Label();
            this.textBox_Serial = new System.Windows.Forms.TextBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Society = new System.Windows.Forms.Label();
            this.textBox_Society = new System.Windows.Forms.TextBox();
            this.label_Code = new System.Windows.Forms.Label();
            this.textBox_Code = new System.Windows.Forms.TextBox();
            this.button_Activate = new System.Windows.Forms.Button();
            this.button_Trial = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Info
            // 
            this.label_Info.Location = new System.Drawing.Point(12, 9);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(360, 30);
            this.label_Info.TabIndex = 0;
            this.label_Info.Text = "Per attivare il prodotto inviare il numero di serie al fornitore e inserire il codice di attivazione ricevuto.";
            // 
            // label_Serial
            // 
            this.label_Serial.AutoSize = true;
            this.label_Serial.Location = new System.Drawing.Point(12, 48);
            this.label_Serial.Name = "label_Serial";
            this.label_Serial.Size = new System.Drawing.Size(84, 13);
            this.label_Serial.TabIndex = 1;
            this.label_Serial.Text = "Numero di serie:";
            // 
            // textBox_Serial
            // 
            this.textBox_Serial.Location = new System.Drawing.Point(140, 45);
            this.textBox_Serial.Name = "textBox_Serial";
            this.textBox_Serial.ReadOnly = true;
            this.textBox_Serial.Size = new System.Drawing.Size(232, 20);
            this.textBox_Serial.TabIndex = 2;
            this.textBox_Serial.TabStop = false;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(12, 77);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(38, 13);
            this.label_Name.TabIndex = 3;
            this.label_Name.Text = "Nome:";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(140, 74);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(232, 20);
            this.textBox_Name.TabIndex = 4;
            // 
            // label_Society
            // 
            this.label_Society.AutoSize = true;
            this.label_Society.Location = new System.Drawing.Point(12, 106);
            this.label_Society.Name = "label_Society";
            this.label_Society.Size = new System.Drawing.Size(46, 13);
            this.label_Society.TabIndex = 5;
            this.label_Society.Text = "Società:";
            // 
            // textBox_Society
            // 
            this.textBox_Society.Location = new System.Drawing.Point(140, 103);
            this.textBox_Society.Name = "textBox_Society";
            this.textBox_Society.Size = new System.Drawing.Size(232, 20);
            this.textBox_Society.TabIndex = 6;
            // 
            // label_Code
            // 
            this.label_Code.AutoSize = true;
            this.label_Code.Location = new System.Drawing.Point(12, 135);
            this.label_Code.Name = "label_Code";
            this.label_Code.Size = new System.Drawing.Size(111, 13);
            this.label_Code.TabIndex = 7;
            this.label_Code.Text = "Codice di attivazione:";
            // 
            // textBox_Code
            // 
            this.textBox_Code.Location = new System.Drawing.Point(140, 132);
            this.textBox_Code.Name = "textBox_Code";
            this.textBox_Code.Size = new System.Drawing.Size(232, 20);
            this.textBox_Code.TabIndex = 8;
            // 
            // button_Activate
            // 
            this.button_Activate.Location = new System.Drawing.Point(297, 170);
            this.button_Activate.Name = "button_Activate";
            this.button_Activate.Size = new System.Drawing.Size(75, 23);
            this.button_Activate.TabIndex = 9;
            this.button_Activate.Text = "Attiva";
            this.button_Activate.UseVisualStyleBackColor = true;
            this.button_Activate.Click += new System.EventHandler(this.button_Activate_Click);
            // 
            // button_Trial
            // 
            this.button_Trial.Location = new System.Drawing.Point(216, 170);
            this.button_Trial.Name = "button_Trial";
            this.button_Trial.Size = new System.Drawing.Size(75, 23);
            this.button_Trial.TabIndex = 10;
            this.button_Trial.Text = "Prova";
            this.button_Trial.UseVisualStyleBackColor = true;
            this.button_Trial.Click += new System.EventHandler(this.button_Trial_Click);
            // 
            // Form_Registration
            // 
            this.AcceptButton = this.button_Activate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 205);
            this.Controls.Add(this.button_Trial);
            this.Controls.Add(this.button_Activate);
            this.Controls.Add(this.textBox_Code);
            this.Controls.Add(this.label_Code);
            this.Controls.Add(this.textBox_Society);
            this.Controls.Add(this.label_Society);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.textBox_Serial);
            this.Controls.Add(this.label_Serial);
            this.Controls.Add(this.label_Info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Registration";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attivazione prodotto";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
