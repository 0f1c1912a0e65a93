/*
 * Serializable holder of two flags, Placed and DontCare, both false by default, with a virtual
 * Clone that returns a new MaterialInfo built through the copy constructor.
 */
using System;

namespace Norrarel
{
    [Serializable]
    public class MaterialInfo
    {
        private bool _Placed = false;
        private bool _DontCare = false;

        public bool Placed { get => _Placed; set => _Placed = value; }
        public bool DontCare { get => _DontCare; set => _DontCare = value; }

        public MaterialInfo()
        {
        }

        public MaterialInfo(MaterialInfo mi)
        {
        }

        public virtual object Clone()
        {
            return new MaterialInfo(this);
        }
    }
}
