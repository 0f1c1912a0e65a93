/*
 * Serializable material item that adds a list of schema id strings to the base item data; Clone
 * uses the copy constructor, which copies the base data and then the list into a new list, so a
 * clone shares no list with its source.
 */
using System;
using System.Collections.Generic;

namespace Norrarel.Material.MaterialItemTypes
{
    // the material schema class
    [Serializable]
    public class MaterialSchema : MaterialItemBaseInfo
    {       
        // the SchemaId for material schema
        private List<string>  _SchemaId = new List<string>() ;

        public MaterialSchema()
            : base()
        {
        }

        public List<string> SchemaId
        {
            get { return _SchemaId; }
            set
            {
                // Assigning null clears the current list instead of storing null, so the getter
                // never returns null.
                if (value != null)
                    _SchemaId = value;
                else
                    _SchemaId.Clear();
            }
        }

        public MaterialSchema(MaterialSchema ms)
            : base()
        {
            base.CopyData(ms);
            CopyData(ms);
        }

        private void CopyData(MaterialSchema ms)
        {
            // A null or empty source list is skipped, leaving this instance's own empty list in
            // place.
            if ((ms._SchemaId != null) && (ms._SchemaId.Count > 0))
            {
                _SchemaId = new List<string>(ms._SchemaId);
            }
        }

        public override object Clone()
        {
            return new MaterialSchema(this);
        }       
    }
}
