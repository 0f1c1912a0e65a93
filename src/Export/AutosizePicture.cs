using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Norrarel.Export
{
	/// <summary>
	/// AutosizePicture presenta un'anteprima dell'immagine da esportare.
	/// </summary>
    public partial class AutosizePicture : UserControl
    {
		/// <summary>
		/// These are public delegate fields rather than events, and they are null until something
		/// is attached. Attach with += to keep existing handlers, since = replaces them.
		/// </summary>
		public MouseEventHandler PictureMouseClick;
		public MouseEventHandler PictureMouseMove;

		/// <summary>
		/// Costruttore di default
		/// </summary>
        public AutosizePicture()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because pictureBox_Prev is created
            // there.
            this.pictureBox_Prev.MouseMove += new MouseEventHandler(this.Picture_MouseMove);
			this.pictureBox_Prev.MouseDown += new MouseEventHandler(this.Picture_MouseDown);
        }

        private void PicturePreview_Load(object sender, EventArgs e)
        {
            this.AutoScroll = true;
        }

		/// <summary>
		/// Gestisce l'evento di mouse premuto. Richiama l'evento del documento esportato.
		/// </summary>
		private void Picture_MouseDown(object sender, MouseEventArgs e)
		{
			// This fires on button press for any mouse button, not on a completed click. The
			// sender is the inner picture box and e.Location is relative to it.
			if (PictureMouseClick != null)  PictureMouseClick(sender, e);
		}
		/// <summary>
		/// Gestisce l'evento di mouse in movimento. Richiama l'evento del documento esportato.
		/// </summary>
		private void Picture_MouseMove(object sender, MouseEventArgs e)
		{
			if( PictureMouseMove != null ) { PictureMouseMove(sender, e); }
		}

		/// <summary>
		/// Imposta il contenuto dell'immagine.
		/// </summary>
		/// <param name="img">Immagine da caricare</param>
		public void SetImage(Image img)
		{
			// The previous image is not disposed, so the caller keeps ownership of every image
			// passed in.
			this.pictureBox_Prev.Image = img;
		}
		/// <summary>
		/// Restituisce l'immagine dell'anteprima.
		/// </summary>
		/// <returns>Oggetto Image dell'elaborato</returns>
		public Image GetImage()
		{
			return pictureBox_Prev.Image;
		}

        public void SetPictureSizeMode(PictureBoxSizeMode sizemode) { pictureBox_Prev.SizeMode = sizemode; }


    }
}
