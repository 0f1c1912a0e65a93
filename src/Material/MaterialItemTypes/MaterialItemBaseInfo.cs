/*
 * Holds the descriptive text, quantity, unit price and enabled flag of one material entry and
 * computes its total price on demand. Copying goes through the protected CopyData, which the copy
 * constructor and therefore Clone use, so derived types can reuse it for the base fields. The
 * class is Serializable, so all these fields are carried along by binary serialization.
 */
using System;

namespace Norrarel.Material.MaterialItemTypes
{
    [Serializable]
    public class MaterialItemBaseInfo : ICommonMaterialItem, ICloneable
    {
        private int _Quantita=0;
        private float _PriceUnitary=0;
        private bool _Enabled = true;
        private string _CodiceArticolo = string.Empty;
        private string _NomeArticolo = string.Empty;
        private string _DescrizioneArticolo = string.Empty;
        private string _MarcaModello = string.Empty;
        private string _Note = string.Empty;

        public MaterialItemBaseInfo()
        {

        }

        public MaterialItemBaseInfo(MaterialItemBaseInfo mibi)
        {
            CopyData(mibi);
        }

        /// <summary>
        /// Assigns the fields directly and bypasses the property setters; the source values have
        /// already been through the non-negative clamps when they were set.
        /// </summary>
        protected virtual void CopyData(MaterialItemBaseInfo mibi)
        {
            _CodiceArticolo = mibi._CodiceArticolo;
            _DescrizioneArticolo = mibi._DescrizioneArticolo;
            _MarcaModello = mibi._MarcaModello;
            _NomeArticolo = mibi._NomeArticolo;
            _Note = mibi._Note;
            _PriceUnitary = mibi._PriceUnitary;
            _Quantita = mibi._Quantita;
            _Enabled = mibi._Enabled;
        }

        /// <summary>
        /// Returns a new MaterialItemBaseInfo with copied fields; derived types override this so
        /// that a clone keeps their own type.
        /// </summary>
        public virtual object Clone()
        {
            return new MaterialItemBaseInfo(this);
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        public string CodiceArticolo
        {
            get { return _CodiceArticolo; }
            set { _CodiceArticolo = value; }
        }

        public string NomeArticolo
        {
            get { return _NomeArticolo; }
            set { _NomeArticolo = value; }
        }

        public string DescrizioneArticolo
        {
            get { return _DescrizioneArticolo; }
            set { _DescrizioneArticolo = value; }
        }

        public string MarcaModello
        {
            get { return _MarcaModello; }
            set { _MarcaModello = value; }
        }

        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        public int Quantita
        {
            get { return _Quantita; }
            // A negative quantity is stored as 0, so setting -3 leaves Quantita at 0.
            set { 
                _Quantita = value;
                if (_Quantita < 0)
                {
                    _Quantita = 0;
                }
            }
        }

        public float PriceUnitary
        {
            get { return _PriceUnitary; }
            set { 
                // A negative unit price is clamped to 0 in the same way.
                _PriceUnitary = value;
                if (_PriceUnitary < 0)
                {
                    _PriceUnitary = 0;
                }
            }
        }

        public float PriceTotal
        {
            // Computed on every read rather than stored, so it follows later changes: a unit price
            // of 2.5 with a quantity of 4 gives 10.
            get { return _PriceUnitary * _Quantita; }
        }
    }
}
