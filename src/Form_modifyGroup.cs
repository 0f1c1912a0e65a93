/*
 * Lets the user type a group name and accepts it only if no folder of that name exists under the
 * Symbols folder next to the executable and it has none of the characters Windows forbids in file
 * names. The caller sets GroupName before showing the form, Load copies it into the text box, and
 * after closing the caller reads GroupName and DialogResult.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Norrarel
{
    public partial class Form_ModifyGroup : Form
    {
        public string GroupName = "";
        public Form_ModifyGroup()
        {
            InitializeComponent();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // The existence check runs before the character check; empty text points at the
            // Symbols folder itself, so it is refused whenever that folder exists.
            if (Directory.Exists(Application.StartupPath + "\\Symbols\\" + textBox_GroupName.Text))
            {
                MessageBox.Show("Il gruppo esiste già");
                return;
            }
            if (textBox_GroupName.Text.Contains("*") || textBox_GroupName.Text.Contains("\\") || textBox_GroupName.Text.Contains("/") || textBox_GroupName.Text.Contains("|") || textBox_GroupName.Text.Contains(">") || textBox_GroupName.Text.Contains("<") || textBox_GroupName.Text.Contains("?") || textBox_GroupName.Text.Contains(":") || textBox_GroupName.Text.Contains("\""))
            {
                MessageBox.Show("Nome non valido: ?><:|\\/*\" non consentiti");
                return;
            }
            GroupName = textBox_GroupName.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel also stores the typed text, so callers must check DialogResult before
            // trusting GroupName.
            GroupName = textBox_GroupName.Text;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Form_ModifyGroup_Load(object sender, EventArgs e)
        {
            textBox_GroupName.Text = GroupName;
        }
    }
}
