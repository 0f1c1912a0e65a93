/*
 * A dialog that edits a pen. SetPen loads a pen into the controls, and GetPen builds a new pen
 * from them. Colours come from a non-modal FormColors owned by the dialog: its ColorSelected sets
 * the swatch. The swatch, the combo boxes and the width box all invalidate the preview, which
 * draws a sample line. OK and Cancel set DialogResult and close; closing also hides the palette.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Dialog per la selezione del bordo (pen) di una geometria: colore, tratteggio, estremità dei
	/// tratti e spessore, cioè quanto una geometria salva della sua pen.
	/// </summary>
	public partial class FormPenSelector : Form
	{
		private FormColors fc;

		public FormPenSelector()
		{
			InitializeComponent();
			// Custom is left out of the list, so GetPen only yields the predefined dash styles.
			foreach (DashStyle ds in Enum.GetValues(typeof(DashStyle)))
				if (ds != DashStyle.Custom) comboBox_DashStyle.Items.Add(ds);
			foreach (DashCap dc in Enum.GetValues(typeof(DashCap)))
				comboBox_DashCap.Items.Add(dc);
			fc = new FormColors();
			fc.ColorSelected += new ColorPicker.ColorSelectedEventHandler(fc_ColorSelected);
		}

		/// <summary>
		/// Imposta la pen da editare.
		/// </summary>
		public void SetPen(Pen p)
		{
			pictureBox_Color.BackColor = p.Color;
			comboBox_DashStyle.SelectedItem = p.DashStyle;
			comboBox_DashCap.SelectedItem = p.DashCap;
			// The value must lie between the control's Minimum and Maximum, which the designer
			// leaves at their defaults, or this throws.
			numericUpDown_Width.Value = (decimal)p.Width;
		}

		/// <summary>
		/// Restituisce una nuova pen costruita dai controlli.
		/// </summary>
		public Pen GetPen()
		{
			// Each call makes a new Pen that the caller must dispose. Both casts fail if a combo
			// box has no selection.
			Pen p = new Pen(pictureBox_Color.BackColor, (float)numericUpDown_Width.Value);
			p.DashStyle = (DashStyle)comboBox_DashStyle.SelectedItem;
			p.DashCap = (DashCap)comboBox_DashCap.SelectedItem;
			return p;
		}

		private void button_Color_Click(object sender, EventArgs e)
		{
			fc.Color = pictureBox_Color.BackColor;
			// The palette opens at the top-right corner of the Colour button, in screen
			// coordinates.
			fc.Location = this.PointToScreen(new Point(button_Color.Right, button_Color.Top));
			if (!fc.Visible) fc.Show();
		}

		private void fc_ColorSelected(object sender, ColorPicker.ColorSelectedEventArgs e)
		{
			pictureBox_Color.BackColor = e.ColorSelected;
			pictureBox_Preview.Invalidate();
		}

		private void control_ValueChanged(object sender, EventArgs e)
		{
			pictureBox_Preview.Invalidate();
		}

		private void pictureBox_Preview_Paint(object sender, PaintEventArgs e)
		{
			// Paint can run before SetPen has selected both items, and GetPen would then fail.
			if (comboBox_DashStyle.SelectedItem == null || comboBox_DashCap.SelectedItem == null) return;
			using (Pen p = GetPen())
				e.Graphics.DrawLine(p, 10, pictureBox_Preview.Height / 2, pictureBox_Preview.Width - 10, pictureBox_Preview.Height / 2);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The palette is hidden, not closed, because Dispose disposes it.
			fc.Hide();
			base.OnFormClosed(e);
		}

		private void button_Ok_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
