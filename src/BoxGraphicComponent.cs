/*
 * Holds up to four bitmaps, one per role named by its properties, and copies them as a group. The
 * copy constructor gives the new instance its own clones, so Clone returns a deep copy whose
 * bitmaps can change apart from the source's.
 */
using System;

namespace Norrarel
{
    [System.Serializable()]
	public class BoxGraphicComponent : System.ICloneable , IDisposable
    {
        private System.Drawing.Bitmap _SingleComponent;
        private System.Drawing.Bitmap _FirstComponent;
        private System.Drawing.Bitmap _MiddleComponent;
        private System.Drawing.Bitmap _LastComponent;
		
		public BoxGraphicComponent() 
		{
		}

		/// <summary>
		/// Each bitmap is cloned only when it is set, so a null slot in gc stays null in the copy;
		/// gc itself must not be null.
		/// </summary>
		public BoxGraphicComponent(BoxGraphicComponent gc)
		{
			if (gc._SingleComponent != null)
			{
				this._SingleComponent = (System.Drawing.Bitmap)gc._SingleComponent.Clone();
			}
			if (gc._FirstComponent != null)
			{
				this._FirstComponent = (System.Drawing.Bitmap)gc._FirstComponent.Clone();
			}
			if (gc._MiddleComponent != null)
			{
				this._MiddleComponent = (System.Drawing.Bitmap)gc._MiddleComponent.Clone();
			}
			if (gc._LastComponent != null)
			{
				this._LastComponent = (System.Drawing.Bitmap)gc._LastComponent.Clone();
			}
		}

		public Object Clone()
		{
			return new BoxGraphicComponent(this);
		}

        public void Dispose()
        {
        }

        /// <summary>
        /// Setters keep the given reference without copying, so the caller and this instance share
        /// one bitmap object; only Clone makes copies.
        /// </summary>
        public System.Drawing.Bitmap SingleComponent
        {
            get { return _SingleComponent; }
            set { _SingleComponent = value; }
        }

        public System.Drawing.Bitmap FirstComponent
        {
            get { return _FirstComponent; }
            set { _FirstComponent = value; }
        }

        public System.Drawing.Bitmap MiddleComponent
        {
            get { return _MiddleComponent; }
            set { _MiddleComponent = value; }
        }

        public System.Drawing.Bitmap LastComponent
        {
            get { return _LastComponent; }
            set { _LastComponent = value; }
        }
    }
}
