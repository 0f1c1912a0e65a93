/*
 * Defines which field is shown for a component, a box, a material row and a relation, plus the
 * contract that electric components expose. A display item picks one of these enum values, and a
 * switch maps it to a field, as MeasuresPropertyDrawer does from BoxDisplayTypes onto
 * QuadroMeasures. IElectricComponents groups the electrical ratings, two graphic components, four
 * bound values and a material record, and requires cloning and disposal.
 */
using System;

namespace Norrarel
{
    /// <summary>
    /// Members take implicit values from 0 upward in declaration order, so inserting or reordering
    /// members changes the number of every later member wherever values are stored or compared.
    /// </summary>
    [Serializable]
    public enum QuadroDisplayTypes
    {
        CadutaDiTesnsione,
        CodiceArticolo,
        CodiceMorsetti,
        CorrenteNominale,
        CorrenteImpiego,
        CorrenteRegolata,
        FasiLinea,
        KuKc,
        LunghezzaLinea,
        PortataFase,
        PotenzaEffettiva,
        PotenzaTotale,
        PotereInterruzione,
        SezioneFase,
        SezioneNeutro,
        SezionePE,
        ModuloDifferenziale,
        IdiffTdiff,
        Nome
    }

    [Serializable]
    public enum BoxDisplayTypes
    {

        Altezza,
        BackUp,
        CorrenteNominale,
        DissipazioneTermica,
        Larghezza,
        Morsetti,
        NomeQuadro,
        Note,
        NumeroFile,
        NumeroModuli18mm,
        PiProtezioneNorma,
        PotereInterruzione,
        Profondita,
        SezioneMinima,
        SezioneNeutro,
        SezionePE,
        TipoChiusura,
        TipoInvolucro,
        TipoLaterale,
        TipoPorta,
        TensioneEsercizio,
        TipoDistribuzione
    }

    [Serializable]
    public enum MaterialDisplayTypes
    {
        CodiceArticolo,
        Quantita,
        NomeArticolo,
        MarcaModello,
        Descrizione,
        PrezzoUnitario,
        PrezzoTotale,
        Note,
        Provenienza
    }

    /// <summary>
    /// Has the same 22 members in the same order as BoxDisplayTypes, so a value keeps its number
    /// when cast between the two enums; adding a member to only one of them breaks that match.
    /// </summary>
    [Serializable]
    public enum RelationDisplayTypes
    {
        Altezza,
        BackUp,
        CorrenteNominale,
        DissipazioneTermica,
        Larghezza,
        Morsetti,
        NomeQuadro,
        Note,
        NumeroFile,
        NumeroModuli18mm,
        PiProtezioneNorma,
        PotereInterruzione,
        Profondita,
        SezioneMinima,
        SezioneNeutro,
        SezionePE,
        TipoChiusura,
        TipoInvolucro,
        TipoLaterale,
        TipoPorta,
        TensioneEsercizio,
        TipoDistribuzione,
    }

    /// <summary>
    /// Every rating except NumeroCavi and NumeroModuli18mm is a string, so numeric use needs
    /// parsing; ID, the graphic components, the bounds, Leaf and Drawable are read-only through
    /// this interface.
    /// </summary>
    public interface IElectricComponents : NodeTag, ICloneable, IDisposable
    {
        string Name { get; set; }

        string Text { get; set; }

        string ID { get; }

        string FasiLinea { get; set; }

        string CodiceArticolo { get; set; }

        string ModuloDifferenziale { get; set; }

        string CorrenteNominale { get; set; }

        string CorrenteRegolata { get; set; }

        string IDiffTDiff { get; set; }

        string PotereInterruzione { get; set; }

        string PotenzaTotale { get; set; }

        string KuKc { get; set; }

        string PotenzaEffettiva { get; set; }

        string CorrenteImpiego { get; set; }

        string SezioneFase { get; set; }

        string SezioneNeutro { get; set; }

        string SezionePE { get; set; }

        string PortataFase { get; set; }

        string LunghezzaLinea { get; set; }

        string CDTlCDTt { get; set; }

        string CodiceMorsetti { get; set; }

        int NumeroCavi { get; set; }

        int NumeroModuli18mm { get; set; }

        GraphicComponent GraphicComponent { get; }

        BoxGraphicComponent BoxGraphicComponent { get; }

        ToolsPrograms.QuadroDrawer.Box.BoxComponentItem BoxComponentItem { get; set; }

        int LeftStartingBound { get; }

        int RightStartingBound { get; }

        int LeftEndingBound { get; }

        int RightEndingBound { get; }

        bool Leaf { get; }

        bool Drawable { get; }

        IECTag Tag { get; set; }

        MaterialInfo MaterialInfo { get; set; }



    }

}
