/*
 * Extends the base material entry with a component identifier and keeps that identifier when an
 * entry is copied or cloned.
 */
using System;

namespace Norrarel.Material.MaterialItemTypes
{
    [Serializable]
    public class MaterialUserList : MaterialItemBaseInfo
    {
        private string _ComponentId = string.Empty;

        public MaterialUserList() : base()
        {

        }

        public string ComponentId
        {
            get { return _ComponentId; }
            set { _ComponentId = value; }
        }

        /// <summary>
        /// The base default constructor runs first, then the base fields and ComponentId are copied
        /// from mul.
        /// </summary>
        public MaterialUserList(MaterialUserList mul)
        {
            base.CopyData(mul);
            _ComponentId = mul._ComponentId;
        }

        private void CopyData(MaterialUserList mul)
        {
            _ComponentId = mul._ComponentId;
        }

        /// <summary>
        /// Overridden so that a clone stays a MaterialUserList and keeps its ComponentId.
        /// </summary>
        public override object Clone()
        {
            return new MaterialUserList(this);
        }
    }
}
