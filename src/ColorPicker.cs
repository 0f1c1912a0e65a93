using System.Drawing;
using Norrarel;

namespace System.Windows.Forms
{
	/// <summary>
	/// Tavolozza di colori: una griglia di tinte (righe di luminosità e saturazione, da CColor) e
	/// una riga di grigi. Un clic su una cella seleziona il colore e genera ColorSelected.
	/// </summary>
	public class ColorPicker : UserControl
	{
		public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);

		public class ColorSelectedEventArgs : EventArgs
		{
			private Color _ColorSelected;
			public ColorSelectedEventArgs(Color c)
			{
				_ColorSelected = c;
			}
			public Color ColorSelected
			{
				get { return _ColorSelected; }
			}
		}

		public event ColorSelectedEventHandler ColorSelected;

		private const int Columns = 12;
		private const int Rows = 7;
		private const int Cell = 16;
		private Color[,] Palette = new Color[Columns, Rows];
		private Color _Color = Color.Black;

		public ColorPicker()
		{
			// Righe 0-2 chiare (saturazione crescente), 3 piena, 4-5 scure, 6 grigi dal bianco al nero.
			double[] s = { 0.25, 0.5, 0.75, 1, 1, 1 };
			double[] b = { 1, 1, 1, 1, 0.7, 0.4 };
			for (int c = 0; c < Columns; c++)
			{
				for (int r = 0; r < Rows - 1; r++)
				{
					double[] rgb = CColor.ToRGB(c / (double)Columns, s[r], b[r]);
					Palette[c, r] = Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]);
				}
				int g = 255 - c * 255 / (Columns - 1);
				Palette[c, Rows - 1] = Color.FromArgb(g, g, g);
			}
			this.DoubleBuffered = true;
			this.Size = new Size(Columns * Cell + 1, Rows * Cell + 1);
		}

		/// <summary>
		/// Colore corrente; viene evidenziato se è nella tavolozza.
		/// </summary>
		public Color Color
		{
			get { return _Color; }
			set { _Color = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int c = 0; c < Columns; c++)
				for (int r = 0; r < Rows; r++)
				{
					Rectangle rc = new Rectangle(c * Cell, r * Cell, Cell, Cell);
					using (SolidBrush br = new SolidBrush(Palette[c, r]))
						e.Graphics.FillRectangle(br, rc);
					e.Graphics.DrawRectangle(Palette[c, r].ToArgb() == _Color.ToArgb() ? Pens.Red : Pens.Gray, rc);
				}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int c = e.X / Cell, r = e.Y / Cell;
			if (c < 0 || c >= Columns || r < 0 || r >= Rows) return;
			Color = Palette[c, r];
			if (ColorSelected != null) ColorSelected(this, new ColorSelectedEventArgs(_Color));
		}
	}
}
