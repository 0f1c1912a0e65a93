/*
 * Shows a copy of ApplicationSettings in the settings control. The caller calls SetSettings before
 * showing the dialog and reads GetSettings after the user presses OK. Cancel discards the
 * control's edits because they never touched the caller's object.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// The document settings dialog. The control edits a copy, so Annulla leaves the document's
    /// settings as they were.
    /// </summary>
    public partial class Form_Settings : Form
    {
        public Form_Settings()
        {
            InitializeComponent();
        }

        public void SetSettings(ApplicationSettings settings)
        {
            // The settings are written to memory and read back into a new object, which gives an
            // independent copy.
            MemoryStream ms = new MemoryStream();
            IFormatter f = new BinaryFormatter();
            settings.Serialize(ms, ref f, "");
            // The stream is rewound first, or DeSerialize would start reading at the end of the
            // data.
            ms.Position = 0;
            ApplicationSettings copy = new ApplicationSettings();
            copy.DeSerialize(ms, ref f, "");
            applicationSettingsControl1.TransferSettingsToControl(copy);
        }

        public ApplicationSettings GetSettings()
        {
            return applicationSettingsControl1.TransferControlToSettings();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
