/*
 * Hosts a form-style panel of labelled editors for the properties of one electric component.
 * SetElectricComponent fills every editor from the component with the disableeventchanged flag
 * raised, so loading does not write back. After that, any change in any editor runs one shared
 * handler. The handler copies all editor values into the component and then raises
 * ItemChangedEvent with it. The editors, the flag and the ElectricComponent property are the state
 * shared between loading and write-back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Norrarel
{
	public class UDistribuzione : UCommonElectricComponentInterface
	{
		private System.ComponentModel.IContainer components;
		private StringEditor stringEditor_FasiLinea;
		private StringEditor stringEditor_CodiceArticolo;
		private StringEditor stringEditor_CorenteNominale;
		private StringEditor stringEditor_CorrenteRegolata;
		private StringEditor stringEditor_CorrenteImpiego;
		private StringEditor stringEditor_PotereInterruzione;
		private StringEditor stringEditor_PotenzaTotale;
		private StringEditor stringEditor_KuKc;
		private StringEditor stringEditor_PotenzaEffettiva;
		private StringEditor stringEditor_SezioneFase;
		private StringEditor stringEditor_SezioneNeutro;
		private StringEditor stringEditor_SezionePE;
		private StringEditor stringEditor_PortataFase;
		private StringEditor stringEditor_LunghezzaLinea;
		private StringEditor stringEditor_CadutaDiTensione;
		private StringEditor stringEditor_CodiceMorsetti;
		/// <summary>
		/// Despite its name, this editor is labelled and stored as the number of cables of the line
		/// (NumeroCavi), not the phase count.
		/// </summary>
		private IntegerEditor integerEditor_NumeroFasi;
		private IntegerEditor integerEditor_NumeroModuli;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are disposed only on an explicit Dispose(true), not from a
			// finalizer. The base dispose runs in both cases so inherited resources are released
			// too.
			if( disposing && components != null )
			{
				components.Dispose();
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
            this.stringEditor_CorrenteRegolata = new Norrarel.StringEditor();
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
            // stringEditor_CorrenteRegolata
            // 
            this.stringEditor_CorrenteRegolata.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CorrenteRegolata.Location = new System.Drawing.Point(1, 135);
            this.stringEditor_CorrenteRegolata.Name = "stringEditor_CorrenteRegolata";
            this.stringEditor_CorrenteRegolata.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CorrenteRegolata.TabIndex = 9;
            // 
            // stringEditor_CorrenteImpiego
            // 
            this.stringEditor_CorrenteImpiego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CorrenteImpiego.Location = new System.Drawing.Point(1, 245);
            this.stringEditor_CorrenteImpiego.Name = "stringEditor_CorrenteImpiego";
            this.stringEditor_CorrenteImpiego.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CorrenteImpiego.TabIndex = 10;
            // 
            // stringEditor_PotereInterruzione
            // 
            this.stringEditor_PotereInterruzione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotereInterruzione.Location = new System.Drawing.Point(1, 157);
            this.stringEditor_PotereInterruzione.Name = "stringEditor_PotereInterruzione";
            this.stringEditor_PotereInterruzione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotereInterruzione.TabIndex = 11;
            // 
            // stringEditor_PotenzaTotale
            // 
            this.stringEditor_PotenzaTotale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotenzaTotale.Location = new System.Drawing.Point(1, 179);
            this.stringEditor_PotenzaTotale.Name = "stringEditor_PotenzaTotale";
            this.stringEditor_PotenzaTotale.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotenzaTotale.TabIndex = 12;
            // 
            // stringEditor_KuKc
            // 
            this.stringEditor_KuKc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_KuKc.Location = new System.Drawing.Point(1, 201);
            this.stringEditor_KuKc.Name = "stringEditor_KuKc";
            this.stringEditor_KuKc.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_KuKc.TabIndex = 13;
            // 
            // stringEditor_PotenzaEffettiva
            // 
            this.stringEditor_PotenzaEffettiva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PotenzaEffettiva.Location = new System.Drawing.Point(1, 223);
            this.stringEditor_PotenzaEffettiva.Name = "stringEditor_PotenzaEffettiva";
            this.stringEditor_PotenzaEffettiva.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PotenzaEffettiva.TabIndex = 14;
            // 
            // stringEditor_SezioneFase
            // 
            this.stringEditor_SezioneFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezioneFase.Location = new System.Drawing.Point(1, 267);
            this.stringEditor_SezioneFase.Name = "stringEditor_SezioneFase";
            this.stringEditor_SezioneFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneFase.TabIndex = 15;
            // 
            // stringEditor_SezioneNeutro
            // 
            this.stringEditor_SezioneNeutro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezioneNeutro.Location = new System.Drawing.Point(1, 289);
            this.stringEditor_SezioneNeutro.Name = "stringEditor_SezioneNeutro";
            this.stringEditor_SezioneNeutro.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneNeutro.TabIndex = 16;
            // 
            // stringEditor_SezionePE
            // 
            this.stringEditor_SezionePE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_SezionePE.Location = new System.Drawing.Point(1, 311);
            this.stringEditor_SezionePE.Name = "stringEditor_SezionePE";
            this.stringEditor_SezionePE.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezionePE.TabIndex = 17;
            // 
            // stringEditor_PortataFase
            // 
            this.stringEditor_PortataFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_PortataFase.Location = new System.Drawing.Point(1, 333);
            this.stringEditor_PortataFase.Name = "stringEditor_PortataFase";
            this.stringEditor_PortataFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PortataFase.TabIndex = 18;
            // 
            // stringEditor_LunghezzaLinea
            // 
            this.stringEditor_LunghezzaLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_LunghezzaLinea.Location = new System.Drawing.Point(1, 355);
            this.stringEditor_LunghezzaLinea.Name = "stringEditor_LunghezzaLinea";
            this.stringEditor_LunghezzaLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_LunghezzaLinea.TabIndex = 19;
            // 
            // stringEditor_CadutaDiTensione
            // 
            this.stringEditor_CadutaDiTensione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CadutaDiTensione.Location = new System.Drawing.Point(1, 377);
            this.stringEditor_CadutaDiTensione.Name = "stringEditor_CadutaDiTensione";
            this.stringEditor_CadutaDiTensione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CadutaDiTensione.TabIndex = 20;
            // 
            // stringEditor_CodiceMorsetti
            // 
            this.stringEditor_CodiceMorsetti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stringEditor_CodiceMorsetti.Location = new System.Drawing.Point(1, 399);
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
            this.integerEditor_NumeroModuli.Location = new System.Drawing.Point(1, 421);
            this.integerEditor_NumeroModuli.Name = "integerEditor_NumeroModuli";
            this.integerEditor_NumeroModuli.Size = new System.Drawing.Size(344, 22);
            this.integerEditor_NumeroModuli.TabIndex = 26;
            // 
            // UDistribuzione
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
            this.Controls.Add(this.stringEditor_CorrenteRegolata);
            this.Controls.Add(this.stringEditor_CorenteNominale);
            this.Controls.Add(this.stringEditor_CodiceArticolo);
            this.Controls.Add(this.stringEditor_FasiLinea);
            this.Name = "UDistribuzione";
            this.Size = new System.Drawing.Size(345, 446);
            this.Controls.SetChildIndex(this.stringEditor_Text, 0);
            this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
            this.Controls.SetChildIndex(this.stringEditor_FasiLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CodiceArticolo, 0);
            this.Controls.SetChildIndex(this.stringEditor_CorenteNominale, 0);
            this.Controls.SetChildIndex(this.stringEditor_CorrenteRegolata, 0);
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

		/// <summary>
		/// Backing delegate for ItemChangedEvent. It stays null until someone subscribes, which is
		/// why the handler tests it before invoking.
		/// </summary>
		private ItemChangedDelegate itemChanged;
		public override event ItemChangedDelegate ItemChangedEvent
		{
			// Synchronized locks on this instance, so concurrent add/remove calls cannot lose a
			// subscriber while the delegate is being combined or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				itemChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				itemChanged -= value;
			}
		}
        /// <summary>
        /// Rappresentazione del componenete per la tabella di distribuzione, variabili relative al dimensionamento del blocchetto e alla rappresentazione a schema unifilare
        /// The class which represent the appliance in the infrastructure, variable related with the size of the component and graphical representation
        /// in the single line diagram.
        /// </summary>
		public UDistribuzione()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Every editor, including the inherited name editor, is wired to the same handler. The
			// component-type editor is left out and made read-only on load, so its value is never
			// written back.
			stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CadutaDiTensione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CodiceMorsetti.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorenteNominale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorrenteImpiego.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_CorrenteRegolata.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_KuKc.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_LunghezzaLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PortataFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotenzaEffettiva.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotenzaTotale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_PotereInterruzione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezioneNeutro.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);

			// IntegerEditor uses its own delegate type, but its signature is also parameterless,
			// so the same handler can be reused.
			integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);			
			// The defaults sit inside the limits set just after: 2 is within 2–5 cables, and 0 is
			// within 0–10 modules.
			integerEditor_NumeroFasi.SetValue(2);
			integerEditor_NumeroFasi.SetMaxValue(5);
			integerEditor_NumeroFasi.SetMinValue(2);

			integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(stringEditor_PropertyChangedEvent);
			integerEditor_NumeroModuli.SetValue(0);
			integerEditor_NumeroModuli.SetMaxValue(10);
			integerEditor_NumeroModuli.SetMinValue(0);
		}

        /// <summary>
        /// Guard flag. While it is true, stringEditor_PropertyChangedEvent ignores changes, so
        /// programmatic loading cannot trigger a write-back or an ItemChangedEvent.
        /// </summary>
        bool disableeventchanged = false;
		public override void SetElectricComponent(IElectricComponents iec)
		{
			// The base call runs first so that inherited state, such as the component later read
			// through ElectricComponent, is in place before the editors are filled.
			base.SetElectricComponent(iec);
			
			// Raised before any SetValue call. If an editor reports the change, the handler would
			// otherwise copy a half-loaded editor set back into iec. For example, the new Caduta
			// di tensione value could be saved together with the previous component's article
			// code.
			disableeventchanged = true;

			stringEditor_CadutaDiTensione.SetText( "Caduta di tensione" ); 
			stringEditor_CadutaDiTensione.SetValue( iec.CDTlCDTt ); 
			stringEditor_CodiceArticolo.SetText( "Codice articolo" ); 
			stringEditor_CodiceArticolo.SetValue( iec.CodiceArticolo ); 
			stringEditor_CodiceMorsetti.SetText( "Codice morsetti" ); 
			stringEditor_CodiceMorsetti.SetValue( iec.CodiceMorsetti ); 
			stringEditor_CorenteNominale.SetText( "Corrente nominale [A]" ); 
			stringEditor_CorenteNominale.SetValue( iec.CorrenteNominale ); 
			stringEditor_CorrenteImpiego.SetText( "Corrente di impiego [A]" ); 
			stringEditor_CorrenteImpiego.SetValue( iec.CorrenteImpiego ); 
			stringEditor_CorrenteRegolata.SetText( "Corrente regolata [A]" ); 
			stringEditor_CorrenteRegolata.SetValue( iec.CorrenteRegolata ); 
			stringEditor_FasiLinea.SetText( "Fasi linea" ); 
			stringEditor_FasiLinea.SetValue( iec.FasiLinea ); 
			stringEditor_KuKc.SetText( "Ku/Kc" ); 
			stringEditor_KuKc.SetValue( iec.KuKc ); 
			stringEditor_LunghezzaLinea.SetText( "Lunghezza della linea [m]" ); 
			stringEditor_LunghezzaLinea.SetValue( iec.LunghezzaLinea ); 
			stringEditor_PortataFase.SetText( "Portata fase [A]" ); 
			stringEditor_PortataFase.SetValue( iec.PortataFase ); 
			stringEditor_PotenzaEffettiva.SetText( "Potenza effettiva [KW]" ); 
			stringEditor_PotenzaEffettiva.SetValue( iec.PotenzaEffettiva ); 
			stringEditor_PotenzaTotale.SetText( "Potenza totale [KW]" ); 
			stringEditor_PotenzaTotale.SetValue( iec.PotenzaTotale ); 
			stringEditor_PotereInterruzione.SetText( "Potere di interruzione [KA]" ); 
			stringEditor_PotereInterruzione.SetValue( iec.PotereInterruzione ); 
			stringEditor_SezioneFase.SetText( "Sezione di fase [mmq]" ); 
			stringEditor_SezioneFase.SetValue( iec.SezioneFase ); 
			stringEditor_SezioneNeutro.SetText( "Sezione di neutro [mmq]" ); 
			stringEditor_SezioneNeutro.SetValue( iec.SezioneNeutro ); 
			stringEditor_SezionePE.SetText( "Sezione PE [mmq]" ); 
			stringEditor_SezionePE.SetValue( iec.SezionePE ); 
			integerEditor_NumeroFasi.SetText( "Numero di cavi della linea" );
            integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);
			integerEditor_NumeroModuli.SetText( "Numero moduli 18mm" ); 
            integerEditor_NumeroModuli.SetValue( iec.NumeroModuli18mm );
			stringEditor_Text.SetText("Nome");
			stringEditor_Text.SetValue( iec.Text );
			stringEditor_ComponentName.SetText( "Tipo componente" );
			stringEditor_ComponentName.SetValue( iec.Name );
            // The component type can be seen but not edited. The handler never assigns Name, so
            // changes here would not persist anyway.
            stringEditor_ComponentName.SetValueReadOnly(true);

			// Cleared only after every editor holds iec's values, so the first real user edit
			// writes back a consistent set.
			disableeventchanged = false;
		}

		private void stringEditor_PropertyChangedEvent()
		{
			// Nothing happens until a component is loaded or while loading is in progress. The
			// handler cannot tell which editor fired, so it rewrites every editable field. For
			// example, changing only Ku/Kc still reassigns all nineteen values below from their
			// editors.
			if(ElectricComponent!=null && !disableeventchanged)
			{
				ElectricComponent.Text = stringEditor_Text.GetValue();
				
				ElectricComponent.CDTlCDTt = stringEditor_CadutaDiTensione.GetValue(); 
				ElectricComponent.CodiceArticolo = stringEditor_CodiceArticolo.GetValue(); 
				ElectricComponent.CodiceMorsetti = stringEditor_CodiceMorsetti.GetValue(); 
				ElectricComponent.CorrenteImpiego = stringEditor_CorrenteImpiego.GetValue(); 
				ElectricComponent.CorrenteNominale = stringEditor_CorenteNominale.GetValue(); 
				ElectricComponent.CorrenteRegolata = stringEditor_CorrenteRegolata.GetValue(); 
				ElectricComponent.FasiLinea = stringEditor_FasiLinea.GetValue(); 
				ElectricComponent.KuKc = stringEditor_KuKc.GetValue(); 
				ElectricComponent.LunghezzaLinea = stringEditor_LunghezzaLinea.GetValue(); 
				ElectricComponent.PortataFase = stringEditor_PortataFase.GetValue(); 
				ElectricComponent.PotenzaEffettiva = stringEditor_PotenzaEffettiva.GetValue(); 
				ElectricComponent.PotenzaTotale = stringEditor_PotenzaTotale.GetValue(); 
				ElectricComponent.PotereInterruzione = stringEditor_PotereInterruzione.GetValue(); 
				ElectricComponent.SezioneFase = stringEditor_SezioneFase.GetValue(); 
				ElectricComponent.SezioneNeutro = stringEditor_SezioneNeutro.GetValue();
				ElectricComponent.SezionePE = stringEditor_SezionePE.GetValue();
				// The integer editors' values are cast to int for the component's integer fields.
				// Because their ranges are 2–5 and 0–10, the stored numbers stay small.
				ElectricComponent.NumeroCavi = (int)integerEditor_NumeroFasi.GetValue();
				ElectricComponent.NumeroModuli18mm = (int)integerEditor_NumeroModuli.GetValue();

				
				// Subscribers are notified only after all fields are assigned, so they see the
				// component with every edit already applied.
				if(itemChanged!=null)
					itemChanged(ElectricComponent);
			}
		}

	}
}
