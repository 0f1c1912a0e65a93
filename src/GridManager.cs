using System.Windows.Forms;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Gestione delle griglie
    /// </summary>
    public class GridManager
    {
        #region Variables
        // imposta la dimenzione del grid
        private float _GridInterval = 20;
        // settings del font
        private Pen GridPen = new Pen(Color.FromArgb(200, Color.Silver));
        // definisce se è abilitato
        private bool _Enabled = true;
        // definisce se fare lo snap
        private bool _Snap = true;

        #endregion
        public GridManager() {
        }
        #region settings
        ///Abilita\disabilita il grid
        public void SetEnable(bool enabled)
        {
            _Enabled = enabled;
        }
        ///Indica se il grid è abilitato
        public bool GetEnable()
        {
            return _Enabled;
        }
        ///Abilita\disabilita lo snap
        public void SetSnap(bool snapped)
        {
            _Snap = snapped;
        }
        ///Indica se lo snap è abilitato
        public bool GetSnap()
        {
            return _Snap;
        }
        // imposta il valore dell' intervallo
        public void SetInterval(float value)
        {
            _GridInterval = value;
        }
        // influenza l' aspetto, modf
        public void SetPen(Pen pen)
        {
            if (GridPen != null) { GridPen.Dispose(); }
            GridPen = (Pen)pen.Clone();
        }
        #endregion
        #region Draw
        // disegna il grid
        public void Draw(Graphics g, Point ScrollOffset, float Zoom, Size Parentesize)
        {
            // A disabled grid draws nothing, but the interval and pen settings are kept.
            if (_Enabled == false) { return; }
            // creo il gdi resource
            Size gridanavigabile = new Size(Parentesize.Width , Parentesize.Height);
            // ora ottendo il rettangolo navigabile dato i valori di scrolling, mandanto sempre gridinterval in 0
            // (xk per ogni pixel dello scrolling devo disegnare una griglia ^^)
            PointF Operationalpoint = new PointF(ScrollOffset.X / Zoom - (ScrollOffset.X / Zoom) % _GridInterval,
                ScrollOffset.Y / Zoom - (ScrollOffset.Y / Zoom) % _GridInterval);
            // con delle operazioni sommo la parte della scroll strettamente necessaria
            PointF BottomRightPoint = new PointF(Operationalpoint.X + ((gridanavigabile.Width * 1.3f) / Zoom),
                Operationalpoint.Y + ((gridanavigabile.Height*1.3f )/ Zoom));
            // disegno la griglia
            for (float xcur = Operationalpoint.X; xcur < BottomRightPoint.X; xcur += _GridInterval)
            {
                g.DrawLine(GridPen, xcur, Operationalpoint.Y, xcur, BottomRightPoint.Y);
            }
            // stessa cosa con y, notare che dovrò aggiungere max x alle linee
            for (float ycur = Operationalpoint.Y; ycur < BottomRightPoint.Y; ycur += _GridInterval)
            {
                g.DrawLine(GridPen, Operationalpoint.X, ycur, BottomRightPoint.X, ycur);
            }
        }
        #endregion

        #region Roung Mousemove
        /// <summary>
        /// Arrotonda le coordinate mousemove alle coordinate piu' vicine
        /// per allinear le figure disegnate
        /// </summary>
        /// <param name="e"></param>
        public MouseEventArgs RoundMouseValue(MouseEventArgs e)
        {
            // Coordinates pass through unchanged unless both the grid and snap are on.
            if (_Enabled == false) { return e; }
            if (_Snap == false) { return e; }
            // input della griglia interval
            double di1 = _GridInterval;
            double di2 = _GridInterval;
            // le coordinate di mouse saranno full sempre arrotondate a di1 e di2
            double Xvariable = e.X - (e.X % di1);
            double Xdefault = Xvariable + di1;
            double medioy = (Xdefault + Xvariable) / 2;
            double Yvariable = e.Y - (e.Y % di2);
            double Ydefault = Yvariable + di2;
            double mediox = (Ydefault + Yvariable) / 2;
            // check finale
            double X_toassign = 0;
            if (e.X >= medioy)
            {
                X_toassign = Xdefault;
            }
            else
            {
                X_toassign = Xvariable;
            }
            // check finale 2
            double Y_toassign = 0;
            if (e.Y >= mediox)
            {
                Y_toassign = Ydefault;
            }
            else
            {
                Y_toassign = Yvariable;
            }
            // A new event is returned with only X and Y changed; the button, clicks and delta are
            // copied over.
            return new MouseEventArgs(e.Button, e.Clicks, (int)X_toassign, (int)Y_toassign, e.Delta);
        }
        #endregion
    }
}
