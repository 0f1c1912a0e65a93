/*
 * Holds the data shared by every electric component: identity, text fields for ratings, sections
 * and codes, cable and module counts, the graphic and box images, a tree tag and material info. A
 * derived constructor sets the protected fields directly, then calls GenerateImage, which
 * validates the image, and then GenerateBoxImage. Each copy constructor copies through Copyvalue,
 * and Clone is virtual so each subclass returns its own type. The bound properties turn the
 * graphic's starting and ending x coordinates into distances from the bitmap's left and right
 * edges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Norrarel;

namespace Norrarel
{
	/// <summary>
	/// Classe generica di elementi di un circuito elettrico
	/// </summary>
	/// <remarks>
    /// 
    /// The GenericElectricComponent is the root element of all components. Every component
    /// inherits from this class. The ID is the identification of this component.
    /// The Tag holds the component's information as it relates to the hierarchy tree.
    /// 
    /// The GraphicComponent is the graphical information of the device. The bitmap property 
    /// loads the picture, while the startingPoint and endingPoint load the initial and final
    /// point. An exception will be thrown if this data is not valid.
    /// 
	/// </remarks>
	[Serializable()]
    public class GenericElectricComponent : IElectricComponents, NodeTag, ICloneable, IDisposable
	{

		#region Members
		
		protected string _ID;
		
		protected string _Name;

		protected string _Text;
		
		protected string _FasiLinea;
		
		protected string _CodiceArticolo;
		
		protected string _ModuloDifferenziale;
		
		protected string _CorrenteNominale;
		
		protected string _CorrenteRegolata;
		
		protected string _IDiffTDiff;
		
		protected string _PotereInterruzione;
		
		protected string _PotenzaTotale;
		
		protected string _KuKc;
		
		protected string _PotenzaEffettiva;
		
		protected string _CorrenteImpiego;
		
		protected string _SezioneFase;
		
		protected string _SezioneNeutro;
		
		protected string _SezionePE;
		
		protected string _PortataFase;
		
		protected string _LunghezzaLinea;
		
		protected string _CDTlCDTt;

		protected string _CodiceMorsetti;

        protected GraphicComponent _GraphicComponent;

        protected BoxGraphicComponent _BoxGraphicComponent;

        /// <summary>
        /// Serialization skips this field, so a deserialized component has a null tag until one is
        /// assigned. Copyvalue clones the tag only when it is not null.
        /// </summary>
        [NonSerialized()]protected IECTag _Tag;

		protected bool _Leaf;

		protected bool _Drawable;

        /// <summary>
        /// The NumeroCavi property keeps this value between 2 and 5, but a subclass that writes the
        /// field directly bypasses that clamp. The same holds for _NumeroModuli18mm and its 0 to 10
        /// range.
        /// </summary>
        protected int _NumeroCavi = 2;

        protected int _NumeroModuli18mm = 2;

        protected Norrarel.ToolsPrograms.QuadroDrawer.Box.BoxComponentItem _BoxComponentItem = new Norrarel.ToolsPrograms.QuadroDrawer.Box.BoxComponentItem();

        /// <summary>
        /// This field is private, so subclasses reach it only through the MaterialInfo property.
        /// The default constructor gives it a new instance, and Copyvalue gives it a clone or null.
        /// </summary>
        private MaterialInfo _MaterialInfo;


		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Creates a new instance of the GenericElectricComponent class.
		/// </summary>
		public GenericElectricComponent()
		{
			// The ID is the hash code text followed directly by a number from
			// Commons.GenerateRandom, with no separator. For example, a hash of 46104728 and a
			// random 512 give "46104728512".
			_ID = this.GetHashCode().ToString() + Commons.GenerateRandom(10000).ToString();
			_GraphicComponent = new GraphicComponent();
            _BoxGraphicComponent = new BoxGraphicComponent();
            // Replaces the instance the field initializer already created.
            _BoxComponentItem = new Norrarel.ToolsPrograms.QuadroDrawer.Box.BoxComponentItem();
            _MaterialInfo = new MaterialInfo();
            
            _CDTlCDTt = String.Empty;
            _CodiceArticolo = String.Empty;
            _CodiceMorsetti = String.Empty;
            _CorrenteImpiego = String.Empty;
            _CorrenteNominale = String.Empty;
            _CorrenteRegolata = String.Empty;
            _FasiLinea = String.Empty;
            _IDiffTDiff = String.Empty;
            _KuKc = String.Empty;
            _LunghezzaLinea = String.Empty;
            _ModuloDifferenziale = String.Empty;
            _Name = String.Empty;
            _PortataFase = String.Empty;
            _PotenzaEffettiva = String.Empty;
            _PotenzaTotale = String.Empty;
            _PotereInterruzione = String.Empty;
            _SezioneFase = String.Empty;
            _SezioneNeutro = String.Empty;
            _SezionePE = String.Empty;
            _Text = String.Empty;
            // Repeats the field initializer's value of 2. Subclass constructor bodies run after
            // this one and set their own width.
            _NumeroModuli18mm = 2;
		}// constructor

        /// <summary>
        /// Creates a new instance of the GenericElectricComponent class.
        /// </summary>
		public GenericElectricComponent(GenericElectricComponent iec)
		{
			Copyvalue(iec);
		}// constructor

        /// <summary>
        /// Precondition: iec is not null and all of its string fields are non-null, because each is
        /// read through Clone and a null one would raise NullReferenceException. Derived copy
        /// constructors reach this after the base default constructor has run, so the fresh ID and
        /// objects that constructor made are overwritten here.
        /// </summary>
        protected void Copyvalue(GenericElectricComponent iec)
        {
            // The copy keeps the source's ID, so a clone and its source share one identity.
            _ID = iec.ID.ToString();
            _CDTlCDTt = iec._CDTlCDTt.Clone() as string;
            _CodiceArticolo = iec._CodiceArticolo.Clone() as string;
            _CodiceMorsetti = iec._CodiceMorsetti.Clone() as string;
            _CorrenteImpiego = iec._CorrenteImpiego.Clone() as string;
            _CorrenteNominale = iec._CorrenteNominale.Clone() as string;
            _CorrenteRegolata = iec._CorrenteRegolata.Clone() as string;
            _FasiLinea = iec._FasiLinea.Clone() as string;
            _IDiffTDiff = iec._IDiffTDiff.Clone() as string;
            _KuKc = iec._KuKc.Clone() as string;
            _LunghezzaLinea = iec._LunghezzaLinea.Clone() as string;
            _ModuloDifferenziale = iec._ModuloDifferenziale.Clone() as string;
            _Name = iec._Name.Clone() as string;
            _NumeroCavi = iec._NumeroCavi;
            _NumeroModuli18mm = iec._NumeroModuli18mm;
            _PortataFase = iec._PortataFase.Clone() as string;
            _PotenzaEffettiva = iec._PotenzaEffettiva.Clone() as string;
            _PotenzaTotale = iec._PotenzaTotale.Clone() as string;
            _PotereInterruzione = iec._PotereInterruzione.Clone() as string;
            _SezioneFase = iec._SezioneFase.Clone() as string;
            _SezioneNeutro = iec._SezioneNeutro.Clone() as string;
            _SezionePE = iec._SezionePE.Clone() as string;
            _Text = iec._Text.Clone() as string;
            // The flags are copied as plain values. A derived copy keeps the source's flags even
            // though the derived default constructor that set them does not run.
            _Leaf = iec._Leaf;
            _Drawable = iec._Drawable;

            if (iec._Tag != null)
                _Tag = iec._Tag.Clone() as IECTag;

            // The graphic components are assigned as they are rather than cloned, unlike the tag,
            // box item and material info below.
            this.GraphicComponent = iec.GraphicComponent;
            this.BoxGraphicComponent = iec.BoxGraphicComponent;
            
            // A null source item gives a null item here, which replaces the one the field
            // initializer made.
            if (iec._BoxComponentItem != null)
                _BoxComponentItem = (Norrarel.ToolsPrograms.QuadroDrawer.Box.BoxComponentItem)iec._BoxComponentItem.Clone();
            else
                _BoxComponentItem = null;

            if (iec._MaterialInfo != null)
                _MaterialInfo = (MaterialInfo)iec._MaterialInfo.Clone();
            else
                _MaterialInfo = null;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Subclasses override this to call their own copy constructor, so cloning a derived
        /// component keeps its type.
        /// </summary>
        public virtual object Clone()
        {
            return new GenericElectricComponent(this);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Metodo che serve per elimnare un componente elettrico
		/// Method that removes an electric component.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion

		#region Protected Methods

		/// <summary>
		/// Callers must set _Name first because the failure message uses it. A failed Check still
		/// leaves the three new values in place before the exception is thrown.
		/// </summary>
		protected void GenerateImage(Bitmap bmp, System.Drawing.Point startingpoint, System.Drawing.Point endingpoint)
		{
			_GraphicComponent.Bitmap = bmp;
			_GraphicComponent.Startingpoint = startingpoint;
			_GraphicComponent.EndingPoint = endingpoint;

			if ( ! _GraphicComponent.Check())
				throw new Exception("Invalid resource for " + _Name);
		}

        /// <summary>
        /// The four bitmaps are stored with no check, so a null argument is kept as it is.
        /// </summary>
        protected void GenerateBoxImage(Bitmap Single, Bitmap First, Bitmap Middle, Bitmap Last)
        {
            _BoxGraphicComponent.SingleComponent = Single;
            _BoxGraphicComponent.FirstComponent = First;
            _BoxGraphicComponent.MiddleComponent = Middle;
            _BoxGraphicComponent.LastComponent = Last;
        }

		#endregion

		#region Properties

		public string ID
		{
			get {return _ID;}
		}

		public string Name
		{
			get {return _Name;}
			set {_Name = value;}
		}

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

		public string FasiLinea
		{
			get {return _FasiLinea;}
			set {_FasiLinea = value;}
		}

		public string CodiceArticolo
		{
			get {return _CodiceArticolo;}
			set {_CodiceArticolo = value;}
		}

		public string ModuloDifferenziale
		{
			get {return _ModuloDifferenziale;}
			set {_ModuloDifferenziale = value;}
		}

		public string CorrenteNominale
		{
			get {return _CorrenteNominale;}
			set {_CorrenteNominale = value;}
		}

		public string CorrenteRegolata
		{
			get {return _CorrenteRegolata;}
			set {_CorrenteRegolata = value;}
		}

		public string IDiffTDiff
		{
			get {return _IDiffTDiff;}
			set {_IDiffTDiff = value;}
		}

		public string PotereInterruzione
		{
			get {return _PotereInterruzione;}
			set {_PotereInterruzione = value;}
		}

		public string PotenzaTotale
		{
			get {return _PotenzaTotale;}
			set {_PotenzaTotale = value;}
		}

		public string KuKc
		{
			get {return _KuKc;}
			set {_KuKc = value;}
		}

		public string PotenzaEffettiva
		{
			get {return _PotenzaEffettiva;}
			set {_PotenzaEffettiva = value;}
		}

		public string CorrenteImpiego
		{
			get {return _CorrenteImpiego;}
			set {_CorrenteImpiego = value;}
		}

		public string SezioneFase
		{
			get {return _SezioneFase;}
			set {_SezioneFase = value;}
		}

		public string SezioneNeutro
		{
			get {return _SezioneNeutro;}
			set {_SezioneNeutro = value;}
		}

		public string SezionePE
		{
			get {return _SezionePE;}
			set {_SezionePE = value;}
		}

		public string PortataFase
		{
			get {return _PortataFase;}
			set {_PortataFase = value;}
		}

		public string LunghezzaLinea
		{
			get {return _LunghezzaLinea;}
			set {_LunghezzaLinea = value;}
		}

		public string CDTlCDTt
		{
			get {return _CDTlCDTt;}
			set {_CDTlCDTt = value;}
		}

		public string CodiceMorsetti
		{
			get {return _CodiceMorsetti;}
			set {_CodiceMorsetti = value;}
		}

        /// <summary>
        /// The value is clamped to 2 through 5. For example, setting 7 stores 5 and setting 0
        /// stores 2.
        /// </summary>
        public int NumeroCavi
        {
            get { return _NumeroCavi; }
            set
            {
                _NumeroCavi = value;
                if (_NumeroCavi < 2)
                    _NumeroCavi = 2;
                if (_NumeroCavi > 5)
                    _NumeroCavi = 5;
            }
        }

        /// <summary>
        /// The value is clamped to 0 through 10. For example, setting -3 stores 0 and setting 12
        /// stores 10.
        /// </summary>
        public int NumeroModuli18mm
        {
            get { return _NumeroModuli18mm; }
            set
            {
                _NumeroModuli18mm = value;
                if (_NumeroModuli18mm < 0)
                    _NumeroModuli18mm = 0;
                if (_NumeroModuli18mm > 10)
                    _NumeroModuli18mm = 10;
            }
        }

        public GraphicComponent GraphicComponent
        {
            get { return _GraphicComponent; }
            set { _GraphicComponent = value; }
        }

        public BoxGraphicComponent BoxGraphicComponent
        {
            get { return _BoxGraphicComponent; }
            set { _BoxGraphicComponent = value; }
        }

        public Norrarel.ToolsPrograms.QuadroDrawer.Box.BoxComponentItem BoxComponentItem
        {
            get { return _BoxComponentItem; }
            set { _BoxComponentItem = value; }
        }

		public IECTag Tag
		{
			get {return _Tag;}
			set {_Tag = value;}
		}

		/// <summary>
		/// This is read-only here. A subclass sets it only through the protected field, as the fuse
		/// constructor (false) and the multimeter constructor (true) do.
		/// </summary>
		public bool Leaf
		{
			get {return _Leaf;}
		}

		public bool Drawable
		{
			get {return _Drawable;}
		}

		/// <summary>
		/// For a 60 pixel wide bitmap with a starting point at x 20, LeftStartingBound is 20 and
		/// RightStartingBound is 60 - 20 = 40. The ending bounds work the same way from the ending
		/// point.
		/// </summary>
		public int LeftStartingBound
		{
			get {return _GraphicComponent.Startingpoint.X;}
		}

		public int RightStartingBound
		{
			get { return _GraphicComponent.Bitmap.Width - _GraphicComponent.Startingpoint.X; }
		}

		public int LeftEndingBound
		{
			get {return _GraphicComponent.EndingPoint.X;}
		}

		public int RightEndingBound
		{
			get {return _GraphicComponent.Bitmap.Width - _GraphicComponent.EndingPoint.X;}
		}

        public MaterialInfo MaterialInfo
        {
            get { return _MaterialInfo; }
            set { _MaterialInfo = value; }
        }
		#endregion
		
	} // GenericElectricComponent
}// namespace
