/*
 * A Windows Forms user control that shows an electric component's properties in labelled editors
 * and writes edits back to it. SetElectricComponent fills every editor from the component while a
 * guard flag is raised. After that, any editor change runs one shared handler. That handler copies
 * all the editors back onto the component and then raises ItemChangedEvent with it. Edits are
 * ignored until a component has been set, because the handler returns while ElectricComponent is
 * null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// Summary description for UFusibileManovra.
	/// </summary>
	public class UFusibileManovra : Norrarel.UCommonElectricComponentInterface
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// True only while SetElectricComponent is filling the editors. If an editor's SetValue
		/// raises PropertyChangedEvent, the handler sees this flag and returns, so a half-loaded
		/// form is never copied back onto the component.
		/// </summary>
		private bool disableeventchanged;

		private Norrarel.StringEditor stringEditor_FasiLinea;
		private Norrarel.StringEditor stringEditor_CodiceArticolo;
		private Norrarel.StringEditor stringEditor_CorenteNominale;
		private Norrarel.StringEditor stringEditor_CorrenteImpiego;
		private Norrarel.StringEditor stringEditor_PotereInterruzione;
		private Norrarel.StringEditor stringEditor_PotenzaTotale;
		private Norrarel.StringEditor stringEditor_KuKc;
		private Norrarel.StringEditor stringEditor_PotenzaEffettiva;
		private Norrarel.StringEditor stringEditor_SezioneFase;
		private Norrarel.StringEditor stringEditor_SezioneNeutro;
		private Norrarel.StringEditor stringEditor_SezionePE;
		private Norrarel.StringEditor stringEditor_PortataFase;
		private Norrarel.StringEditor stringEditor_LunghezzaLinea;
		private Norrarel.StringEditor stringEditor_CadutaDiTensione;
		private Norrarel.StringEditor stringEditor_CodiceMorsetti;
		private Norrarel.IntegerEditor integerEditor_NumeroFasi;
		private Norrarel.IntegerEditor integerEditor_NumeroModuli;

		public UFusibileManovra()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// stringEditor_Text comes from the base control. Every editor below is also wired to
			// this same handler, so a change in any one of them rewrites every property of the
			// component. The component-name editor is never subscribed.
			this.stringEditor_Text.PropertyChangedEvent+=new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);

			this.stringEditor_CadutaDiTensione.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_CodiceArticolo.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_CodiceMorsetti.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_CorenteNominale.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_CorrenteImpiego.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_FasiLinea.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_KuKc.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_LunghezzaLinea.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_PortataFase.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_PotenzaEffettiva.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_PotenzaTotale.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_PotereInterruzione.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_SezioneFase.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_SezioneNeutro.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.stringEditor_SezionePE.PropertyChangedEvent += new Norrarel.StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);

			// The integer editors use IntegerEditor's own delegate type but the same parameterless
			// handler. Both are subscribed before their initial SetValue(2). If ElectricComponent
			// is still null at that point, the handler returns at its guard.
			this.integerEditor_NumeroFasi.PropertyChangedEvent+=new Norrarel.IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.integerEditor_NumeroFasi.SetValue(2);
			// Sets the limits for this editor: 2 to 5 here, and 0 to 10 for the module editor
			// below. The initial value 2 is set before these limits, and 2 lies inside both
			// ranges.
			this.integerEditor_NumeroFasi.SetMaxValue(5);
			this.integerEditor_NumeroFasi.SetMinValue(2);
			this.integerEditor_NumeroModuli.PropertyChangedEvent+=new Norrarel.IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
			this.integerEditor_NumeroModuli.SetValue(2);
			this.integerEditor_NumeroModuli.SetMaxValue(10);
			this.integerEditor_NumeroModuli.SetMinValue(0);
		}

		/// <summary>
		/// Backing delegate for ItemChangedEvent. It stays null until a subscriber is added, which
		/// is why the handler checks it before invoking.
		/// </summary>
		private UCommonElectricComponentInterface.ItemChangedDelegate itemChangedEvent;
		public override event Norrarel.UCommonElectricComponentInterface.ItemChangedDelegate ItemChangedEvent
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscriptions
			// don't lose each other's delegate combination.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {itemChangedEvent += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {itemChangedEvent -= value;}
		}

		public override void SetElectricComponent(IElectricComponents iec)
		{
			// The base call comes first. The handler writes through ElectricComponent, not through
			// iec, so edits reach whatever component the base call stores.
			base.SetElectricComponent(iec);
            // Raised after the base call and lowered only after the last SetValue, so none of the
            // loading writes below reach the component or fire ItemChangedEvent.
            disableeventchanged = true;

            this.stringEditor_CadutaDiTensione.SetText("Caduta di tensione");
			this.stringEditor_CadutaDiTensione.SetValue(iec.CDTlCDTt);

			this.stringEditor_CodiceArticolo.SetText("Codice articolo");
			this.stringEditor_CodiceArticolo.SetValue(iec.CodiceArticolo);

			this.stringEditor_CodiceMorsetti.SetText("Codice morsetti");
			this.stringEditor_CodiceMorsetti.SetValue(iec.CodiceMorsetti);

			this.stringEditor_CorenteNominale.SetText("Corrente nominale [A]");
			this.stringEditor_CorenteNominale.SetValue(iec.CorrenteNominale);
			
			this.stringEditor_CorrenteImpiego.SetText("Corrente di impiego [A]");
			this.stringEditor_CorrenteImpiego.SetValue(iec.CorrenteImpiego);

			this.stringEditor_FasiLinea.SetText("Fasi linea");
			this.stringEditor_FasiLinea.SetValue(iec.FasiLinea);

			this.stringEditor_KuKc.SetText("Ku/Kc");
			this.stringEditor_KuKc.SetValue(iec.KuKc);

			this.stringEditor_LunghezzaLinea.SetText("Lunghezza della linea [m]");
			this.stringEditor_LunghezzaLinea.SetValue(iec.LunghezzaLinea);

			this.stringEditor_PortataFase.SetText("Portata fase [A]");
			this.stringEditor_PortataFase.SetValue(iec.PortataFase);
			
			this.stringEditor_PotenzaEffettiva.SetText("Potenza effettiva [KW]");
			this.stringEditor_PotenzaEffettiva.SetValue(iec.PotenzaEffettiva);

			this.stringEditor_PotenzaTotale.SetText("Potenza totale [KW]");
			this.stringEditor_PotenzaTotale.SetValue(iec.PotenzaTotale);

			this.stringEditor_PotereInterruzione.SetText("Potere di interruzione [KA]");
			this.stringEditor_PotereInterruzione.SetValue(iec.PotereInterruzione);

			this.stringEditor_SezioneFase.SetText("Sezione di fase [mmq]");
			this.stringEditor_SezioneFase.SetValue(iec.SezioneFase);

			this.stringEditor_SezioneNeutro.SetText("Sezione di neutro [mmq]");
			this.stringEditor_SezioneNeutro.SetValue(iec.SezioneNeutro);

			this.stringEditor_SezionePE.SetText("Sezione PE [mmq]");
			this.stringEditor_SezionePE.SetValue(iec.SezionePE);

			// Despite its field name, this editor holds NumeroCavi, and the handler writes it back
			// to the same property.
			this.integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
			this.integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);

			this.integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
			this.integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);

			this.stringEditor_Text.SetText("Nome");
			this.stringEditor_Text.SetValue(iec.Text);
			this.stringEditor_ComponentName.SetText("Tipo componente");
			this.stringEditor_ComponentName.SetValue(iec.Name);
			// Read-only, and not wired to the handler, so the component's Name is shown but never
			// written back from this control.
			this.stringEditor_ComponentName.SetValueReadOnly(true);

            disableeventchanged = false;
		}
				
		/// <summary>
		/// Shared change handler for every editable field. It does not know which editor changed,
		/// so it copies the current contents of all of them onto the component, then notifies
		/// subscribers. For example, changing only Ku/Kc still reassigns Text, CodiceArticolo and
		/// all the other properties from their editors. Adding a new editor means wiring it in the
		/// constructor, filling it in SetElectricComponent and copying it here.
		/// </summary>
		private void stringEditor_PropertyChangedEvent()
		{
            // Returns without writing in two cases: before any component is set, and while
            // SetElectricComponent is still loading values.
            if (ElectricComponent == null || disableeventchanged) return;
			ElectricComponent.Text = this.stringEditor_Text.GetValue();
			ElectricComponent.CDTlCDTt =  this.stringEditor_CadutaDiTensione.GetValue();
	        ElectricComponent.CodiceArticolo = this.stringEditor_CodiceArticolo.GetValue();
            ElectricComponent.CodiceMorsetti =  this.stringEditor_CodiceMorsetti.GetValue();
	        ElectricComponent.CorrenteImpiego =  this.stringEditor_CorrenteImpiego.GetValue();
	        ElectricComponent.CorrenteNominale =  this.stringEditor_CorenteNominale.GetValue();
	        ElectricComponent.FasiLinea = this.stringEditor_FasiLinea.GetValue();
	        ElectricComponent.KuKc =  this.stringEditor_KuKc.GetValue();
	        ElectricComponent.LunghezzaLinea = this.stringEditor_LunghezzaLinea.GetValue();
	        ElectricComponent.PortataFase =  this.stringEditor_PortataFase.GetValue();
	        ElectricComponent.PotenzaEffettiva =  this.stringEditor_PotenzaEffettiva.GetValue();
	        ElectricComponent.PotenzaTotale =  this.stringEditor_PotenzaTotale.GetValue();
	        ElectricComponent.PotereInterruzione =  this.stringEditor_PotereInterruzione.GetValue();
	        ElectricComponent.SezioneFase =  this.stringEditor_SezioneFase.GetValue();
	        ElectricComponent.SezioneNeutro = this.stringEditor_SezioneNeutro.GetValue();
	        ElectricComponent.SezionePE =  this.stringEditor_SezionePE.GetValue();
            // The two integer editors are copied last, through an explicit cast to int from the
            // editor's GetValue result.
            ElectricComponent.NumeroCavi = (int)this.integerEditor_NumeroFasi.GetValue();
            ElectricComponent.NumeroModuli18mm = (int)this.integerEditor_NumeroModuli.GetValue();


			// With no subscribers the delegate is null and invoking it would throw. Subscribers
			// receive the same component object that was just updated.
			if ( itemChangedEvent != null )
			{
				itemChangedEvent(ElectricComponent);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose (disposing true) releases the designer's components
			// container. On the finalizer path only the base cleanup runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.stringEditor_FasiLinea = new Norrarel.StringEditor();
            this.stringEditor_CodiceArticolo = new Norrarel.StringEditor();
            this.stringEditor_CorenteNominale = new Norrarel.StringEditor();
            this.stringEditor_CorrenteImpiego = new Norrarel.StringEditor();
            this.stringEditor_PotereInterruzione = new Norrarel.StringEditor();
            this.stringEditor_PotenzaTotale = new Norrarel.StringEditor();
            this.stringEditor_KuKc = new Norrarel.StringEditor();
            this.stringEditor_PotenzaEffettiva = new Norrarel.StringEditor();
            this.stringEditor_SezioneFase = new Norrarel.StringEditor();
            this.stringEditor_SezioneNeutro = new Norrarel.StringEditor();
            this.stringEditor_SezionePE = new Norrarel.StringEditor();
            this.stringEditor_PortataFase = new Norrarel.StringEditor();
            this.stringEditor_LunghezzaLinea = new Norrarel.StringEditor();
            this.stringEditor_CadutaDiTensione = new Norrarel.StringEditor();
            this.stringEditor_CodiceMorsetti = new Norrarel.StringEditor();
            this.integerEditor_NumeroFasi = new Norrarel.IntegerEditor();
            this.integerEditor_NumeroModuli = new Norrarel.IntegerEditor();
            this.SuspendLayout();
            // 
            // stringEditor_FasiLinea
            // 
            this.stringEditor_FasiLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_FasiLinea.Location = new System.Drawing.Point(1, 47);
            this.stringEditor_FasiLinea.Name = "stringEditor_FasiLinea";
            this.stringEditor_FasiLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_FasiLinea.TabIndex = 6;
            // 
            // stringEditor_CodiceArticolo
            // 
            this.stringEditor_CodiceArticolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CodiceArticolo.Location = new System.Drawing.Point(1, 91);
            this.stringEditor_CodiceArticolo.Name = "stringEditor_CodiceArticolo";
            this.stringEditor_CodiceArticolo.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CodiceArticolo.TabIndex = 7;
            // 
            // stringEditor_CorenteNominale
            // 
            this.stringEditor_CorenteNominale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CorenteNominale.Location = new System.Drawing.Point(1, 113);
            this.stringEditor_CorenteNominale.Name = "stringEditor_CorenteNominale";
            this.stringEditor_CorenteNominale.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CorenteNominale.TabIndex = 8;
            // 
            // stringEditor_CorrenteImpiego
            // 
            this.stringEditor_CorrenteImpiego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CorrenteImpiego.Location = new System.Drawing.Point(1, 223);
            this.stringEditor_CorrenteImpiego.Name = "stringEditor_CorrenteImpiego";
            this.stringEditor_CorrenteImpiego.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CorrenteImpiego.TabIndex = 10;
            // 
            // stringEditor_PotereInterruzione
            // 
            this.stringEditor_PotereInterruzione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotereInterruzione.Location = new System.Drawing.Point(1, 135);
            this.stringEditor_PotereInterruzione.Name = "stringEditor_PotereInterruzione";
            this.stringEditor_PotereInterruzione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotereInterruzione.TabIndex = 11;
            // 
            // stringEditor_PotenzaTotale
            // 
            this.stringEditor_PotenzaTotale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotenzaTotale.Location = new System.Drawing.Point(1, 157);
            this.stringEditor_PotenzaTotale.Name = "stringEditor_PotenzaTotale";
            this.stringEditor_PotenzaTotale.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotenzaTotale.TabIndex = 12;
            // 
            // stringEditor_KuKc
            // 
            this.stringEditor_KuKc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_KuKc.Location = new System.Drawing.Point(1, 179);
            this.stringEditor_KuKc.Name = "stringEditor_KuKc";
            this.stringEditor_KuKc.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_KuKc.TabIndex = 13;
            // 
            // stringEditor_PotenzaEffettiva
            // 
            this.stringEditor_PotenzaEffettiva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotenzaEffettiva.Location = new System.Drawing.Point(1, 201);
            this.stringEditor_PotenzaEffettiva.Name = "stringEditor_PotenzaEffettiva";
            this.stringEditor_PotenzaEffettiva.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotenzaEffettiva.TabIndex = 14;
            // 
            // stringEditor_SezioneFase
            // 
            this.stringEditor_SezioneFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezioneFase.Location = new System.Drawing.Point(1, 245);
            this.stringEditor_SezioneFase.Name = "stringEditor_SezioneFase";
            this.stringEditor_SezioneFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneFase.TabIndex = 15;
            // 
            // stringEditor_SezioneNeutro
            // 
            this.stringEditor_SezioneNeutro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezioneNeutro.Location = new System.Drawing.Point(1, 267);
            this.stringEditor_SezioneNeutro.Name = "stringEditor_SezioneNeutro";
            this.stringEditor_SezioneNeutro.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneNeutro.TabIndex = 16;
            // 
            // stringEditor_SezionePE
            // 
            this.stringEditor_SezionePE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezionePE.Location = new System.Drawing.Point(1, 289);
            this.stringEditor_SezionePE.Name = "stringEditor_SezionePE";
            this.stringEditor_SezionePE.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezionePE.TabIndex = 17;
            // 
            // stringEditor_PortataFase
            // 
            this.stringEditor_PortataFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PortataFase.Location = new System.Drawing.Point(1, 311);
            this.stringEditor_PortataFase.Name = "stringEditor_PortataFase";
            this.stringEditor_PortataFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PortataFase.TabIndex = 18;
            // 
            // stringEditor_LunghezzaLinea
            // 
            this.stringEditor_LunghezzaLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_LunghezzaLinea.Location = new System.Drawing.Point(1, 333);
            this.stringEditor_LunghezzaLinea.Name = "stringEditor_LunghezzaLinea";
            this.stringEditor_LunghezzaLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_LunghezzaLinea.TabIndex = 19;
            // 
            // stringEditor_CadutaDiTensione
            // 
            this.stringEditor_CadutaDiTensione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CadutaDiTensione.Location = new System.Drawing.Point(1, 355);
            this.stringEditor_CadutaDiTensione.Name = "stringEditor_CadutaDiTensione";
            this.stringEditor_CadutaDiTensione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CadutaDiTensione.TabIndex = 20;
            // 
            // stringEditor_CodiceMorsetti
            // 
            this.stringEditor_CodiceMorsetti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CodiceMorsetti.Location = new System.Drawing.Point(1, 377);
            this.stringEditor_CodiceMorsetti.Name = "stringEditor_CodiceMorsetti";
            this.stringEditor_CodiceMorsetti.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CodiceMorsetti.TabIndex = 21;
            // 
            // integerEditor_NumeroFasi
            // 
            this.integerEditor_NumeroFasi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.integerEditor_NumeroFasi.Location = new System.Drawing.Point(1, 69);
            this.integerEditor_NumeroFasi.Name = "integerEditor_NumeroFasi";
            this.integerEditor_NumeroFasi.Size = new System.Drawing.Size(344, 22);
            this.integerEditor_NumeroFasi.TabIndex = 23;
            // 
            // integerEditor_NumeroModuli
            // 
            this.integerEditor_NumeroModuli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.integerEditor_NumeroModuli.Location = new System.Drawing.Point(1, 399);
            this.integerEditor_NumeroModuli.Name = "integerEditor_NumeroModuli";
            this.integerEditor_NumeroModuli.Size = new System.Drawing.Size(344, 22);
            this.integerEditor_NumeroModuli.TabIndex = 26;
            // 
            // USezionatore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.integerEditor_NumeroModuli);
            this.Controls.Add(this.integerEditor_NumeroFasi);
            this.Controls.Add(this.stringEditor_CodiceMorsetti);
            this.Controls.Add(this.stringEditor_CadutaDiTensione);
            this.Controls.Add(this.stringEditor_LunghezzaLinea);
            this.Controls.Add(this.stringEditor_PortataFase);
            this.Controls.Add(this.stringEditor_SezionePE);
            this.Controls.Add(this.stringEditor_SezioneNeutro);
            this.Controls.Add(this.stringEditor_SezioneFase);
            this.Controls.Add(this.stringEditor_PotenzaEffettiva);
            this.Controls.Add(this.stringEditor_KuKc);
            this.Controls.Add(this.stringEditor_PotenzaTotale);
            this.Controls.Add(this.stringEditor_PotereInterruzione);
            this.Controls.Add(this.stringEditor_CorrenteImpiego);
            this.Controls.Add(this.stringEditor_CorenteNominale);
            this.Controls.Add(this.stringEditor_CodiceArticolo);
            this.Controls.Add(this.stringEditor_FasiLinea);
            this.Name = "USezionatore";
            this.Size = new System.Drawing.Size(345, 426);
            this.Controls.SetChildIndex(this.stringEditor_Text, 0);
            this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
            this.Controls.SetChildIndex(this.stringEditor_FasiLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CodiceArticolo, 0);
            this.Controls.SetChildIndex(this.stringEditor_CorenteNominale, 0);
            this.Controls.SetChildIndex(this.stringEditor_CorrenteImpiego, 0);
            this.Controls.SetChildIndex(this.stringEditor_PotereInterruzione, 0);
            this.Controls.SetChildIndex(this.stringEditor_PotenzaTotale, 0);
            this.Controls.SetChildIndex(this.stringEditor_KuKc, 0);
            this.Controls.SetChildIndex(this.stringEditor_PotenzaEffettiva, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezioneFase, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezioneNeutro, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezionePE, 0);
            this.Controls.SetChildIndex(this.stringEditor_PortataFase, 0);
            this.Controls.SetChildIndex(this.stringEditor_LunghezzaLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CadutaDiTensione, 0);
            this.Controls.SetChildIndex(this.stringEditor_CodiceMorsetti, 0);
            this.Controls.SetChildIndex(this.integerEditor_NumeroFasi, 0);
            this.Controls.SetChildIndex(this.integerEditor_NumeroModuli, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
