namespace Norrarel
{
	partial class UFusibile
	{
		private System.ComponentModel.IContainer components = null;
		private StringEditor stringEditor_FasiLinea;
		private IntegerEditor integerEditor_NumeroFasi;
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
		private IntegerEditor integerEditor_NumeroModuli;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.stringEditor_FasiLinea = new Norrarel.StringEditor();
			this.integerEditor_NumeroFasi = new Norrarel.IntegerEditor();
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
			this.stringEditor_FasiLinea.TabIndex = 2;
			// 
			// integerEditor_NumeroFasi
			// 
			this.integerEditor_NumeroFasi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.integerEditor_NumeroFasi.Location = new System.Drawing.Point(1, 69);
			this.integerEditor_NumeroFasi.Name = "integerEditor_NumeroFasi";
			this.integerEditor_NumeroFasi.Size = new System.Drawing.Size(344, 22);
			this.integerEditor_NumeroFasi.TabIndex = 3;
			// 
			// stringEditor_CodiceArticolo
			// 
			this.stringEditor_CodiceArticolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CodiceArticolo.Location = new System.Drawing.Point(1, 91);
			this.stringEditor_CodiceArticolo.Name = "stringEditor_CodiceArticolo";
			this.stringEditor_CodiceArticolo.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CodiceArticolo.TabIndex = 4;
			// 
			// stringEditor_CorenteNominale
			// 
			this.stringEditor_CorenteNominale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CorenteNominale.Location = new System.Drawing.Point(1, 113);
			this.stringEditor_CorenteNominale.Name = "stringEditor_CorenteNominale";
			this.stringEditor_CorenteNominale.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CorenteNominale.TabIndex = 5;
			// 
			// stringEditor_CorrenteImpiego
			// 
			this.stringEditor_CorrenteImpiego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CorrenteImpiego.Location = new System.Drawing.Point(1, 135);
			this.stringEditor_CorrenteImpiego.Name = "stringEditor_CorrenteImpiego";
			this.stringEditor_CorrenteImpiego.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CorrenteImpiego.TabIndex = 6;
			// 
			// stringEditor_PotereInterruzione
			// 
			this.stringEditor_PotereInterruzione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_PotereInterruzione.Location = new System.Drawing.Point(1, 157);
			this.stringEditor_PotereInterruzione.Name = "stringEditor_PotereInterruzione";
			this.stringEditor_PotereInterruzione.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_PotereInterruzione.TabIndex = 7;
			// 
			// stringEditor_PotenzaTotale
			// 
			this.stringEditor_PotenzaTotale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_PotenzaTotale.Location = new System.Drawing.Point(1, 179);
			this.stringEditor_PotenzaTotale.Name = "stringEditor_PotenzaTotale";
			this.stringEditor_PotenzaTotale.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_PotenzaTotale.TabIndex = 8;
			// 
			// stringEditor_KuKc
			// 
			this.stringEditor_KuKc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_KuKc.Location = new System.Drawing.Point(1, 201);
			this.stringEditor_KuKc.Name = "stringEditor_KuKc";
			this.stringEditor_KuKc.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_KuKc.TabIndex = 9;
			// 
			// stringEditor_PotenzaEffettiva
			// 
			this.stringEditor_PotenzaEffettiva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_PotenzaEffettiva.Location = new System.Drawing.Point(1, 223);
			this.stringEditor_PotenzaEffettiva.Name = "stringEditor_PotenzaEffettiva";
			this.stringEditor_PotenzaEffettiva.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_PotenzaEffettiva.TabIndex = 10;
			// 
			// stringEditor_SezioneFase
			// 
			this.stringEditor_SezioneFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_SezioneFase.Location = new System.Drawing.Point(1, 245);
			this.stringEditor_SezioneFase.Name = "stringEditor_SezioneFase";
			this.stringEditor_SezioneFase.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_SezioneFase.TabIndex = 11;
			// 
			// stringEditor_SezioneNeutro
			// 
			this.stringEditor_SezioneNeutro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_SezioneNeutro.Location = new System.Drawing.Point(1, 267);
			this.stringEditor_SezioneNeutro.Name = "stringEditor_SezioneNeutro";
			this.stringEditor_SezioneNeutro.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_SezioneNeutro.TabIndex = 12;
			// 
			// stringEditor_SezionePE
			// 
			this.stringEditor_SezionePE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_SezionePE.Location = new System.Drawing.Point(1, 289);
			this.stringEditor_SezionePE.Name = "stringEditor_SezionePE";
			this.stringEditor_SezionePE.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_SezionePE.TabIndex = 13;
			// 
			// stringEditor_PortataFase
			// 
			this.stringEditor_PortataFase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_PortataFase.Location = new System.Drawing.Point(1, 311);
			this.stringEditor_PortataFase.Name = "stringEditor_PortataFase";
			this.stringEditor_PortataFase.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_PortataFase.TabIndex = 14;
			// 
			// stringEditor_LunghezzaLinea
			// 
			this.stringEditor_LunghezzaLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_LunghezzaLinea.Location = new System.Drawing.Point(1, 333);
			this.stringEditor_LunghezzaLinea.Name = "stringEditor_LunghezzaLinea";
			this.stringEditor_LunghezzaLinea.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_LunghezzaLinea.TabIndex = 15;
			// 
			// stringEditor_CadutaDiTensione
			// 
			this.stringEditor_CadutaDiTensione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CadutaDiTensione.Location = new System.Drawing.Point(1, 355);
			this.stringEditor_CadutaDiTensione.Name = "stringEditor_CadutaDiTensione";
			this.stringEditor_CadutaDiTensione.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CadutaDiTensione.TabIndex = 16;
			// 
			// stringEditor_CodiceMorsetti
			// 
			this.stringEditor_CodiceMorsetti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.stringEditor_CodiceMorsetti.Location = new System.Drawing.Point(1, 377);
			this.stringEditor_CodiceMorsetti.Name = "stringEditor_CodiceMorsetti";
			this.stringEditor_CodiceMorsetti.Size = new System.Drawing.Size(344, 22);
			this.stringEditor_CodiceMorsetti.TabIndex = 17;
			// 
			// integerEditor_NumeroModuli
			// 
			this.integerEditor_NumeroModuli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.integerEditor_NumeroModuli.Location = new System.Drawing.Point(1, 399);
			this.integerEditor_NumeroModuli.Name = "integerEditor_NumeroModuli";
			this.integerEditor_NumeroModuli.Size = new System.Drawing.Size(344, 22);
			this.integerEditor_NumeroModuli.TabIndex = 18;
			// 
			// UFusibile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.integerEditor_NumeroModuli);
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
			this.Controls.Add(this.integerEditor_NumeroFasi);
			this.Controls.Add(this.stringEditor_FasiLinea);
			this.Name = "UFusibile";
			this.Size = new System.Drawing.Size(345, 423);
			this.Controls.SetChildIndex(this.stringEditor_Text, 0);
			this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
			this.Controls.SetChildIndex(this.stringEditor_FasiLinea, 0);
			this.Controls.SetChildIndex(this.integerEditor_NumeroFasi, 0);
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
			this.Controls.SetChildIndex(this.integerEditor_NumeroModuli, 0);
			this.ResumeLayout(false);
		}
	}
}
