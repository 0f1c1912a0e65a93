using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Finestra non modale con la tavolozza dei colori. Ogni scelta genera ColorSelected; chiudendola
	/// viene solo nascosta, così chi la possiede può mostrarla di nuovo.
	/// </summary>
	public partial class FormColors : Form
	{
		public event ColorPicker.ColorSelectedEventHandler ColorSelected;

		public FormColors()
		{
			InitializeComponent();
		}

		public Color Color
		{
			get { return colorPicker1.Color; }
			set { colorPicker1.Color = value; }
		}

		private void colorPicker1_ColorSelected(object sender, ColorPicker.ColorSelectedEventArgs e)
		{
			if (ColorSelected != null) ColorSelected(this, e);
		}

		private void button_Close_Click(object sender, System.EventArgs e)
		{
			Hide();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Show() dopo Close() fallisce su Mono: la finestra chiusa dall'utente viene nascosta.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
