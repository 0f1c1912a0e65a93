using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Un pixel della griglia di DrawingPanel: selezionata vuol dire pixel nero
	/// </summary>
	public partial class DrawingCell : Control
	{
		bool		Border;
		bool		Selected;
		bool		Memo;
		bool		MouseOver;
		Color		NormalColor = Color.White;
		Color		SelectedColor = Color.Black;
		Color		MouseOverColor = Color.Orange;

		public DrawingCell()
		{
			InitializeComponent();
		}

		public int Column { get; set; }
		public int Row { get; set; }

		public void SetSize(Size s)				{ Size = s; }
		public void SetBorder(bool b)			{ Border = b; }
		public void SetNormalColor(Color c)		{ NormalColor = c; }
		public void SetSelectedColor(Color c)	{ SelectedColor = c; }
		public void SetMouseOverColor(Color c)	{ MouseOverColor = c; }
		public void SetSelected(bool s)			{ Selected = s; }
		public bool IsSelected()				{ return Selected; }
		public void SetMemo()					{ Memo = Selected; }
		public void RestoreMemo()				{ Selected = Memo; }

		/// <summary>
		/// Colora la cella: passaggio del mouse, selezionata o normale
		/// </summary>
		public void Draw()
		{
			BackColor = MouseOver ? MouseOverColor : (Selected ? SelectedColor : NormalColor);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// lo strumento testo legge i tasti dalla cella cliccata
			Focus();
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			MouseOver = true;
			Draw();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			MouseOver = false;
			Draw();
			base.OnMouseLeave(e);
		}
	}
}
