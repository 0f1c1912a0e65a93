/*
 * Holds the column definitions for the panel schema's data table. Each QuadroDisplayItem pairs a
 * QuadroDisplayTypes value with a header text read from ResourceDisplayStrings, a visibility flag
 * and a fixed Italian base name. The constructor fills the list through Reset, so a new instance
 * always starts with the default columns, all visible. Callers change the public list and fields
 * directly, as nothing here guards them.
 */
using System.Collections.Generic;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    //
    // Summary:
    //     Column of the panel schema's data table
    [System.Serializable()]
    public class QuadroDisplayItem
    {
        /// <summary>
        /// Which component value this column shows; the other fields only describe how it is
        /// labelled and whether it appears.
        /// </summary>
        public QuadroDisplayTypes DisplayElement;
        /// <summary>
        /// Header text; the empty default holds only until the constructor assigns the value it is
        /// given.
        /// </summary>
        public string DisplayText = string.Empty;
        public bool Visible = true;
        /// <summary>
        /// Unlike DisplayText, which comes from the resource strings, this label is written in the
        /// code and does not change with them.
        /// </summary>
        public string Basename = "";
        //-------------------------------------------------------------------------------------------
        public QuadroDisplayItem(QuadroDisplayTypes type, string displaytext, bool visible,string basename)
        {
            DisplayElement = type;
            DisplayText = displaytext;
            Visible = visible;
            Basename = basename;
        }
    };

    //
    // Summary:
    //     Panel schema display propertyes
    [System.Serializable()]
    public class QuadroDisplayPropertyes
    {
        /// <summary>
        /// Created inline so that Reset, called from the constructor, finds a list it can clear.
        /// </summary>
        public List<QuadroDisplayItem> DisplayItems = new List<QuadroDisplayItem>();
        //
        // Summary:
        //     Default constructor
        public QuadroDisplayPropertyes()
        {
            Reset();
        }
        //
        // Summary:
        //     Reset the propertyes to the default value: one row per QuadroDisplayTypes value
        public void Reset()
        {
            // Clearing first means a repeated Reset never duplicates columns, but it also drops
            // any items added or visibility changed since.
            DisplayItems.Clear();
            // Nineteen entries in a fixed order, each visible; the item order here is the order
            // callers find in DisplayItems.
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CadutaDiTesnsione, ResourceDisplayStrings.CDT, true,"Caduta di tensione"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CodiceArticolo, ResourceDisplayStrings.CodiceArticolo, true,"Codice articolo"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CodiceMorsetti, ResourceDisplayStrings.CodiceMorsetti, true,"Codice morsetti"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CorrenteNominale, ResourceDisplayStrings.CorrenteNominale, true,"Corrente nominale"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CorrenteImpiego, ResourceDisplayStrings.CorrenteImpiego, true,"Corrente di impiego"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.CorrenteRegolata, ResourceDisplayStrings.CorrenteRegolata, true,"Corrente regolata"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.FasiLinea, ResourceDisplayStrings.FasiLinea, true,"Fasi linea"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.KuKc, ResourceDisplayStrings.KuKc, true,"Ku Kc"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.LunghezzaLinea, ResourceDisplayStrings.LunghezzaLinea, true,"Lunghezza linea"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.PortataFase, ResourceDisplayStrings.PortataFase, true,"Portata fase"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.PotenzaEffettiva, ResourceDisplayStrings.PotenzaEffettiva, true,"Potenza effettiva"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.PotenzaTotale, ResourceDisplayStrings.PotenzaTotale, true,"Potenza totale"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.PotereInterruzione, ResourceDisplayStrings.PotereInterruzione, true,"Potere di interruzione"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.SezioneFase, ResourceDisplayStrings.SezioneFase, true,"Sezione fase"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.SezioneNeutro, ResourceDisplayStrings.SezioneNeutro, true,"Sezione neutro"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.SezionePE, ResourceDisplayStrings.SezionePE, true,"Sezione PE"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.ModuloDifferenziale, ResourceDisplayStrings.ModuloDifferenziale, true,"Modulo differenziale"));
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.IdiffTdiff, ResourceDisplayStrings.IdiffTdiff, true,"Idiff Tdiff"));
            // The Nome value is the only one whose header comes from a resource with a different
            // name, the line description text.
            DisplayItems.Add(new QuadroDisplayItem(QuadroDisplayTypes.Nome, ResourceDisplayStrings.Descrizione_Linea, true,"Descrizione linea"));
        }
    }
}
