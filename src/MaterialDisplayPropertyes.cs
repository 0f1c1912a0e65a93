/*
 * Describes which material fields are shown and under what labels. Each MaterialDisplayItem pairs
 * a MaterialDisplayTypes value with its display text, a visibility flag and a fixed base name, and
 * MaterialDisplayPropertyes holds the list of those items. The constructor runs Reset, so every
 * new instance starts from the default set. Both classes are Serializable, so a customised list
 * can be stored and restored.
 */
using System;
using System.Collections.Generic;

namespace Norrarel
{
    [Serializable]
    public class MaterialDisplayItem
    {
        public MaterialDisplayTypes DisplayElement;
        public string DisplayText = string.Empty;
        public bool Visible = true;
        public string Basename = "";

        public MaterialDisplayItem(MaterialDisplayTypes type, string displaytext, bool visible,
            string basename)
        {
            DisplayElement = type;
            DisplayText = displaytext;
            Visible = visible;
            Basename = basename;
        }
    }

    [Serializable]
    public class MaterialDisplayPropertyes
    {
        public List<MaterialDisplayItem> DisplayItems = new List<MaterialDisplayItem>();

        public MaterialDisplayPropertyes() { Reset(); }

        /// <summary>
        /// Rebuilds the list from scratch, so any earlier edits or reordering are lost. It adds
        /// nine entries in this order: five visible (code, name, quantity, unit price, total price)
        /// and four hidden. The display text is read from the resource strings at this moment, so
        /// existing items pick up later resource changes only after Reset runs again.
        /// </summary>
        public void Reset()
        {
            DisplayItems.Clear();
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.CodiceArticolo, Material.ResourceDisplayStrings.CodiceArticolo, true, "Codice Articolo"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.NomeArticolo, Material.ResourceDisplayStrings.NomeArticolo, true, "Nome Articolo"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.MarcaModello, Material.ResourceDisplayStrings.MarcaModello, false, "Marca Modello"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.Quantita, Material.ResourceDisplayStrings.Quantita, true, "Quantità"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.PrezzoUnitario, Material.ResourceDisplayStrings.PrezzoUnitario, true, "Prezzo Unitario"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.Descrizione, Material.ResourceDisplayStrings.Descrizione, false, "Descrizione"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.Note, Material.ResourceDisplayStrings.Note, false, "Note"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.Provenienza, Material.ResourceDisplayStrings.Provenienza, false, "Provenienza"));
            DisplayItems.Add(new MaterialDisplayItem(MaterialDisplayTypes.PrezzoTotale, Material.ResourceDisplayStrings.PrezzoTotale, true, "Prezzo Totale"));
        }
    }
}
