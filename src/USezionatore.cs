/*
 * A user control that edits one electric component through a column of labelled string and integer
 * editors, plus the base class's Text and ComponentName editors. SetElectricComponent copies the
 * component's labels and values into the editors while change handling is switched off. After
 * that, a change in any editor except ComponentName runs one handler. That handler writes every
 * editor's value back to the component and then raises ItemChangedEvent with it. The constructor
 * must run InitializeComponent before it attaches handlers, because the editors it creates are the
 * event sources.
 */
using System.Windows.Forms;

namespace Norrarel
{
public class USezionatore: UCommonElectricComponentInterface
{
private System.ComponentModel.IContainer components = null;
private StringEditor stringEditor_FasiLinea;
private StringEditor stringEditor_CodiceArticolo;
private StringEditor stringEditor_CorenteNominale;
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
/// Edits the component's NumeroCavi and is labelled as the line's cable count.
/// </summary>
private IntegerEditor integerEditor_NumeroFasi;
private IntegerEditor integerEditor_NumeroModuli;
/// <summary>
/// Disposes the container only when called with disposing true, then always hands on to the base
/// class.
/// </summary>
protected override void Dispose(bool disposing)
{
	if( disposing )
	{
		if(components != null)
		{
			components.Dispose();
		}
	}
	base.Dispose( disposing );
}

/// <summary>
/// Stacks the editors at x = 1 in 22-pixel rows, ordered by Y: FasiLinea at 47, NumeroFasi at 69,
/// CodiceArticolo at 91, down to NumeroModuli at 399. Top, Left and Right anchors stretch them with
/// the control's width. Each SetChildIndex(…, 0) moves that control to the front, so NumeroModuli,
/// called last, ends up frontmost.
/// </summary>
private void InitializeComponent()
{
	this.stringEditor_FasiLinea = new StringEditor();
	this.stringEditor_CodiceArticolo = new StringEditor();
	this.stringEditor_CorenteNominale = new StringEditor();
	this.stringEditor_CorrenteImpiego = new StringEditor();
	this.stringEditor_PotereInterruzione = new StringEditor();
	this.stringEditor_PotenzaTotale = new StringEditor();
	this.stringEditor_KuKc = new StringEditor();
	this.stringEditor_PotenzaEffettiva = new StringEditor();
	this.stringEditor_SezioneFase = new StringEditor();
	this.stringEditor_SezioneNeutro = new StringEditor();
	this.stringEditor_SezionePE = new StringEditor();
	this.stringEditor_PortataFase = new StringEditor();
	this.stringEditor_LunghezzaLinea = new StringEditor();
	this.stringEditor_CadutaDiTensione = new StringEditor();
	this.stringEditor_CodiceMorsetti = new StringEditor();
	this.integerEditor_NumeroFasi = new IntegerEditor();
	this.integerEditor_NumeroModuli = new IntegerEditor();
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
/// <summary>
/// Handler list behind ItemChangedEvent; only stringEditor_PropertyChangedEvent invokes it.
/// </summary>
UCommonElectricComponentInterface.ItemChangedDelegate da;
/// <summary>
/// Subscribing and unsubscribing both lock on the control, so concurrent changes to da do not
/// overwrite each other.
/// </summary>
public override event UCommonElectricComponentInterface.ItemChangedDelegate ItemChangedEvent
{
	add
	{
		lock (this)
		{
			da += value;
		}
	}
	remove
	{
		lock (this)
		{
			da -= value;
		}
	}
}
/// <summary>
/// Handlers are attached only after InitializeComponent has created the editors; subscribing
/// through a null editor would throw.
/// </summary>
public USezionatore()
{
	// questa chiamata e' richiesta dal Progettista di Windows.Forms.
	InitializeComponent();

	// The base class's Text editor shares the handler; ComponentName does not, so its value is
	// never written back.
	this.stringEditor_Text.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	
	this.stringEditor_CadutaDiTensione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_CodiceArticolo.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_CodiceMorsetti.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_CorenteNominale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_CorrenteImpiego.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_FasiLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_KuKc.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_LunghezzaLinea.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_PortataFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_PotenzaEffettiva.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_PotenzaTotale.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_PotereInterruzione.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_SezioneFase.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_SezioneNeutro.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.stringEditor_SezionePE.PropertyChangedEvent += new StringEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);

	// The integer editors reuse the same parameterless handler. SetValue(2) comes before the
	// limits are set, and the handler writes nothing while ElectricComponent is null.
	this.integerEditor_NumeroFasi.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.integerEditor_NumeroFasi.SetValue(2);
	// NumeroFasi gets a range of 2 through 5; NumeroModuli below gets 0 through 10.
	this.integerEditor_NumeroFasi.SetMaxValue(5);
	this.integerEditor_NumeroFasi.SetMinValue(2);

	this.integerEditor_NumeroModuli.PropertyChangedEvent += new IntegerEditor.PropertyChangedDelegate(this.stringEditor_PropertyChangedEvent);
	this.integerEditor_NumeroModuli.SetValue(2);
	this.integerEditor_NumeroModuli.SetMaxValue(10);
	this.integerEditor_NumeroModuli.SetMinValue(0);
}

/// <summary>
/// True while SetElectricComponent loads values. The handler reads every editor at once, so a
/// change event raised after the first SetValue would copy the other editors' old values over the
/// new component's fields.
/// </summary>
private bool disableeventchanged = false;
public override void SetElectricComponent(IElectricComponents iec)
{
	base.SetElectricComponent( iec );
	this.disableeventchanged = true;

	// Each editor gets its label first, then the component's current value.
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

	this.integerEditor_NumeroFasi.SetText("Numero di cavi della linea");
	this.integerEditor_NumeroFasi.SetValue(iec.NumeroCavi);
	
	this.integerEditor_NumeroModuli.SetText("Numero moduli 18mm");
	this.integerEditor_NumeroModuli.SetValue(iec.NumeroModuli18mm);



	this.stringEditor_Text.SetText("Nome");
	this.stringEditor_Text.SetValue(iec.Text);
	this.stringEditor_ComponentName.SetText("Tipo componente");
	this.stringEditor_ComponentName.SetValue(iec.Name);
	// ComponentName shows iec.Name read-only, and the handler never writes it back.
	this.stringEditor_ComponentName.SetValueReadOnly(true);
	// Reached only if every call above returns; an exception would leave the flag set and stop all
	// write-back.
	this.disableeventchanged = false;
}


/// <summary>
/// Shared by every editor except ComponentName. It copies all values, not just the one that
/// changed, so the component mirrors the whole form. It is skipped while no component is set or
/// while values are being loaded.
/// </summary>
private void stringEditor_PropertyChangedEvent()
{
	if( this.ElectricComponent != null && !disableeventchanged )
	{
		this.ElectricComponent.Text = this.stringEditor_Text.GetValue();
		this.ElectricComponent.CDTlCDTt = this.stringEditor_CadutaDiTensione.GetValue();
		this.ElectricComponent.CodiceArticolo = this.stringEditor_CodiceArticolo.GetValue();
		this.ElectricComponent.CodiceMorsetti = this.stringEditor_CodiceMorsetti.GetValue();
		this.ElectricComponent.CorrenteImpiego = this.stringEditor_CorrenteImpiego.GetValue();
		this.ElectricComponent.CorrenteNominale = this.stringEditor_CorenteNominale.GetValue();
		this.ElectricComponent.FasiLinea = this.stringEditor_FasiLinea.GetValue();
		this.ElectricComponent.KuKc = this.stringEditor_KuKc.GetValue();
		this.ElectricComponent.LunghezzaLinea = this.stringEditor_LunghezzaLinea.GetValue();
		this.ElectricComponent.PortataFase = this.stringEditor_PortataFase.GetValue();
		this.ElectricComponent.PotenzaEffettiva = this.stringEditor_PotenzaEffettiva.GetValue();
		this.ElectricComponent.PotenzaTotale = this.stringEditor_PotenzaTotale.GetValue();
		this.ElectricComponent.PotereInterruzione = this.stringEditor_PotereInterruzione.GetValue();
		this.ElectricComponent.SezioneFase = this.stringEditor_SezioneFase.GetValue();
		this.ElectricComponent.SezioneNeutro = this.stringEditor_SezioneNeutro.GetValue();
		this.ElectricComponent.SezionePE = this.stringEditor_SezionePE.GetValue();
		
		this.ElectricComponent.NumeroCavi = (int)this.integerEditor_NumeroFasi.GetValue();
		this.ElectricComponent.NumeroModuli18mm = (int)this.integerEditor_NumeroModuli.GetValue();
		
		// Subscribers are told only after every field is written, and they receive the component
		// itself.
		if( da != null )
			da(this.ElectricComponent);
	}
}
}
}
