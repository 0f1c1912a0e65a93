/*
 * Describes which properties of a box are shown and with what label. BoxDisplayItem pairs a
 * display type with a label, a visibility flag and a fixed name, and BoxDisplayPropertyes keeps an
 * ordered list of those items. The constructor calls Reset, which empties the list and refills it
 * with defaults, so a new instance holds the same 22 entries in the same order. Both classes are
 * marked serializable, so the list travels with any formatter that serializes its owner.
 */
using System.Collections.Generic;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    //
    // Summary:
    //     All kind of boxes propertyes
    [System.Serializable()]
    public class BoxDisplayItem
    {
        /// <summary>
        /// Which box property this entry stands for. Nothing here stops callers from adding a
        /// second entry with the same value to DisplayItems.
        /// </summary>
        public BoxDisplayTypes DisplayElement;
        /// <summary>
        /// Label shown for the entry. Reset fills it from ResourceDisplayStrings.
        /// </summary>
        public string DisplayText = string.Empty;
        public bool Visible = true;
        /// <summary>
        /// Fixed plain-text name that Reset assigns alongside the resource label. It stays the same
        /// whatever the resource text is.
        /// </summary>
        public string Basename = "";
        //-------------------------------------------------------------------------------------------
        public BoxDisplayItem(BoxDisplayTypes type, string displaytext, bool visible,string basename)
        {
            DisplayElement = type;
            DisplayText = displaytext;
            Visible = visible;
            Basename = basename;
        }
    };

    //
    // Summary:
    //     General use display propertyes
    [System.Serializable()]
    public class BoxDisplayPropertyes
    {
        /// <summary>
        /// The order of entries is the order in which Reset adds them.
        /// </summary>
        public List<BoxDisplayItem> DisplayItems = new List<BoxDisplayItem>();
        //
        // Summary:
        //     Default constructor
        public BoxDisplayPropertyes()
        {
            Reset();
        }
        //
        // Summary:
        //     Reset the propertyes to the default value
        public void Reset()
        {
            // Clearing first means that calling Reset on an instance already in use replaces its
            // entries rather than appending duplicates.
            DisplayItems.Clear();
            // Starts hidden. Only three defaults are created with false: this one,
            // NumeroModuli18mm and NumeroFile. Every other entry starts visible.
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.NomeQuadro, ResourceDisplayStrings.QM_NomeQuadro, false,"Nome quadro"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TipoDistribuzione, ResourceDisplayStrings.QM_TipoDistribuzione, true,"Tipo distribuzione"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TensioneEsercizio, ResourceDisplayStrings.QM_TensioneEsercizio, true,"Tensione di esercizio"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.CorrenteNominale, ResourceDisplayStrings.QM_CorrenteNominale, true,"Corrente nominale"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.BackUp, ResourceDisplayStrings.QM_BackUp, true,"Back up"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.Altezza, ResourceDisplayStrings.QM_Altezza, true,"Altezza"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.Larghezza, ResourceDisplayStrings.QM_Larghezza, true,"Larghezza"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.Profondita, ResourceDisplayStrings.QM_Profondita, true,"Profondità"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.PotereInterruzione, ResourceDisplayStrings.QM_PotereInterruzione, true,"Potere di interruzione"));
            // The resource key does not always match the enum name. Here PiProtezioneNorma takes
            // QM_ProtezioneNorma, and the section entries below take QM_SezMin keys.
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.PiProtezioneNorma, ResourceDisplayStrings.QM_ProtezioneNorma, true,"Pi secondo norma"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.NumeroModuli18mm, ResourceDisplayStrings.QM_NumeroModuli, false,"Numero moduli 18mm"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.NumeroFile, ResourceDisplayStrings.QM_NumeroFile, false,"Numero file"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.DissipazioneTermica, ResourceDisplayStrings.QM_DissTermica, true,"Dissipazione Termica"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.SezioneMinima, ResourceDisplayStrings.QM_SezMinFase, true,"Sezione minima fase"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.SezioneNeutro, ResourceDisplayStrings.QM_SezMinNeutro, true,"Sezione minima neutro"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.SezionePE, ResourceDisplayStrings.QM_SezMinPE, true,"Sezione minima PE"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.Morsetti, ResourceDisplayStrings.QM_Morsetti, true,"Morsettiera"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TipoInvolucro, ResourceDisplayStrings.QM_TipoInvolucro, true,"Tipo involucro"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TipoPorta, ResourceDisplayStrings.QM_Porta, true,"Tipo porta"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TipoLaterale, ResourceDisplayStrings.QM_TipoLaterale, true,"Tipo laterale"));
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.TipoChiusura, ResourceDisplayStrings.QM_TipoChiusura, true,"Tipo chiusura"));
            // Added last, so Note always ends the default list.
            DisplayItems.Add(new BoxDisplayItem(BoxDisplayTypes.Note, ResourceDisplayStrings.QM_Note, true,"Note"));
        }
    }
}
