/*
 * Keeps a source bitmap and its transform settings, and builds a processed copy for painting only
 * when needed. Draw and GetResizedImageChached build that copy only if none is cached, while
 * GetResizedImage always rebuilds it. A rebuild clones the source and resizes it, then may rotate
 * or flip it. It may then pass it through a matrix for grayscale and edge detection, and finally
 * applies opacity and a transparent color. Serialize writes a presence flag, the bitmap if there
 * is one, and then the settings, and DeSerialize reads them back in that order.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Drawing;

namespace Norrarel
{
    public class BackGroundImageManager
    {
        private Bitmap OriginalBackImage;
        private Bitmap ResizedBitmap;
        BmpMatrix bmpmatr;
        private CImage ImageTool = new CImage();
        private BackImageTransformProperties ImageProp = new BackImageTransformProperties();
        BitmapRaster bmprast = new BitmapRaster();

        public BackGroundImageManager()
        {
        }

        public void Draw(Graphics g)
        {
            if (!ImageProp.Enabled) return;
            if (ResizedBitmap == null) GenerateImage();
            // This second check is needed because GenerateImage does nothing when no original
            // image is set, so the cache can still be null.
            if (ResizedBitmap == null) return;
            g.DrawImage(ResizedBitmap, ImageProp.Position);
        }

        public void Serialize(Stream myStream, ref IFormatter formatter)
        {
            // The flag tells DeSerialize whether a bitmap follows, so both methods must keep the
            // order: flag, optional bitmap, settings.
            if (OriginalBackImage == null) formatter.Serialize(myStream, false);
            else
            {
                formatter.Serialize(myStream, true);
                formatter.Serialize(myStream, OriginalBackImage);
            }
            ImageProp.Serialize(myStream, ref formatter);
        }

        public void DeSerialize(Stream myStream, ref IFormatter formatter)
        {
            bool imageloaded = (bool)formatter.Deserialize(myStream);
            if (imageloaded) OriginalBackImage = (Bitmap)formatter.Deserialize(myStream);
            ImageProp.DeSerialize(myStream, ref formatter);
        }

        public void SetOriginalImage(Bitmap image)
        {
            // A clone is stored, so the caller may change or dispose its own bitmap afterwards.
            OriginalBackImage = (Bitmap)image.Clone();
        }

        public Bitmap GetOriginalImage()
        {
            return OriginalBackImage;
        }

        public bool IsValidImage()
        {
            if (OriginalBackImage != null) return true;
            return false;
        }

        public void SetSize(Size requestsize)
        {
            ImageProp.ImageSize = new Size(requestsize.Width, requestsize.Height); // Forzamos la creacion de un objeto nuevo
        }

        public Size GetSize()
        {
            return ImageProp.ImageSize;
        }

        public Bitmap GetResizedImage()
        {
            GenerateImage();
            return ResizedBitmap;
        }

        public Bitmap GetResizedImageChached()
        {
            if (ResizedBitmap == null) GenerateImage();
            return ResizedBitmap;
        }

        private void GenerateImage()
        {
            if (OriginalBackImage == null) return;
            
            // Each rebuild starts again from the original, so the previous processed bitmap is
            // disposed first.
            if (ResizedBitmap != null) ResizedBitmap.Dispose();

            ResizedBitmap = (Bitmap)OriginalBackImage.Clone();
            ImageTool.Resize(ref ResizedBitmap, ImageProp.ImageSize.Width, ImageProp.ImageSize.Height, 0);

            if (ImageProp.Rotation != System.Drawing.RotateFlipType.RotateNoneFlipNone) 
                ResizedBitmap.RotateFlip(ImageProp.Rotation);

            if (ImageProp.BWEnabled || ImageProp.EdgeDetection)
            {
                // Grayscale runs before edge detection, so edges are found on the gray values, and
                // the matrix is turned back into a bitmap only once.
                bmpmatr = bmprast.BitmapToMatrix(ResizedBitmap);

                if (ImageProp.BWEnabled) bmpmatr.grayscale(ImageProp.BWSettings.TreshR, ImageProp.BWSettings.TreshG, ImageProp.BWSettings.TreshB,
                    ImageProp.BWSettings.WeightR, ImageProp.BWSettings.WeightG, ImageProp.BWSettings.WeightB, 0, 0, 0);
                if (ImageProp.EdgeDetection)
                {
                    bmpmatr.PseudoDerivate();
                    bmpmatr.invert();
                }

                ResizedBitmap = bmprast.MatrixToBitmap(bmpmatr);
                if (ImageProp.EdgeDetection) ImageTool.MakeTrasp(ref ResizedBitmap, Color.White, 100);
            }

            // An opacity of 100 or more skips this step and leaves the bitmap as it is.
            if (ImageProp.Opacity < 100) ImageTool.MakeTrasp(ref ResizedBitmap, Color.Transparent, ImageProp.Opacity);
            if (ImageProp.TransparentColorEnabled) ImageTool.MakeTrasp(ref ResizedBitmap, ImageProp.TransparentColor, 100);
        }

        public void SetSettings(BackImageTransformProperties imgprop)
        {
            // The reference is stored as given, and the cached bitmap is not rebuilt until
            // GetResizedImage runs or Draw finds no cache.
            ImageProp = imgprop;
        }

        public BackImageTransformProperties GetSettings()
        {
            return ImageProp;
        }
    }
}
