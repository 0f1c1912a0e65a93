/*
 * Builds the list of rows that can be shown for an electrical panel. Each row pairs a
 * RelationDisplayTypes value with a label, a visibility flag and a fixed Italian base name. The
 * constructor fills the list through Reset, and Reset can be called again later to return the rows
 * to their defaults.
 */
namespace Norrarel
{
    #region RelationDisplay

    /// <summary>
    /// Serliazzabile item contentente le propriet necessarie per rappresentare i dati di uno quadro elettrico
    /// </summary>
    [System.Serializable]
    public class RelationDisplayItem
    {
        //costruttori
        public RelationDisplayItem(RelationDisplayTypes type, string displaytext, bool visible, string basename)
        {
            // The only constructor sets all four fields, so the initial values declared on the
            // fields below are always replaced.
            DisplayElement = type;
            DisplayText = displaytext;
            Visible = visible;
            // Basename is a fixed literal passed in by Reset. DisplayText comes from a resource
            // property, so only Basename stays the same whatever the label text is.
            Basename = basename;
        }

        //Membri
        public RelationDisplayTypes DisplayElement;
        public string DisplayText = string.Empty;
        public bool Visible = true;
        public string Basename = "";
    }

    /// <summary>
    /// Marked serializable so the row list can be stored along with its labels, flags and base
    /// names.
    /// </summary>
    [System.Serializable]
    public class RelationDisplayPropertyes
    {
        /// <summary>
        /// Rows keep the order in which Reset adds them, and code that loops over the list sees
        /// them in that order.
        /// </summary>
        public System.Collections.Generic.List<RelationDisplayItem>
DisplayItems = new System.Collections.Generic.List<RelationDisplayItem>();

        public RelationDisplayPropertyes()
        {
            // The list is never empty after construction: it holds the default rows before any
            // caller can touch it.
            Reset();
        }

        /// <summary>
        /// Restores the default row set and discards any labels or visibility flags a caller has
        /// changed.
        /// </summary>
        public void Reset()
        {
            // Clearing first means repeated calls replace the rows rather than adding a second
            // copy of each.
            DisplayItems.Clear();
            // Adds 22 rows, one per call below; each label is read from the resource property at
            // the moment Reset runs.
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.NomeQuadro,       QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_NomeQuadro, false, "Nome quadro"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TipoDistribuzione, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_TipoDistribuzione, false, "Tipo distribuzione"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TensioneEsercizio, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_TensioneEsercizio, false, "Tensione di esercizio"));
            // CorrenteNominale is the first row visible by default. Counting every call in Reset,
            // 7 rows start visible and 15 start hidden.
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.CorrenteNominale, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_CorrenteNominale, true, "Corrente nominale"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.Altezza, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Altezza, false, "Altezza"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.Larghezza, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Larghezza, false, "Larghezza"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.Profondita, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Profondita, false, "Profondità"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.NumeroModuli18mm, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_NumeroModuli, false, "Numero moduli 18mm"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.NumeroFile, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_NumeroFile, false, "Numero file"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.DissipazioneTermica, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_DissTermica, false, "Dissipazione Termica"));
            // The three minimum cross-section rows (phase, neutral and PE) all start visible.
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.SezioneMinima, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_SezMinFase, true, "Sezione minima fase"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.SezioneNeutro, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_SezMinNeutro, true, "Sezione minima neutro"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.SezionePE, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_SezMinPE, true, "Sezione minima PE"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.BackUp, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_BackUp, false, "Back up"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.Morsetti, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Morsetti, true, "Morsettiera"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.PotereInterruzione, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_PotereInterruzione, true, "Potere di interruzione"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.PiProtezioneNorma, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_ProtezioneNorma, true, "Pi secondo norma"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TipoInvolucro, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_TipoInvolucro, false, "Tipo involucro"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TipoPorta, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Porta, false, "Tipo porta"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TipoLaterale, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_TipoLaterale, false, "Tipo laterale"));
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.TipoChiusura, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_TipoChiusura, false, "Tipo chiusura"));
            // Note is the last row added, so it sits at the end of the default order.
            DisplayItems.Add(new RelationDisplayItem(RelationDisplayTypes.Note, QuadroDrawer.Electric_Components.ResourceDisplayStrings.QM_Note, false, "Note"));
        }
    }

    #endregion RelationDisplay
}
