/*
 * Hosts a fixed-size dialog where the user picks either a solid color or a two-color linear
 * gradient, sees it filled into a sample path, and gets the result back as a brush. A caller loads
 * the dialog with SetBrush and SetFill, shows it, and after the Ok button has set DialogResult to
 * OK reads GetBrush, GetAngle and GetFill. The current brush lives in _SelectedBrush. Each control
 * handler rebuilds it from the picture-box colors and numeric fields through ConstructSolid or
 * ConstructGradient, then repaints the preview. Three color picker windows, one per color slot,
 * send colors back through ColorSelected events. The initializing flag stops gradient rebuilds
 * while SetBrush pushes a brush's values into the controls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Gestione della dialog per la selezione del brush associato ad una geometria.
	/// </summary>
	public class FormBrushSelector : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the solid-color controls. It sits almost on top of panel_Gradient, and only one of
		/// the two panels is visible at a time.
		/// </summary>
		private System.Windows.Forms.Panel panel_SoldiBrush;
		private System.Windows.Forms.Panel panel_Gradient;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// The back colors of this picture box and the two gradient picture boxes are the color
		/// state itself: ConstructSolid and ConstructGradient read their colors from these
		/// BackColor values, not from the pickers.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox_Color;
		private System.Windows.Forms.Button button_SolidColor;
		private System.Windows.Forms.RadioButton radioButton_Gradient;
		private System.Windows.Forms.RadioButton radioButton_Solid;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox_Preview;
		private System.Windows.Forms.Button button_Ok;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.PictureBox pictureBox_GradientColor1;
		private System.Windows.Forms.Button button_SelectGradientColor1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.PictureBox pictureBox_GradientColor2;
		private System.Windows.Forms.Button button_SelectGradientColor2;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Height of the gradient rectangle, despite the Bottom name; numericUpDown_GradientRight
		/// is likewise its width.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_GradientBottom;
		private System.Windows.Forms.NumericUpDown numericUpDown_GradientRight;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Top edge of the gradient rectangle; numericUpDown_GradientLeft is its left edge.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_GradientUp;
		private System.Windows.Forms.NumericUpDown numericUpDown_GradientLeft;
		private System.Windows.Forms.CheckBox checkBox_Fill;
		/// <summary>
		/// The brush currently shown in the preview and owned by this dialog. ConstructSolid and
		/// ConstructGradient dispose it before replacing it, so callers only ever receive clones
		/// through GetBrush. It stays null after construction until SetBrush runs or a mode radio
		/// button changes.
		/// </summary>
		private System.Drawing.Brush _SelectedBrush;
		/// <summary>
		/// Sample figure (curve, circle, line and text) filled with the current brush in the
		/// preview; built once in InitializeFields.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath gp;
		/// <summary>
		/// One color picker window per color slot, created once and reused, so each keeps its own
		/// current color between openings.
		/// </summary>
		private FormColors fcsolid;
		private FormColors fcgradient1;
		private FormColors fcgradient2;
		private GroupBox groupBox7;
		private Label label6;
		private NumericUpDown numericUpDown_Angle;
		/// <summary>
		/// True only inside SetBrush; makes ConstructGradient return early so control change events
		/// fired while loading a brush do not overwrite it.
		/// </summary>
		private bool initializing;

		/// <summary>
		/// The picker windows are separate forms that are not in components, so they are disposed
		/// here explicitly along with the designer container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
				if ( fcsolid != null ) fcsolid.Dispose();
				if ( fcgradient1 != null ) fcgradient1.Dispose();
				if ( fcgradient2 != null ) fcgradient2.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
        this.panel_SoldiBrush = new System.Windows.Forms.Panel();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.pictureBox_Color = new System.Windows.Forms.PictureBox();
        this.button_SolidColor = new System.Windows.Forms.Button();
        this.panel_Gradient = new System.Windows.Forms.Panel();
        this.groupBox7 = new System.Windows.Forms.GroupBox();
        this.label6 = new System.Windows.Forms.Label();
        this.numericUpDown_Angle = new System.Windows.Forms.NumericUpDown();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.numericUpDown_GradientBottom = new System.Windows.Forms.NumericUpDown();
        this.numericUpDown_GradientRight = new System.Windows.Forms.NumericUpDown();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.numericUpDown_GradientUp = new System.Windows.Forms.NumericUpDown();
        this.numericUpDown_GradientLeft = new System.Windows.Forms.NumericUpDown();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.pictureBox_GradientColor2 = new System.Windows.Forms.PictureBox();
        this.button_SelectGradientColor2 = new System.Windows.Forms.Button();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.pictureBox_GradientColor1 = new System.Windows.Forms.PictureBox();
        this.button_SelectGradientColor1 = new System.Windows.Forms.Button();
        this.radioButton_Gradient = new System.Windows.Forms.RadioButton();
        this.radioButton_Solid = new System.Windows.Forms.RadioButton();
        this.button_Cancel = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
        this.button_Ok = new System.Windows.Forms.Button();
        this.checkBox_Fill = new System.Windows.Forms.CheckBox();
        // Layout and initialization are suspended for every container and control here and resumed
        // in the same set at the end, so the property assignments below take effect as one batch.
        this.panel_SoldiBrush.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).BeginInit();
        this.panel_Gradient.SuspendLayout();
        this.groupBox7.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Angle)).BeginInit();
        this.groupBox6.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientBottom)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientRight)).BeginInit();
        this.groupBox5.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientUp)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientLeft)).BeginInit();
        this.groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_GradientColor2)).BeginInit();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_GradientColor1)).BeginInit();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
        this.SuspendLayout();
        // 
        // panel_SoldiBrush
        // 
        this.panel_SoldiBrush.Controls.Add(this.groupBox2);
        // The solid panel at x 193 and the gradient panel at x 199 overlap. The radio handlers and
        // InitializeFields switch between them through Visible.
        this.panel_SoldiBrush.Location = new System.Drawing.Point(193, 2);
        this.panel_SoldiBrush.Name = "panel_SoldiBrush";
        this.panel_SoldiBrush.Size = new System.Drawing.Size(197, 390);
        this.panel_SoldiBrush.TabIndex = 15;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.pictureBox_Color);
        this.groupBox2.Controls.Add(this.button_SolidColor);
        this.groupBox2.Location = new System.Drawing.Point(9, 3);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(185, 73);
        this.groupBox2.TabIndex = 3;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Color";
        // 
        // pictureBox_Color
        // 
        this.pictureBox_Color.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        this.pictureBox_Color.Location = new System.Drawing.Point(126, 19);
        this.pictureBox_Color.Name = "pictureBox_Color";
        this.pictureBox_Color.Size = new System.Drawing.Size(44, 41);
        this.pictureBox_Color.TabIndex = 3;
        this.pictureBox_Color.TabStop = false;
        // 
        // button_SolidColor
        // 
        this.button_SolidColor.Location = new System.Drawing.Point(17, 19);
        this.button_SolidColor.Name = "button_SolidColor";
        this.button_SolidColor.Size = new System.Drawing.Size(75, 23);
        this.button_SolidColor.TabIndex = 2;
        this.button_SolidColor.Text = "Select";
        this.button_SolidColor.UseVisualStyleBackColor = true;
        this.button_SolidColor.Click += new System.EventHandler(this.button_SolidColor_Click);
        // 
        // panel_Gradient
        // 
        this.panel_Gradient.Controls.Add(this.groupBox7);
        this.panel_Gradient.Controls.Add(this.groupBox6);
        this.panel_Gradient.Controls.Add(this.groupBox5);
        this.panel_Gradient.Controls.Add(this.groupBox4);
        this.panel_Gradient.Controls.Add(this.groupBox3);
        this.panel_Gradient.Location = new System.Drawing.Point(199, 2);
        this.panel_Gradient.Name = "panel_Gradient";
        this.panel_Gradient.Size = new System.Drawing.Size(197, 377);
        this.panel_Gradient.TabIndex = 10;
        // 
        // groupBox7
        // 
        this.groupBox7.Controls.Add(this.label6);
        this.groupBox7.Controls.Add(this.numericUpDown_Angle);
        this.groupBox7.Location = new System.Drawing.Point(6, 317);
        this.groupBox7.Name = "groupBox7";
        this.groupBox7.Size = new System.Drawing.Size(185, 57);
        this.groupBox7.TabIndex = 8;
        this.groupBox7.TabStop = false;
        this.groupBox7.Text = "Angolo";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(6, 21);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(32, 13);
        this.label6.TabIndex = 2;
        this.label6.Text = "Gradi";
        // 
        // numericUpDown_Angle
        // 
        this.numericUpDown_Angle.Location = new System.Drawing.Point(50, 19);
        // Angle in degrees, 0 to 360, starting at 45; it is passed straight to the
        // LinearGradientBrush constructor.
        this.numericUpDown_Angle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
        this.numericUpDown_Angle.Name = "numericUpDown_Angle";
        this.numericUpDown_Angle.Size = new System.Drawing.Size(120, 20);
        this.numericUpDown_Angle.TabIndex = 0;
        this.numericUpDown_Angle.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
        // The angle field reports to numericUpDown2_ValueChanged, which rebuilds the gradient like
        // the other numeric handlers.
        this.numericUpDown_Angle.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.label3);
        this.groupBox6.Controls.Add(this.label4);
        this.groupBox6.Controls.Add(this.numericUpDown_GradientBottom);
        this.groupBox6.Controls.Add(this.numericUpDown_GradientRight);
        this.groupBox6.Location = new System.Drawing.Point(6, 240);
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.Size = new System.Drawing.Size(185, 73);
        this.groupBox6.TabIndex = 7;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = "Dimensioni relative";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(30, 47);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(14, 13);
        this.label3.TabIndex = 3;
        this.label3.Text = "Y";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(30, 21);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(14, 13);
        this.label4.TabIndex = 2;
        this.label4.Text = "X";
        // 
        // numericUpDown_GradientBottom
        // 
        this.numericUpDown_GradientBottom.Location = new System.Drawing.Point(50, 45);
        // A minimum of 2 keeps the gradient rectangle's height above zero, which the
        // LinearGradientBrush constructor requires; the width field below has the same bounds.
        this.numericUpDown_GradientBottom.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
        this.numericUpDown_GradientBottom.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.numericUpDown_GradientBottom.Name = "numericUpDown_GradientBottom";
        this.numericUpDown_GradientBottom.Size = new System.Drawing.Size(120, 20);
        this.numericUpDown_GradientBottom.TabIndex = 1;
        // Each handler is attached after its initial Value is set, so these designer assignments
        // do not trigger a gradient rebuild.
        this.numericUpDown_GradientBottom.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
        this.numericUpDown_GradientBottom.ValueChanged += new System.EventHandler(this.numericUpDown_GradientBottom_ValueChanged);
        // 
        // numericUpDown_GradientRight
        // 
        this.numericUpDown_GradientRight.Location = new System.Drawing.Point(50, 19);
        this.numericUpDown_GradientRight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
        this.numericUpDown_GradientRight.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.numericUpDown_GradientRight.Name = "numericUpDown_GradientRight";
        this.numericUpDown_GradientRight.Size = new System.Drawing.Size(120, 20);
        this.numericUpDown_GradientRight.TabIndex = 0;
        this.numericUpDown_GradientRight.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
        this.numericUpDown_GradientRight.ValueChanged += new System.EventHandler(this.numericUpDown_GradientRight_ValueChanged);
        // 
        // groupBox5
        // 
        this.groupBox5.Controls.Add(this.label2);
        this.groupBox5.Controls.Add(this.label1);
        this.groupBox5.Controls.Add(this.numericUpDown_GradientUp);
        this.groupBox5.Controls.Add(this.numericUpDown_GradientLeft);
        this.groupBox5.Location = new System.Drawing.Point(6, 161);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.Size = new System.Drawing.Size(185, 73);
        this.groupBox5.TabIndex = 6;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = "Posizione partenza asoluta";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(30, 47);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(14, 13);
        this.label2.TabIndex = 3;
        this.label2.Text = "Y";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(30, 21);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(14, 13);
        this.label1.TabIndex = 2;
        this.label1.Text = "X";
        // 
        // numericUpDown_GradientUp
        // 
        this.numericUpDown_GradientUp.Location = new System.Drawing.Point(50, 45);
        // Start position bounds are 0 to 9998, unlike the 2 to 10000 size bounds. SetBrush writes
        // a brush's rectangle into these fields, so that rectangle must fit these ranges.
        this.numericUpDown_GradientUp.Maximum = new decimal(new int[] {
            9998,
            0,
            0,
            0});
        this.numericUpDown_GradientUp.Name = "numericUpDown_GradientUp";
        this.numericUpDown_GradientUp.Size = new System.Drawing.Size(120, 20);
        this.numericUpDown_GradientUp.TabIndex = 1;
        this.numericUpDown_GradientUp.ValueChanged += new System.EventHandler(this.numericUpDown_GradientUp_ValueChanged);
        // 
        // numericUpDown_GradientLeft
        // 
        this.numericUpDown_GradientLeft.Location = new System.Drawing.Point(50, 19);
        this.numericUpDown_GradientLeft.Maximum = new decimal(new int[] {
            9998,
            0,
            0,
            0});
        this.numericUpDown_GradientLeft.Name = "numericUpDown_GradientLeft";
        this.numericUpDown_GradientLeft.Size = new System.Drawing.Size(120, 20);
        this.numericUpDown_GradientLeft.TabIndex = 0;
        this.numericUpDown_GradientLeft.ValueChanged += new System.EventHandler(this.numericUpDown_GradientLeft_ValueChanged);
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.pictureBox_GradientColor2);
        this.groupBox4.Controls.Add(this.button_SelectGradientColor2);
        this.groupBox4.Location = new System.Drawing.Point(6, 82);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(185, 73);
        this.groupBox4.TabIndex = 5;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "Colore 2";
        // 
        // pictureBox_GradientColor2
        // 
        this.pictureBox_GradientColor2.BackColor = System.Drawing.Color.Blue;
        this.pictureBox_GradientColor2.Location = new System.Drawing.Point(126, 19);
        this.pictureBox_GradientColor2.Name = "pictureBox_GradientColor2";
        this.pictureBox_GradientColor2.Size = new System.Drawing.Size(44, 41);
        this.pictureBox_GradientColor2.TabIndex = 3;
        this.pictureBox_GradientColor2.TabStop = false;
        // 
        // button_SelectGradientColor2
        // 
        this.button_SelectGradientColor2.Location = new System.Drawing.Point(17, 19);
        this.button_SelectGradientColor2.Name = "button_SelectGradientColor2";
        this.button_SelectGradientColor2.Size = new System.Drawing.Size(75, 23);
        this.button_SelectGradientColor2.TabIndex = 2;
        this.button_SelectGradientColor2.Text = "Seleziona";
        this.button_SelectGradientColor2.UseVisualStyleBackColor = true;
        this.button_SelectGradientColor2.Click += new System.EventHandler(this.button_SelectGradientColor2_Click);
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.pictureBox_GradientColor1);
        this.groupBox3.Controls.Add(this.button_SelectGradientColor1);
        this.groupBox3.Location = new System.Drawing.Point(3, 3);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(185, 73);
        this.groupBox3.TabIndex = 4;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Colore 1";
        // 
        // pictureBox_GradientColor1
        // 
        this.pictureBox_GradientColor1.BackColor = System.Drawing.Color.Red;
        this.pictureBox_GradientColor1.Location = new System.Drawing.Point(126, 19);
        this.pictureBox_GradientColor1.Name = "pictureBox_GradientColor1";
        this.pictureBox_GradientColor1.Size = new System.Drawing.Size(44, 41);
        this.pictureBox_GradientColor1.TabIndex = 3;
        this.pictureBox_GradientColor1.TabStop = false;
        // 
        // button_SelectGradientColor1
        // 
        this.button_SelectGradientColor1.Location = new System.Drawing.Point(17, 19);
        this.button_SelectGradientColor1.Name = "button_SelectGradientColor1";
        this.button_SelectGradientColor1.Size = new System.Drawing.Size(75, 23);
        this.button_SelectGradientColor1.TabIndex = 2;
        this.button_SelectGradientColor1.Text = "Seleziona";
        this.button_SelectGradientColor1.UseVisualStyleBackColor = true;
        this.button_SelectGradientColor1.Click += new System.EventHandler(this.button_SelectGradientColor1_Click);
        // 
        // radioButton_Gradient
        // 
        this.radioButton_Gradient.AutoSize = true;
        this.radioButton_Gradient.Location = new System.Drawing.Point(12, 265);
        this.radioButton_Gradient.Name = "radioButton_Gradient";
        this.radioButton_Gradient.Size = new System.Drawing.Size(71, 17);
        this.radioButton_Gradient.TabIndex = 14;
        this.radioButton_Gradient.Text = "Gradiente";
        this.radioButton_Gradient.UseVisualStyleBackColor = true;
        this.radioButton_Gradient.CheckedChanged += new System.EventHandler(this.radioButton_Gradient_CheckedChanged);
        // 
        // radioButton_Solid
        // 
        this.radioButton_Solid.AutoSize = true;
        // Solid mode is checked by default, which matches InitializeFields showing only
        // panel_SoldiBrush.
        this.radioButton_Solid.Checked = true;
        this.radioButton_Solid.Location = new System.Drawing.Point(12, 242);
        this.radioButton_Solid.Name = "radioButton_Solid";
        this.radioButton_Solid.Size = new System.Drawing.Size(52, 17);
        this.radioButton_Solid.TabIndex = 13;
        this.radioButton_Solid.TabStop = true;
        this.radioButton_Solid.Text = "Pieno";
        this.radioButton_Solid.UseVisualStyleBackColor = true;
        this.radioButton_Solid.CheckedChanged += new System.EventHandler(this.radioButton_Solid_CheckedChanged);
        // 
        // button_Cancel
        // 
        this.button_Cancel.Location = new System.Drawing.Point(238, 398);
        this.button_Cancel.Name = "button_Cancel";
        this.button_Cancel.Size = new System.Drawing.Size(75, 23);
        this.button_Cancel.TabIndex = 12;
        this.button_Cancel.Text = "Ritorna";
        this.button_Cancel.UseVisualStyleBackColor = true;
        this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.pictureBox_Preview);
        this.groupBox1.Location = new System.Drawing.Point(3, 2);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(184, 208);
        this.groupBox1.TabIndex = 11;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Anteprima";
        // 
        // pictureBox_Preview
        // 
        this.pictureBox_Preview.Location = new System.Drawing.Point(7, 19);
        this.pictureBox_Preview.Name = "pictureBox_Preview";
        this.pictureBox_Preview.Size = new System.Drawing.Size(167, 182);
        this.pictureBox_Preview.TabIndex = 0;
        this.pictureBox_Preview.TabStop = false;
        // 
        // button_Ok
        // 
        this.button_Ok.Location = new System.Drawing.Point(315, 398);
        this.button_Ok.Name = "button_Ok";
        this.button_Ok.Size = new System.Drawing.Size(75, 23);
        this.button_Ok.TabIndex = 10;
        this.button_Ok.Text = "Ok";
        this.button_Ok.UseVisualStyleBackColor = true;
        this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
        // 
        // checkBox_Fill
        // 
        this.checkBox_Fill.AutoSize = true;
        this.checkBox_Fill.Location = new System.Drawing.Point(12, 297);
        this.checkBox_Fill.Name = "checkBox_Fill";
        this.checkBox_Fill.Size = new System.Drawing.Size(58, 17);
        this.checkBox_Fill.TabIndex = 16;
        this.checkBox_Fill.Text = "Riempi";
        this.checkBox_Fill.UseVisualStyleBackColor = true;
        this.checkBox_Fill.CheckedChanged += new System.EventHandler(this.checkBox_Fill_CheckedChanged);
        // 
        // FormBrushSelector
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(405, 433);
        this.Controls.Add(this.checkBox_Fill);
        this.Controls.Add(this.radioButton_Gradient);
        this.Controls.Add(this.radioButton_Solid);
        this.Controls.Add(this.button_Cancel);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.button_Ok);
        this.Controls.Add(this.panel_Gradient);
        this.Controls.Add(this.panel_SoldiBrush);
        // A fixed tool-window border keeps the dialog at the designed 405 by 433 client size.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "FormBrushSelector";
        this.Text = "Selezione riempimento";
        this.Load += new System.EventHandler(this.FormBrushSelector_Load);
        this.panel_SoldiBrush.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color)).EndInit();
        this.panel_Gradient.ResumeLayout(false);
        this.groupBox7.ResumeLayout(false);
        this.groupBox7.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Angle)).EndInit();
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientBottom)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientRight)).EndInit();
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientUp)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GradientLeft)).EndInit();
        this.groupBox4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_GradientColor2)).EndInit();
        this.groupBox3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_GradientColor1)).EndInit();
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Costruttore.
		/// </summary>
		public FormBrushSelector ()
		{
			// Starts as No, so anything but the Ok or Ritorna handlers leaves a result other than
			// OK and Cancel for the caller to test.
			this.DialogResult = DialogResult.No;
			// Must run before InitializeFields, which reads and subscribes to the controls created
			// here.
			InitializeComponent();
			InitializeFields();
		}

		/// <summary>
		/// Inizializza le variabili di classe.
		/// </summary>
		private void InitializeFields ()
		{
			// Builds the preview shape in the preview box's own coordinates (its client area is
			// 167 by 182). The Bezier reaches x 250, so part of it falls outside the box and is
			// clipped.
			gp = new GraphicsPath();
			gp.AddBezier( new Point(0,0), new Point(100,100), new Point(250,150), new Point(50,200));
			gp.AddEllipse( new Rectangle(20,20, 140, 140));
			gp.AddLine( new Point(40, 100), new Point(140, 60));
			gp.AddString("Text", FontFamily.GenericSerif, 0, 32, new Point(50,120), StringFormat.GenericDefault);
			// The preview is painted by hand from gp and _SelectedBrush, so the handler is
			// attached here rather than in the designer code.
			pictureBox_Preview.Paint +=new PaintEventHandler(pictureBox_Preview_Paint);
			fcsolid = new FormColors();
			fcgradient1 = new FormColors();
			fcgradient2 = new FormColors();
			// Each picker has its own handler, so a chosen color reaches the right picture box and
			// brush type.
			fcsolid.ColorSelected +=new System.Windows.Forms.ColorPicker.ColorSelectedEventHandler(fc_ColorSelected);
			fcgradient1.ColorSelected +=new System.Windows.Forms.ColorPicker.ColorSelectedEventHandler(fcgradient1_ColorSelected);
			fcgradient2.ColorSelected +=new System.Windows.Forms.ColorPicker.ColorSelectedEventHandler(fcgradient2_ColorSelected);
			panel_SoldiBrush.Visible = true;
			panel_Gradient.Visible = false;
			// Seeds each picker with its slot's current color so the picker opens on what the
			// preview shows.
			fcsolid.Color = pictureBox_Color.BackColor;
			fcgradient1.Color = pictureBox_GradientColor1.BackColor;
			fcgradient2.Color = pictureBox_GradientColor2.BackColor;
		}

		/// <summary>
		/// Fills the sample path with the current brush; nothing is drawn while no brush exists
		/// yet. Every handler that rebuilds the brush calls Refresh on the preview to get here.
		/// </summary>
		private void pictureBox_Preview_Paint(object sender, PaintEventArgs e)
		{
			if(_SelectedBrush is null)
				return;
			e.Graphics.FillPath(_SelectedBrush,gp);
		}

		/// <summary>
		/// Ottiene il brush selezionato;
		/// </summary>
		public Brush GetBrush ()
		{
			if(radioButton_Solid.Checked)
				ConstructSolid();
			if(radioButton_Gradient.Checked)
				ConstructGradient();
			// Clone returns object, hence the cast; the dialog keeps its own _SelectedBrush for
			// the preview.
			return (Brush)_SelectedBrush.Clone();
		}

		/// <summary>
		/// Imposta la brush da editare
		/// </summary>
		/// <param name="p">Brush da editare.</param>
		public void SetBrush ( Brush p, int Angle )
		{
			// Every Value and Checked assignment below can fire a handler. With this flag set,
			// those handlers cannot rebuild the gradient from half-updated fields and overwrite
			// the clone.
			initializing = true;
			_SelectedBrush = (Brush)p.Clone();
			if(_SelectedBrush is SolidBrush)
			{
				// The color is copied to the picture box before the radio button is checked.
				// ConstructSolid is not gated by initializing, so the CheckedChanged it may
				// trigger rebuilds a solid brush that already has this color.
				pictureBox_Color.BackColor = ((SolidBrush)_SelectedBrush).Color;
				fcsolid.Color = ((SolidBrush)_SelectedBrush).Color;
				this.radioButton_Solid.Checked = true;
			}
			if(_SelectedBrush is LinearGradientBrush)
			{
				// The angle must lie in 0 to 360, and the rectangle values in the field ranges.
				// NumericUpDown.Value throws ArgumentOutOfRangeException for anything outside its
				// Minimum and Maximum.
				this.numericUpDown_Angle.Value = Angle;
				// LinearColors holds the start and end colors, index 0 and 1, matching the two
				// picture boxes and pickers.
				pictureBox_GradientColor1.BackColor = ((LinearGradientBrush)_SelectedBrush).LinearColors[0];
				pictureBox_GradientColor2.BackColor = ((LinearGradientBrush)_SelectedBrush).LinearColors[1];
				fcgradient1.Color = ((LinearGradientBrush)_SelectedBrush).LinearColors[0];
				fcgradient2.Color = ((LinearGradientBrush)_SelectedBrush).LinearColors[1];

				// The RectangleF values are written as decimals and read back as ints in
				// ConstructGradient, so fractional bounds are truncated when a rebuild happens.
				numericUpDown_GradientLeft.Value = (decimal)((LinearGradientBrush)_SelectedBrush).Rectangle.Left;
				numericUpDown_GradientRight.Value = (decimal)((LinearGradientBrush)_SelectedBrush).Rectangle.Width;
				numericUpDown_GradientUp.Value = (decimal)((LinearGradientBrush)_SelectedBrush).Rectangle.Top;
				numericUpDown_GradientBottom.Value = (decimal)((LinearGradientBrush)_SelectedBrush).Rectangle.Height;
				// The radio button is checked last. Its handler switches the visible panel, but
				// its ConstructGradient call is suppressed, so the preview still shows the cloned
				// brush.
				this.radioButton_Gradient.Checked = true;
			}
			// From here on, any change to a gradient field rebuilds the brush from the controls.
			initializing = false;
		}

		/// <summary>
		/// Event handler. Mostra la dialog per la selezione del colore.
		/// </summary>
		private void button_SolidColor_Click ( object sender, EventArgs e )
		{
			// Before any brush exists, the button does nothing.
			if(_SelectedBrush is null)
				return;
			// The button's coordinates are relative to its group box but are converted as form
			// client coordinates. For example, Right 17 + 75 = 92, plus 200 gives form point (292,
			// 19), which is then turned into a screen position.
			fcsolid.Location = this.PointToScreen( new Point ( this.button_SolidColor.Right+200, this.button_SolidColor.Top ) );
			if(!fcsolid.Visible)
                fcsolid.Show();
		}

		/// <summary>
		/// Event handler. Mostra la dialog per la selezione del colore.
		/// </summary>
		private void button_SelectGradientColor1_Click ( object sender, EventArgs e )
		{
			if(_SelectedBrush is null)
				return;
			fcgradient1.Location = this.PointToScreen( new Point ( this.button_SelectGradientColor1.Right+200, this.button_SelectGradientColor1.Top ) );
			if(!fcgradient1.Visible)
                fcgradient1.Show();
		}

		/// <summary>
		/// Event handler. Mostra la dialog per la selezione del colore.
		/// </summary>
		private void button_SelectGradientColor2_Click ( object sender, EventArgs e )
		{
			if(_SelectedBrush is null)
				return;
			fcgradient2.Location = this.PointToScreen( new Point ( this.button_SelectGradientColor2.Right+200, this.button_SelectGradientColor2.Top ) );
			if(!fcgradient2.Visible)
                fcgradient2.Show();
		}

		/// <summary>
		/// Event handler. Imposta il DialogResult su OK e chiude la dialog.
		/// </summary>
		private void button_Ok_Click ( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Event handler. Evento generato quando la dialog di colori ha selezionato un colore.
		/// </summary>
		private void fc_ColorSelected ( object sender, System.Windows.Forms.ColorPicker.ColorSelectedEventArgs e )
		{
			pictureBox_Color.BackColor = e.ColorSelected;
			ConstructSolid();
			pictureBox_Preview.Refresh();
		}
		/// <summary>
		/// Event handler. Evento generato quando la dialog di colori ha selezionato un colore.
		/// </summary>
		private void fcgradient2_ColorSelected ( object sender, System.Windows.Forms.ColorPicker.ColorSelectedEventArgs e )
		{
			pictureBox_GradientColor2.BackColor = e.ColorSelected;
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}
		/// <summary>
		/// Event handler. Evento generato quando la dialog di colori ha selezionato un colore.
		/// </summary>
		private void fcgradient1_ColorSelected ( object sender, System.Windows.Forms.ColorPicker.ColorSelectedEventArgs e )
		{
			pictureBox_GradientColor1.BackColor = e.ColorSelected;
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Event handler. EVento generato quando cambia il valore numerico.
		/// </summary>
		private void numericUpDown_GradientLeft_ValueChanged ( object sender, EventArgs e )
		{
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Event handler. EVento generato quando cambia il valore numerico.
		/// </summary>
		private void numericUpDown_GradientUp_ValueChanged ( object sender, EventArgs e )
		{
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}
		/// <summary>
		/// Event handler. EVento generato quando cambia il valore numerico.
		/// </summary>
		private void numericUpDown_GradientRight_ValueChanged ( object sender, EventArgs e )
		{
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}
		/// <summary>
		/// Event handler. EVento generato quando cambia il valore numerico.
		/// </summary>
		private void numericUpDown_GradientBottom_ValueChanged ( object sender, EventArgs e )
		{
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Event handler. EVento generato quando cambia il valore numerico.
		/// </summary>
		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			ConstructGradient();
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Event handler. Imposta il DialogResult su Cancel e chiude la dialog.
		/// </summary>
		private void button_Cancel_Click ( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Event handler. Cambia la modalita di selezione del brush.
		/// </summary>
		private void radioButton_Solid_CheckedChanged ( object sender, EventArgs e )
		{
			if(radioButton_Solid.Checked)
			{
				panel_SoldiBrush.Visible = true;
				panel_Gradient.Visible = false;
				ConstructSolid();
			}
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Event handler. Cambia la modalita di selezione del brush.
		/// </summary>
		private void radioButton_Gradient_CheckedChanged ( object sender, EventArgs e )
		{
			if(radioButton_Gradient.Checked)
			{
				panel_SoldiBrush.Visible = false;
				panel_Gradient.Visible = true;
				ConstructGradient();
			}
			pictureBox_Preview.Refresh();
		}

		/// <summary>
		/// Costruisce la brush solida.
		/// </summary>
		private void ConstructSolid ()
		{
			if(!(_SelectedBrush is null))
				_SelectedBrush.Dispose();
			_SelectedBrush = new SolidBrush(pictureBox_Color.BackColor);
		}

		/// <summary>
		/// Costruisce la brush gradiente;
		/// </summary>
		private void ConstructGradient ()
		{
			// Checked before disposing, so during SetBrush the cloned brush stays intact rather
			// than being freed and rebuilt.
			if(initializing)
				return;
			if(!(_SelectedBrush is null))
				_SelectedBrush.Dispose();
			// The Right and Bottom fields give the width and height, not edge positions; their
			// minimum of 2 keeps this constructor from receiving an empty rectangle.
			_SelectedBrush = new LinearGradientBrush(new Rectangle((int)numericUpDown_GradientLeft.Value, (int)numericUpDown_GradientUp.Value, (int)numericUpDown_GradientRight.Value, (int)numericUpDown_GradientBottom.Value), pictureBox_GradientColor1.BackColor, pictureBox_GradientColor2.BackColor, (int)numericUpDown_Angle.Value);
		}


		private void checkBox_Fill_CheckedChanged ( object sender, EventArgs e )
		{

		}

		/// <summary>
		/// Imposta se riempire la figura associata al brush.
		/// </summary>
		public void SetFill(bool filled)
		{
			this.checkBox_Fill.Checked = filled;
		}

		/// <summary>
		/// Indica se la figura è riempita.
		/// </summary>
		public bool GetFill()
		{
			return this.checkBox_Fill.Checked;
		}

		/// <summary>
		/// Returns the current angle field, the value a caller must pass back to SetBrush so a
		/// gradient reopens with the same angle.
		/// </summary>
		public int GetAngle()
		{
			return (int)this.numericUpDown_Angle.Value;
		}

		/// <summary>
		/// Attaches the help handler to the form and to its direct child controls only;
		/// this.Controls does not include the controls nested inside panels and group boxes.
		/// </summary>
		private void FormBrushSelector_Load(object sender, EventArgs e)
		{
			foreach (Control c in this.Controls)
			{
				c.HelpRequested += new HelpEventHandler(Form_HelpRequested);
			}
			this.HelpRequested += new HelpEventHandler(Form_HelpRequested);
		}

		/// <summary>
		/// Every help request in this dialog opens the same topic, looked up by the "FILL" category
		/// key.
		/// </summary>
		private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			GuideCommand.ShowTopic(new Topic(Topic.SearchTypeEnum.KnownCategory, "FILL"));
		}
	}
}
