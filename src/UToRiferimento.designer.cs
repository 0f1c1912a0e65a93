using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norrarel
{
    public partial class UToRiferimento : UCommonElectricComponentInterface
    {
        private IContainer components;
        private StringEditor stringEditor_FasiLinea;
        private StringEditor stringEditor_CorenteNominale;
        private StringEditor stringEditor_SezioneFase;
        private StringEditor stringEditor_SezioneNeutro;
        private StringEditor stringEditor_SezionePE;
        private StringEditor stringEditor_PortataFase;
        private StringEditor stringEditor_LunghezzaLinea;
        private StringEditor stringEditor_CadutaDiTensione;
        private StringEditor stringEditor_CodiceMorsetti;
        private IntegerEditor integerEditor_NumeroFasi;

        #region Metodi privati

        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                (components != null))
            {
                components.Dispose();
            }            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.stringEditor_FasiLinea = new Norrarel.StringEditor();
            this.stringEditor_CorenteNominale = new Norrarel.StringEditor();
            this.stringEditor_SezioneFase = new Norrarel.StringEditor();
            this.stringEditor_SezioneNeutro = new Norrarel.StringEditor();
            this.stringEditor_SezionePE = new Norrarel.StringEditor();
            this.stringEditor_PortataFase = new Norrarel.StringEditor();
            this.stringEditor_LunghezzaLinea = new Norrarel.StringEditor();
            this.stringEditor_CadutaDiTensione = new Norrarel.StringEditor();
            this.stringEditor_CodiceMorsetti = new Norrarel.StringEditor();
            this.integerEditor_NumeroFasi = new Norrarel.IntegerEditor();
            this.SuspendLayout();
            // 
            // stringEditor_FasiLinea
            // 
            this.stringEditor_FasiLinea.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_FasiLinea.Location = new System.Drawing.Point(1, 47);
            this.stringEditor_FasiLinea.Name = "stringEditor_FasiLinea";
            this.stringEditor_FasiLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_FasiLinea.TabIndex = 6;
            // 
            // stringEditor_CorenteNominale
            // 
            this.stringEditor_CorenteNominale.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_CorenteNominale.Location = new System.Drawing.Point(1, 91);
            this.stringEditor_CorenteNominale.Name = "stringEditor_CorenteNominale";
            this.stringEditor_CorenteNominale.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CorenteNominale.TabIndex = 8;
            // 
            // stringEditor_SezioneFase
            // 
            this.stringEditor_SezioneFase.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_SezioneFase.Location = new System.Drawing.Point(1, 113);
            this.stringEditor_SezioneFase.Name = "stringEditor_SezioneFase";
            this.stringEditor_SezioneFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneFase.TabIndex = 15;
            // 
            // stringEditor_SezioneNeutro
            // 
            this.stringEditor_SezioneNeutro.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_SezioneNeutro.Location = new System.Drawing.Point(1, 135);
            this.stringEditor_SezioneNeutro.Name = "stringEditor_SezioneNeutro";
            this.stringEditor_SezioneNeutro.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezioneNeutro.TabIndex = 16;
            // 
            // stringEditor_SezionePE
            // 
            this.stringEditor_SezionePE.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_SezionePE.Location = new System.Drawing.Point(1, 157);
            this.stringEditor_SezionePE.Name = "stringEditor_SezionePE";
            this.stringEditor_SezionePE.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_SezionePE.TabIndex = 17;
            // 
            // stringEditor_PortataFase
            // 
            this.stringEditor_PortataFase.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_PortataFase.Location = new System.Drawing.Point(1, 179);
            this.stringEditor_PortataFase.Name = "stringEditor_PortataFase";
            this.stringEditor_PortataFase.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_PortataFase.TabIndex = 18;
            // 
            // stringEditor_LunghezzaLinea
            // 
            this.stringEditor_LunghezzaLinea.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_LunghezzaLinea.Location = new System.Drawing.Point(1, 201);
            this.stringEditor_LunghezzaLinea.Name = "stringEditor_LunghezzaLinea";
            this.stringEditor_LunghezzaLinea.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_LunghezzaLinea.TabIndex = 19;
            // 
            // stringEditor_CadutaDiTensione
            // 
            this.stringEditor_CadutaDiTensione.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_CadutaDiTensione.Location = new System.Drawing.Point(1, 223);
            this.stringEditor_CadutaDiTensione.Name = "stringEditor_CadutaDiTensione";
            this.stringEditor_CadutaDiTensione.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CadutaDiTensione.TabIndex = 20;
            // 
            // stringEditor_CodiceMorsetti
            // 
            this.stringEditor_CodiceMorsetti.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.stringEditor_CodiceMorsetti.Location = new System.Drawing.Point(1, 245);
            this.stringEditor_CodiceMorsetti.Name = "stringEditor_CodiceMorsetti";
            this.stringEditor_CodiceMorsetti.Size = new System.Drawing.Size(344, 22);
            this.stringEditor_CodiceMorsetti.TabIndex = 21;
            // 
            // integerEditor_NumeroFasi
            // 
            this.integerEditor_NumeroFasi.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.integerEditor_NumeroFasi.Location = new System.Drawing.Point(1, 69);
            this.integerEditor_NumeroFasi.Name = "integerEditor_NumeroFasi";
            this.integerEditor_NumeroFasi.Size = new System.Drawing.Size(344, 22);
            this.integerEditor_NumeroFasi.TabIndex = 22;
            // 
            // UFromRiferimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.integerEditor_NumeroFasi);
            this.Controls.Add(this.stringEditor_CodiceMorsetti);
            this.Controls.Add(this.stringEditor_CadutaDiTensione);
            this.Controls.Add(this.stringEditor_LunghezzaLinea);
            this.Controls.Add(this.stringEditor_PortataFase);
            this.Controls.Add(this.stringEditor_SezionePE);
            this.Controls.Add(this.stringEditor_SezioneNeutro);
            this.Controls.Add(this.stringEditor_SezioneFase);
            this.Controls.Add(this.stringEditor_CorenteNominale);
            this.Controls.Add(this.stringEditor_FasiLinea);
            this.Name = "UFromRiferimento";
            this.Size = new System.Drawing.Size(345, 270);
            this.Controls.SetChildIndex(this.stringEditor_Text, 0);
            this.Controls.SetChildIndex(this.stringEditor_ComponentName, 0);
            this.Controls.SetChildIndex(this.stringEditor_FasiLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CorenteNominale, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezioneFase, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezioneNeutro, 0);
            this.Controls.SetChildIndex(this.stringEditor_SezionePE, 0);
            this.Controls.SetChildIndex(this.stringEditor_PortataFase, 0);
            this.Controls.SetChildIndex(this.stringEditor_LunghezzaLinea, 0);
            this.Controls.SetChildIndex(this.stringEditor_CadutaDiTensione, 0);
            this.Controls.SetChildIndex(this.stringEditor_CodiceMorsetti, 0);
            this.Controls.SetChildIndex(this.integerEditor_NumeroFasi, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
