/*
 * Holds the descriptive data for one enclosure as plain text values, plus two whole-number counts
 * that are held at 1 or more. A new instance takes a read-only ID from its own hash code when it
 * is constructed. A copy is made through the copy constructor, which copies every field one by
 * one, including the ID, so a copy and its source report the same ID. The type is marked
 * serializable, so each field listed here becomes part of its serialized form.
 */
using System;
using System.IO.Ports;

using System.Management;

using Norrarel;

namespace Norrarel
{
    /// <summary>
    /// Serializable marks every field here, protected ones included, for binary serialization;
    /// adding, renaming or removing a field changes what stored data can be read back.
    /// </summary>
    [Serializable()]
    public class QuadroMeasures
    {
        /// <summary>
        /// Assigned once by each constructor and never changed afterward, because ID has no setter.
        /// </summary>
        protected string _ID = string.Empty;
        protected string _NomeQuadro = string.Empty;
        protected string _SezioneMinima = string.Empty;
        protected string _BackUp = string.Empty;
        protected string _Morsetti = string.Empty;
        protected string _SezioneNeutro = string.Empty;
        protected string _SezionePE = string.Empty;
        protected string _CorrenteNominale = string.Empty;
        protected string _PotereInterruzione = string.Empty;
        protected string _PiProtezioneNorma = string.Empty;
        protected string _Note = string.Empty;
        protected string _Larghezza = string.Empty;
        protected string _Altezza = string.Empty;
        protected string _Profondita = string.Empty;
        /// <summary>
        /// Both counts start at 1 and every write path keeps them at 1 or more.
        /// </summary>
        protected int _NumeroModuli18mm = 1;
        protected int _NumeroFile = 1;
        protected string _DissipazioneTermica = string.Empty;
        protected string _TipoInvolucro = string.Empty;
        protected string _TipoPorta = string.Empty;
        protected string _TipoChiusura = string.Empty;
        protected string _TipoLaterale = string.Empty;
        protected string _TensioneEsercizio = string.Empty;
        protected string _TipoDistribuzione = string.Empty;

        /// <summary>
        /// The ID is the decimal text of this instance's hash code, for example "46104728".
        /// </summary>
        public QuadroMeasures()
        {
            _ID = GetHashCode().ToString();
            _NumeroFile = 1;
            _NumeroModuli18mm = 1;
        }

        /// <summary>
        /// The name is set through the property, which stores it unchanged, so null is accepted
        /// here too.
        /// </summary>
        public QuadroMeasures( string name )
        {
            NomeQuadro = name;
            _ID = GetHashCode().ToString();
            _NumeroFile = 1;
            _NumeroModuli18mm = 1;
        }

        /// <summary>
        /// Read-only: only constructors set it, and a copy takes the source's value rather than a
        /// new hash.
        /// </summary>
        public string ID
        {
            get { return _ID; }
        }

        public string NomeQuadro
        {
            get
            {
                return _NomeQuadro;
            }
            set
            {
                _NomeQuadro = value;
            }
        }

        public string SezioneMinima
        {
            get
            {
                return _SezioneMinima;
            }
            set
            {
                _SezioneMinima = value;
            }
        }

        public string BackUp
        {
            get
            {
                return _BackUp;
            }
            set
            {
                _BackUp = value;
            }
        }

        public string Morsetti
        {
            get
            {
                return _Morsetti;
            }
            set
            {
                _Morsetti = value;
            }
        }

        public string SezioneNeutro
        {
            get
            {
                return _SezioneNeutro;
            }
            set
            {
                _SezioneNeutro = value;
            }
        }

        public string SezionePE
        {
            get
            {
                return _SezionePE;
            }
            set
            {
                _SezionePE = value;
            }
        }

        public string CorrenteNominale
        {
            get
            {
                return _CorrenteNominale;
            }
            set
            {
                _CorrenteNominale = value;
            }
        }

        public string PotereInterruzione
        {
            get
            {
                return _PotereInterruzione;
            }
            set
            {
                _PotereInterruzione = value;
            }
        }

        public string PiProtezioneNorma
        {
            get
            {
                return _PiProtezioneNorma;
            }
            set
            {
                _PiProtezioneNorma = value;
            }
        }

        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                _Note = value;
            }
        }

        public string Larghezza
        {
            get
            {
                return _Larghezza;
            }
            set
            {
                _Larghezza = value;
            }
        }

        public string Altezza
        {
            get
            {
                return _Altezza;
            }
            set
            {
                _Altezza = value;
            }
        }

        public string Profondita
        {
            get
            {
                return _Profondita;
            }
            set
            {
                _Profondita = value;
            }
        }

        /// <summary>
        /// Any value below 1 is replaced with 1, so 0 or -5 is stored as 1 while 12 stays 12.
        /// </summary>
        public int NumeroModuli18mm
        {
            get
            {
                return _NumeroModuli18mm;
            }
            set
            {
                _NumeroModuli18mm = value;

                // Assigning first and then checking means the field holds an out-of-range value
                // only briefly inside this setter.
                if ( _NumeroModuli18mm < 1 )
                    _NumeroModuli18mm = 1;
            }
        }

        /// <summary>
        /// Applies the same lower bound as NumeroModuli18mm: values below 1 become 1.
        /// </summary>
        public int NumeroFile
        {
            get
            {
                return _NumeroFile;
            }
            set
            {
                _NumeroFile = value;

                if ( _NumeroFile < 1 )
                    _NumeroFile = 1;
            }
        }

        public string DissipazioneTermica
        {
            get
            {
                return _DissipazioneTermica;
            }
            set
            {
                _DissipazioneTermica = value;
            }
        }

        public string TipoInvolucro
        {
            get
            {
                return _TipoInvolucro;
            }
            set
            {
                _TipoInvolucro = value;
            }
        }

        public string TipoPorta
        {
            get
            {
                return _TipoPorta;
            }
            set
            {
                _TipoPorta = value;
            }
        }

        public string TipoChiusura
        {
            get
            {
                return _TipoChiusura;
            }
            set
            {
                _TipoChiusura = value;
            }
        }

        public string TipoLaterale
        {
            get
            {
                return _TipoLaterale;
            }
            set
            {
                _TipoLaterale = value;
            }
        }

        public string TensioneEsercizio
        {
            get
            {
                return _TensioneEsercizio;
            }
            set
            {
                _TensioneEsercizio = value;
            }
        }

        public string TipoDistribuzione
        {
            get
            {
                return _TipoDistribuzione;
            }
            set
            {
                _TipoDistribuzione = value;
            }
        }

        /// <summary>
        /// Field initializers run first, then Copyvalues overwrites every field, so no new
        /// hash-based ID is made for the copy.
        /// </summary>
        public QuadroMeasures( QuadroMeasures qm )
        {
            Copyvalues(qm);
        }

        /// <summary>
        /// Clone is called on each string field of the source, so each of them must be non-null; a
        /// property set to null makes this copy throw NullReferenceException. Because String.Clone
        /// returns the same instance, the copy shares those immutable strings with the source.
        /// </summary>
        private void Copyvalues(QuadroMeasures qm)
        {
            _Altezza = qm._Altezza.Clone() as string;
            _BackUp = qm._BackUp.Clone() as string;
            _CorrenteNominale = qm._CorrenteNominale.Clone() as string;
            _DissipazioneTermica = qm._DissipazioneTermica.Clone() as string;
            // The source ID is copied, so the source and the copy compare equal by ID even though
            // they are separate objects.
            _ID = qm._ID.Clone() as string;
            _Larghezza = qm._Larghezza.Clone() as string;
            _Morsetti = qm._Morsetti.Clone() as string;
            _NomeQuadro = qm._NomeQuadro.Clone() as string;
            _Note = qm._Note.Clone() as string;
            // The two counts are copied directly; they are already 1 or more in the source, so the
            // bound still holds in the copy.
            _NumeroFile = qm._NumeroFile;
            _NumeroModuli18mm = qm._NumeroModuli18mm;
            _PiProtezioneNorma = qm._PiProtezioneNorma.Clone() as string;
            _PotereInterruzione = qm._PotereInterruzione.Clone() as string;
            _Profondita = qm._Profondita.Clone() as string;
            _SezioneMinima = qm._SezioneMinima.Clone() as string;
            _SezioneNeutro = qm._SezioneNeutro.Clone() as string;
            _SezionePE = qm._SezionePE.Clone() as string;
            _TipoChiusura = qm._TipoChiusura.Clone() as string;
            _TipoInvolucro = qm._TipoInvolucro.Clone() as string;
            _TipoLaterale = qm._TipoLaterale.Clone() as string;
            _TipoPorta = qm._TipoPorta.Clone() as string;
            _TensioneEsercizio = qm._TensioneEsercizio.Clone() as string;
            _TipoDistribuzione = qm._TipoDistribuzione.Clone() as string;
        }

        /// <summary>
        /// Returns a separate instance through the copy constructor; callers must cast the object
        /// result back to QuadroMeasures.
        /// </summary>
        public object Clone()
        {
            return new QuadroMeasures(this);
        }
    }
}
