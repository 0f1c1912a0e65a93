using System;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Rappresenta una parte grafica, che compone un componente elettrico.
    /// Comprende un'immagine, e le coordinate di inizio e e fine.
    /// </summary>
    [Serializable]
    public class GraphicComponent: ICloneable, IDisposable
    {
        /// <summary>
        /// Owns this bitmap. The copy constructor clones it and Dispose releases it.
        /// </summary>
        private Bitmap _bitmap = null;						// immagine
        private Point _startingPoint = Point.Empty;			// punto di partenza
        private Point _endingPoint = Point.Empty;			// punto di arrivo

        public GraphicComponent()
        {
        }

        // Copy constructor
        public GraphicComponent(GraphicComponent gc)
        {
            // The bitmap is cloned rather than shared, so disposing the copy leaves the source's
            // image intact.
            if (gc._bitmap != null)
                _bitmap = (Bitmap)gc._bitmap.Clone();
            // Points equal to Point.Empty are not copied, but the field already starts as
            // Point.Empty, so the result is the same.
            if (gc._startingPoint != Point.Empty)
                _startingPoint = new Point(gc._startingPoint.X,gc._startingPoint.Y);
            if (gc._endingPoint != Point.Empty)
                _endingPoint = new Point(gc._endingPoint.X,gc._endingPoint.Y);
        }

        public object Clone()
        {
            return new GraphicComponent(this);
        }

        /// <summary>
        /// Disposes only the bitmap, and the field is not cleared, so a later call to Bitmap still
        /// returns the disposed object.
        /// </summary>
        public void Dispose()
        {
            if (_bitmap != null)
                _bitmap.Dispose();
        }

        /// <summary>
        /// Bitmap clonata dalla Bitmap originale.
        /// </summary>
        public Bitmap BitmapClone
        {
            get 
            { 
                // Throws NullReferenceException when no bitmap has been set.
                return (Bitmap)_bitmap.Clone();
            }

            set
            {
                // Setting null is silently ignored and keeps the current image. Otherwise the old
                // bitmap is disposed and replaced by a clone, so the caller keeps ownership of the
                // value it passed in.
                if (value != null)
                {
                    if (_bitmap != null)
                        _bitmap.Dispose();
                    _bitmap = (Bitmap)value.Clone();
                }
            }
        }

        /// <summary>
        /// Set e get sull'immagine. NON e' un oggetto clonato.
        /// Quindi le modifiche vengono riflesse sull'oggetto originale.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }

            set
            {
                // The previous bitmap is neither disposed nor cloned. The instance then shares,
                // and on Dispose frees, the caller's object.
                _bitmap = value;
            }
        }

        public Point Startingpoint
        {
            get
            {
                return _startingPoint;
            }

            set
            {
                _startingPoint = value;
            }
        }

        public Point EndingPoint
        {
            get
            {
                return _endingPoint;
            }

            set
            {
                _endingPoint = value;
            }
        }

        /// <summary>
        /// Verifica la correttezza del grafico.
        /// Se sono presenti tutti i dati e rispetta le dimensioni, ritorna true, altrimenti false.
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // Both points must lie inside the bitmap, with Y running from 0 at the start to the
            // full height at the end. For example, with a 40x120 image, (10,0) to (30,120) is
            // valid, but (10,0) to (30,119) is not. X order is not checked.
            if (_bitmap == null) 
                return false;

            int wbmp = _bitmap.Width;
            int hbmp = _bitmap.Height;

            if (_startingPoint.X < 0)
                return false;               // punto iniziale fuori dal grafico
            if (_startingPoint.Y < 0)
                return false;               // punto iniziale fuori dal grafico
            if (_endingPoint.X < 0)
                return false;               // punto finale fuori dal grafico
            if (_endingPoint.Y < 0)
                return false;               // punto finale fuori dal grafico

            if (_startingPoint.X > wbmp)
                return false;               // punto iniziale fuori dal grafico
            if (_startingPoint.Y > hbmp)
                return false;               // punto iniziale fuori dal grafico
            if (_endingPoint.X > wbmp)
                return false;               // punto finale fuori dal grafico
            if (_endingPoint.Y > hbmp)
                return false;               // punto finale fuori dal grafico

            // Y is checked against 0 and height even after the range checks, so a point strictly
            // inside vertically is rejected.
            if (_startingPoint.Y != 0)      // punto iniziale deve essere y = 0
                return false;

            if (_endingPoint.Y != hbmp)     // punto finale deve essere y = height
                return false;

            return true;
        }
    }
}
