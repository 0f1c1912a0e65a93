/*
 * Declares the editable fields of a cloneable material line; PriceTotal has only a getter, so
 * callers cannot set it, unlike PriceUnitary and Quantita.
 */
using System;

namespace Norrarel.Material.MaterialItemTypes
{
    public interface ICommonMaterialItem : ICloneable
    {
        //Properties
        string CodiceArticolo { get; set; }
        string NomeArticolo { get; set; }
        string DescrizioneArticolo { get; set; }
        string MarcaModello { get; set; }
        string Note { get; set; }
        float PriceUnitary { get; set; }
        float PriceTotal { get; }
        int Quantita { get; set; }
        bool Enabled { get; set; }

    }
}
