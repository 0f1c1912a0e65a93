/*
 * Hosts a DrawingPanel under a toolbar. Every button forwards to the panel, which owns the
 * drawing, opening and saving of symbols, and the current tool chosen through SetActions. The form
 * itself keeps no state. Its only extra work is creating a group folder under Symbols.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Norrarel
{
    /// <summary>
    /// Finestra dell'editor dei simboli di planimetria (.esm nella cartella Symbols)
    /// </summary>
    public partial class Form_SymbolEditor : Form
    {
        public Form_SymbolEditor()
        {
            InitializeComponent();
        }

        private void toolStripButton_New_Click(object sender, EventArgs e)
        {
            drawingPanel1.New();
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            drawingPanel1.LoadData();
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            drawingPanel1.SaveData();
        }

        private void toolStripButton_Group_Click(object sender, EventArgs e)
        {
            // A group is a folder under Symbols, named in a separate dialog.
            Form_ModifyGroup f = new Form_ModifyGroup();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The folder is created only on OK. Directory.CreateDirectory also creates Symbols
                // if it is missing, and it does nothing if the folder already exists.
                Directory.CreateDirectory(Application.StartupPath + "\\Symbols\\" + f.GroupName);
                // The tree is rebuilt so that the new folder appears.
                drawingPanel1.PopulateTreeView();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            f.Dispose();
        }

        private void toolStripButton_Font_Click(object sender, EventArgs e)
        {
            drawingPanel1.ShowFontDlg();
        }

        private void toolStripButton_Pen_Click(object sender, EventArgs e)
        {
            // The chosen tool stays active in the panel until another tool button is pressed.
            drawingPanel1.SetActions(DrawingPanel.Actions.pen);
        }

        private void toolStripButton_Line_Click(object sender, EventArgs e)
        {
            drawingPanel1.SetActions(DrawingPanel.Actions.line);
        }

        private void toolStripButton_Square_Click(object sender, EventArgs e)
        {
            drawingPanel1.SetActions(DrawingPanel.Actions.square);
        }

        private void toolStripButton_Circle_Click(object sender, EventArgs e)
        {
            drawingPanel1.SetActions(DrawingPanel.Actions.circle);
        }

        private void toolStripButton_Text_Click(object sender, EventArgs e)
        {
            drawingPanel1.SetActions(DrawingPanel.Actions.text);
        }
    }
}
