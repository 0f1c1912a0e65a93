/*
 * Builds a QuadroCustomTag from the editor's fields and writes it with BinaryFormatter to a .eqm
 * file in a QuadroSymbols folder beside the executable. The constructor fills the display-type
 * checklist with the values of QuadroDisplayTypes. Because the list holds the enum values
 * themselves, the save handler can cast its checked items straight back to the enum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// Finestra dell'editor dei simboli di quadro: salva un QuadroCustomTag come .eqm nella
    /// cartella QuadroSymbols, letta da ToolbarSymbolMng
    /// </summary>
    public partial class Form_QuadroSymbolEditor : Form
    {
        public Form_QuadroSymbolEditor()
        {
            InitializeComponent();
            // Adding the enum values rather than their names is what makes the cast in the save
            // loop valid.
            foreach (QuadroDisplayTypes t in Enum.GetValues(typeof(QuadroDisplayTypes)))
            {
                checkedListBox_DisplayTypes.Items.Add(t);
            }
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            // Only an empty name is rejected, since the name also becomes the file name.
            if (textBox_Name.Text.Length == 0)
            {
                MessageBox.Show("Nome non valido", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            QuadroCustomTag tag = new QuadroCustomTag();
            tag.name = textBox_Name.Text;
            tag.text = textBox_Description.Text;
            // The cast drops any fractional part of the NumericUpDown's decimal value.
            tag.numeromoduli = (int)numericUpDown_Modules.Value;
            tag.leaf = checkBox_Leaf.Checked;
            tag.drawable = checkBox_Drawable.Checked;
            tag.DrawerStartX = (int)numericUpDown_StartX.Value;
            tag.DrawerEndX = (int)numericUpDown_EndX.Value;
            tag.ComponentSymbol = uImageEditor_Symbol.GetBitmap();
            tag.DrawerSingle = uImageEditor_Single.GetBitmap();
            tag.DrawerFirsr = uImageEditor_First.GetBitmap();
            tag.DrawerMiddle = uImageEditor_Middle.GetBitmap();
            tag.DrawerLast = uImageEditor_Last.GetBitmap();
            // A new list is built on every save, so the tag stores only the types checked at this
            // moment.
            tag.DisplayTypes = new List<QuadroDisplayTypes>();
            foreach (QuadroDisplayTypes t in checkedListBox_DisplayTypes.CheckedItems)
            {
                tag.DisplayTypes.Add(t);
            }
            string dir = Path.Combine(Application.StartupPath, "QuadroSymbols");
            Directory.CreateDirectory(dir);
            // Spaces are stripped from the file name, so "Quadro Base" becomes "QuadroBase.eqm".
            // File.Create overwrites an existing file, so two names that differ only in spaces
            // write to the same file.
            using (Stream s = File.Create(Path.Combine(dir, textBox_Name.Text.Replace(" ", "") + ".eqm")))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(s, tag);
            }
        }
    }
}
