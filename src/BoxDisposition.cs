/*
 * Holds a list of box component items and makes independent copies of it: Clone calls the copy
 * constructor, which clones each item into a new list.
 */
using System;
using System.Collections.Generic;
using Norrarel.ToolsPrograms.QuadroDrawer.Box;

namespace Norrarel
{
    [Serializable]
    public class BoxDisposition : ICloneable, IDisposable
    {
        public List<BoxComponentItem> Components;
        public BoxDisposition()
        {
            Components = new List<BoxComponentItem>();
        }
        /// <summary>
        /// If the source list is null, the copy leaves Components null, unlike the default
        /// constructor, which always creates an empty list; the argument itself must not be null.
        /// </summary>
        public BoxDisposition(BoxDisposition boxDisposition)
        {
            //deepcopy

            if (boxDisposition.Components != null)
            {
                this.Components = new List<BoxComponentItem>();
                foreach (BoxComponentItem bci in boxDisposition.Components)
                {
                    this.Components.Add((BoxComponentItem)bci.Clone());
                }
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            return new BoxDisposition(this);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
