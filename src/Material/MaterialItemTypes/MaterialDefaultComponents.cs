/*
 * Material item that adds a component id string, empty by default, to the base info. Copies are
 * made through the copy constructor, which Clone also uses.
 */
using System;

namespace Norrarel.Material.MaterialItemTypes
{
    [System.Serializable]
    public class MaterialDefaultComponents : MaterialItemBaseInfo
    {
        private string _ComponentId = string.Empty;

        public string ComponentId { get => _ComponentId; set => _ComponentId = value; }
        public MaterialDefaultComponents()
        {

        }

        /// <summary>
        /// Copies the base data through base.CopyData, then the component id.
        /// </summary>
        public MaterialDefaultComponents(MaterialDefaultComponents mdc)
        {
            base.CopyData(mdc);
            this._ComponentId = mdc._ComponentId;
        }

        private void CopyData(MaterialDefaultComponents mdc)
        {
            this._ComponentId = mdc._ComponentId;
        }
        public override object Clone()
        {
            return new MaterialDefaultComponents(this);
        }
    }
}
