/*
 * Keeps the tension of a curve-line shape and a track bar in step, with the bar showing ten times
 * the tension. UpdateContent copies the shape's value into the bar, and the Scroll handler writes
 * the bar back to the shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Norrarel
{ 
    #region UCurveLine

    public partial class UCurveLine: IShapeCommonInterface
    {

        public UCurveLine()
        {
            this.AutoScroll = true;
            this.HScroll = false;
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            this.Size = this.Size;
        }

        #region Methods

        protected override void UpdateContent()
        {
            base.UpdateContent();
            if (!(this._Shape is CurveLine))
                return;

            // A tension of 0.5 becomes bar value 5. Setting Value in code does not raise Scroll,
            // so this copy is not written back.
            this.trackBar_Tension.Value = (int) (10f * (this._Shape as CurveLine).Tension);

        }

        #endregion

        #region Events
        /// <summary>
        /// The bar's range of 1 to 50 maps to tensions 0.1 to 5.0; for example, 25 gives 2.5.
        /// </summary>
        void trackBar_Tension_Scroll(object sender, EventArgs e)
        {
            if (this._Shape == null)
                return;
            if (!(this._Shape is CurveLine))
                return;

            (this._Shape as CurveLine).Tension = this.trackBar_Tension.Value / 10f;
            
            ft_ItemChangedEvent();
        }
        #endregion
    }
    #endregion
}
