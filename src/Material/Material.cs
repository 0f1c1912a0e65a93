/*
 * Hosts a materials bill as a grid of rows, each carrying its material item in the row Tag, beside
 * a side panel that holds one editor for a new or selected item. Editors built by CreateNew or by
 * a selection change feed rows through the Insert button, and grid edits are copied back into the
 * Tag items by StoreValues. CheckAllRows asks the host through QuadriRequestEvent for the current
 * Quadro trees, drops schema IDs that no longer exist, marks tree components as placed and
 * recalculates totals. CalculateCosts caches the net total, VAT rate and gross total, which
 * Save/Open persist in a fixed order and the export and print methods reuse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Norrarel.Material
{
    public partial class Material : UserControl
    {
        /// <summary>
        /// Display options handed to every exporter; it starts as a fresh instance, so exports can
        /// run before SetSettings replaces it.
        /// </summary>
        private MaterialDisplayPropertyes _MaterialSettings = new MaterialDisplayPropertyes();
        
        /// <summary>
        /// Builds the designer layout, then wires grid events and selects the first material type,
        /// which opens a manual editor in the side panel.
        /// </summary>
        public Material()
        {
            InitializeComponent();
            Initialize();
            Populate();

            // Only the direct children are hooked here; together with the handler on the control
            // itself, F1 opens the materials help topic.
            foreach (Control o in Controls)
                o.HelpRequested += new HelpEventHandler(Form_HelpRequested);

            this.HelpRequested += new HelpEventHandler(Form_HelpRequested);
        }
        

        /// <summary>
        /// Supplied by the host to return the current list of Quadro; a null result is read by
        /// CheckAllRows as "nothing loaded" and empties the grid.
        /// </summary>
        public delegate List<Quadro> QuadriRequestDelegate();
        public event QuadriRequestDelegate QuadriRequestEvent;
        /// <summary>
        /// Setting SelectedIndex to 0 changes it from -1, so SelectedIndexChanged fires and
        /// CreateNew runs before the constructor finishes.
        /// </summary>
        private void Initialize()
        {
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.DefaultValuesNeeded += new DataGridViewRowEventHandler(dataGridView1_DefaultValuesNeeded);
            dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            dataGridView1.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_RowHeaderMouseClick);
            dataGridView1.UserAddedRow += new DataGridViewRowEventHandler(dataGridView1_UserAddedRow);
            dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
            dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);

            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

            comboBox_MaterialType.SelectedIndex = 0;
            groupBox1.MouseEnter += new EventHandler(groupBox1_MouseEnter);
        }

        /// <summary>
        /// Runs once an edit is committed: first reconciles schema rows and totals with the trees,
        /// then repaints the validation colours.
        /// </summary>
        void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CheckAllRows();
            CheckIntegrity();
        }

        /// <summary>
        /// Index of the first selected row, stored on each selection change.
        /// </summary>
        int _selrow = 0;
        /// <summary>
        /// Rebuilds the side panel so it shows an editor bound to the selected row's item; each
        /// editor is marked FromRow, which makes the Insert button ignore it.
        /// </summary>
        void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                _selrow = dataGridView1.SelectedRows[0].Index;
                // Old editors are disposed before the panel is cleared, so only one editor is live
                // at a time.
                foreach (Control ctrl in panel_Config.Controls)
                    if (ctrl is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                        ctrl.Dispose();

                panel_Config.Controls.Clear();

                MaterialItemTypes.ICommonMaterialItem comp = dataGridView1.SelectedRows[0].Tag as MaterialItemTypes.ICommonMaterialItem;

                if (comp is MaterialItemTypes.MaterialManual)
                {
                    MaterialItemTypes.Gui.UMaterialManual tp = new MaterialItemTypes.Gui.UMaterialManual();
                    tp.MaterialItem = comp;
                    tp.OriginType = MaterialItemTypes.Gui.OriginType.FromRow;
                    tp.Dock = DockStyle.Fill;
                    panel_Config.Controls.Add(tp);
                }
                
                if (comp is MaterialItemTypes.MaterialSchema)
                {
                    MaterialItemTypes.MaterialSchema schema = comp as MaterialItemTypes.MaterialSchema;
                    MaterialItemTypes.Gui.UMaterialSchema ums = new MaterialItemTypes.Gui.UMaterialSchema();
                    ums.OriginType = MaterialItemTypes.Gui.OriginType.FromRow;
                    // A schema editor reports count changes, asks for the trees through this
                    // control, and reports checked-item changes; only the first two have effect
                    // here.
                    ums.CountRefreshEvent += new MaterialItemTypes.Gui.UMaterialSchema.CountRefreshDelegate(ums_CountRefreshEvent);
                    ums.QuadriRequestEvent += new MaterialItemTypes.Gui.UMaterialSchema.QuadriRequestDelegate(ums_QuadriRequestEvent);
                    ums.CheckedItemChangedRefreshEvent += new MaterialItemTypes.Gui.UMaterialSchema.CheckedItemChangedRefreshDelegate(ums_CheckedItemChangedRefreshEvent);

                    ums.Dock = DockStyle.Fill;
                    // The editor is placed in the panel before its item and checked IDs are
                    // assigned.
                    panel_Config.Controls.Add(ums);
                    ums.MaterialItem = schema;
                    ums.SetCheckedIds(schema.SchemaId);
                }
                
                if (comp is MaterialItemTypes.MaterialDefaultComponents)
                {
                    MaterialItemTypes.Gui.UMaterialDefaultComponents dmat = new MaterialItemTypes.Gui.UMaterialDefaultComponents();
                    dmat.MaterialItem = comp;
                    dmat.OriginType = MaterialItemTypes.Gui.OriginType.FromRow;
                    dmat.Dock = DockStyle.Fill;
                    panel_Config.Controls.Add(dmat);
                }

                if (comp is MaterialItemTypes.MaterialUserList)
                {
                    MaterialItemTypes.Gui.UMaterialUserList ul = new MaterialItemTypes.Gui.UMaterialUserList();
                    ul.MaterialItem = comp;
                    ul.OriginType = MaterialItemTypes.Gui.OriginType.FromRow;
                    ul.Dock = DockStyle.Fill;
                    // Preselects the library entry the row was built from.
                    ul.SetSelectedItem((comp as MaterialItemTypes.MaterialUserList).ComponentId);
                    panel_Config.Controls.Add(ul);
                }

            }
        }

        private void Populate()
        {


        }

        /// <summary>
        /// Handling the event replaces the grid's own error dialog with a short message naming the
        /// column index.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Error: " + e.ColumnIndex);
        }

        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        /// <summary>
        /// Repaints validation colours and recomputes totals each time a cell is validated;
        /// CellEndEdit runs the checks again once the edit is committed.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CheckIntegrity();
            CalculateCosts();
        }

        private void dataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
           
        }

        private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
           
        }

        /// <summary>
        /// Column 10 is the Delete image column; a RowIndex of -1 is a header click, so deletion
        /// only happens on data rows and after a Yes answer.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 10 && e.RowIndex >= 0)
            {
                DialogResult dr = MessageBox.Show("Rimuovere gli elementi selezionati ?", "Conferma rimozione", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    DeleteRow(e.RowIndex);
                }
            }

            // Totals are recomputed and cell values copied into the Tag items after any cell
            // click, header clicks included.
            CalculateCosts();
            StoreValues();
        }

        public void SetSettings(ApplicationSettings settings)
        {
            _MaterialSettings = settings.MaterialDisplayPropertyes;
        }

        /// <summary>
        /// Returns -1 for null, empty, unparsable or negative text, otherwise the value rounded to
        /// two decimals. The dot is turned into a comma before parsing with Italian culture, so
        /// "3.5" becomes "3,5" and gives 3.5, and "4.567" gives 4.57.
        /// </summary>
        private float TryParseFloat(string value)
        {
            if (value == null || value == string.Empty)
                return -1;

            value = value.Replace('.', ',');

            float val = 0;
            bool result = float.TryParse(value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("it-IT"), out val);
            if (result)
            {
                if (val < 0)
                    return -1;
                return (float)Math.Round(val, 2);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Parses with the current culture; null, empty, unparsable or negative text gives -1,
        /// while "0" gives 0, so callers treat any result of 0 or below as invalid.
        /// </summary>
        private int TryParseInt(string value)
        {
            if (value == null || value == string.Empty)
                return -1;


            int val = 0;
            bool result = int.TryParse(value, out val);
            if (result)
            {
                if (val < 0)
                    return -1;
                return val;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Forwards an editor's request for the trees to this control's own event and returns null
        /// when no handler is attached.
        /// </summary>
        private List<Quadro> ums_QuadriRequestEvent()
        {
            if (QuadriRequestEvent != null)
                return QuadriRequestEvent();

            return null;
        }

        /// <summary>
        /// Clears the Placed mark on every component, in any Quadro tree, whose ID is in the list;
        /// trees or root nodes that are null are skipped.
        /// </summary>
        private void UnmarkItems(List<string> IDS, List<Quadro> quadri)
        {
            foreach (Quadro q in quadri)
            {
                Tree t = q.Tree;
                if (t != null)
                    if (t.RootNode != null)
                        UnmarkItemsA(IDS, t.RootNode);
            }
        }

        /// <summary>
        /// Depth-first walk from the given node; each node's Tag is read as an IElectricComponents
        /// whose ID is looked up in the list.
        /// </summary>
        private void UnmarkItemsA(List<string> IDS, Node parent)
        {
            IElectricComponents c = parent.Tag as IElectricComponents;
            if (IDS.Contains(c.ID))
            {
                c.MaterialInfo.Placed = false;
            }
            foreach (Node n in parent.Child)
                UnmarkItemsA(IDS, n);
        }

        /// <summary>
        /// Searches every tree for a node with this ID through the shared FindedNode field, which
        /// is reset first so a missing ID returns null. The search does not stop at the first hit,
        /// so when an ID occurs more than once the last node visited wins.
        /// </summary>
        private Node FindItemByID(List<Quadro> quadri, string ID)
        {
            FindedNode = null;
            foreach (Quadro q in quadri)
            {
                Tree t = q.Tree;
                if (t != null)
                    if (t.RootNode != null)
                        FindItemByIDA(t.RootNode, ID);
            }

            return FindedNode;
        }

        /// <summary>
        /// Result slot written by FindItemByIDA and read by FindItemByID; it holds meaning only
        /// right after a FindItemByID call.
        /// </summary>
        private Node FindedNode;

        /// <summary>
        /// Returns from the matching node without visiting its children, but sibling and later
        /// subtrees are still searched.
        /// </summary>
        private void FindItemByIDA(Node parent, string ID)
        {
            IElectricComponents c = parent.Tag as IElectricComponents;
            if (c.ID == ID)
            {
                FindedNode = parent;
                return;
            }
            foreach (Node n in parent.Child)
                FindItemByIDA(n, ID);
        }

        /// <summary>
        /// Brings the grid in line with the current trees. For each schema row, IDs that no longer
        /// resolve are removed; for example IDs A, B and C with B gone leave A and C and a quantity
        /// cell of "2". A row whose list becomes empty is removed.
        /// </summary>
        private void CheckAllRows()
        {
            // The event is invoked directly; a null result clears all rows and editors and skips
            // the steps below.
            List<Quadro> quadri = QuadriRequestEvent();
            if (quadri == null)
            {
                dataGridView1.Rows.Clear();
                panel_Config.Controls.Clear();
                return;
            }

            // Rows are gathered first and removed after the loop, because the row collection
            // cannot change while it is being enumerated.
            List<DataGridViewRow>rowstoremove = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {

                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;

                if (comp is MaterialItemTypes.MaterialSchema)
                {
                    MaterialItemTypes.MaterialSchema myschema = comp as MaterialItemTypes.MaterialSchema;
                    List<string> dat = new List<string>();
                    foreach (string str in myschema.SchemaId)
                    {
                        Node n = FindItemByID(quadri, str);
                        if (n == null)
                        {
                            dat.Add(str);
                        }
                    }
                    foreach (string s in dat)
                    {
                        myschema.SchemaId.Remove(s);
                    }


                    // The quantity cell is rewritten only when some ID was dropped, so a valid
                    // count is left alone.
                    if(dat.Count>0)
                        r.Cells[3].Value = myschema.SchemaId.Count.ToString();
                    if(myschema.SchemaId.Count==0)
                        rowstoremove.Add(r);

                }
            }


            foreach (DataGridViewRow r in rowstoremove)
            {
                dataGridView1.Rows.Remove(r);
            }



            // Every schema ID that survives across all rows is collected, so PlaceItems can set
            // the Placed mark on each tree component in one pass.
            List<string> IDS = new List<string>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {

                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;

                if (comp is MaterialItemTypes.MaterialSchema)
                {
                    MaterialItemTypes.MaterialSchema myschema = comp as MaterialItemTypes.MaterialSchema;
                    IDS.AddRange(myschema.SchemaId);
                }
            }
           
            // Cell values go into the Tag items before placement and totals are computed.
            StoreValues();
            PlaceItems(IDS, quadri);
            CalculateCosts();
        }

        /// <summary>
        /// Paints invalid cells red and returns false if any row is incomplete or duplicated; an
        /// empty grid is valid. A row needs a code, name and brand/model text plus a price and
        /// quantity above zero.
        /// </summary>
        private bool CheckIntegrity()
        {
            bool flag = true;
            if (dataGridView1.Rows.Count <= 0)
                return true;

            // The first row's first cell colour is taken as the normal colour used to repaint
            // cells that pass.
            Color cl = dataGridView1.Rows[0].Cells[0].Style.BackColor;
            Color cl2 = Color.Red;
            List<int> rowsdone = new List<int>();
            int cnt=0;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                bool checkthissubrow = false;


                object o1 = r.Cells[1].FormattedValue; // Codice articolo
                object o2 = r.Cells[4].FormattedValue; // Nome articolo
                object o3 = r.Cells[5].FormattedValue; // Marca - Modello
                object o4 = r.Cells[7].FormattedValue; // Prezzo
                object o5 = r.Cells[3].FormattedValue; // Quantita


                string s1 = o1 as string;  
                string s2 = o2 as string;  
                string s3 = o3 as string;
                string s4 = o4 as string;
                string s5 = o5 as string;

                // Both parse helpers return -1 on bad input, so the checks below treat -1 and 0
                // the same way.
                float tmp_f = TryParseFloat(s4);
                int tmp_i = TryParseInt(s5);

                if (s1 == string.Empty || s1 == null)
                {
                    r.Cells[1].Style.BackColor = cl2;
                    flag = false;
                    checkthissubrow = true;
                }
                else
                {
                    r.Cells[1].Style.BackColor = cl;
                }

                if (s2 == string.Empty || s2 == null)
                {
                    r.Cells[4].Style.BackColor = cl2;
                    flag = false;
                    checkthissubrow = true;
                }
                else
                {
                    r.Cells[4].Style.BackColor = cl;
                }

                if (s3 == string.Empty || s3 == null)
                {
                    r.Cells[5].Style.BackColor = cl2;
                    flag = false;
                    checkthissubrow = true;
                }
                else
                {
                    r.Cells[5].Style.BackColor = cl;
                }

                // A missing or non-positive price is written back as "0"; a valid one is written
                // back in its rounded form, so "2.456" is stored as 2.46.
                if (tmp_f <= 0)
                {
                    tmp_f = 0;
                    r.Cells[7].Value = tmp_f.ToString();
                    r.Cells[7].Style.BackColor = cl2;
                    flag = false;
                    checkthissubrow = true;
                }
                else
                {
                    r.Cells[7].Style.BackColor = cl;
                    r.Cells[7].Value = tmp_f.ToString();
                }

                if (tmp_i <= 0)
                {
                    tmp_i = 0;
                    r.Cells[3].Value = tmp_i.ToString();
                    r.Cells[3].Style.BackColor = cl2;
                    flag = false;
                    checkthissubrow = true;
                }
                else
                {
                    r.Cells[3].Style.BackColor = cl;
                    r.Cells[3].Value = tmp_i.ToString();
                }

                

                // Rows that already failed a field check are kept out of the duplicate pass by
                // their index.
                if (checkthissubrow)
                {
                    rowsdone.Add(cnt);
                }
                cnt++;
            }
            
            
            //Verifica doppioni
            List<int> dupsdone = new List<int>();
            // Pairwise comparison of the remaining rows: the later row of a pair is painted red
            // when both type cells show the same text and the article codes match.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (!rowsdone.Contains(i))
                {

                    DataGridViewRow row1 = dataGridView1.Rows[i];

                    DataGridViewComboBoxCell cell1 = row1.Cells[2] as DataGridViewComboBoxCell;

                    for (int j = i + 1; j < dataGridView1.Rows.Count; j++)
                    {
                        if (!rowsdone.Contains(j))
                        {
                            
                            DataGridViewRow row2 = dataGridView1.Rows[j];
                            bool flag1 = row1.Cells[1].FormattedValue as string != string.Empty || row1.Cells[1].FormattedValue != null;
                            DataGridViewComboBoxCell cell2 = row2.Cells[2] as DataGridViewComboBoxCell;

                            if (cell1.FormattedValue.ToString() != cell2.FormattedValue.ToString())
                                flag1 = false;

                            if (flag1 &&
                                (row1.Cells[1].FormattedValue.ToString() == row2.Cells[1].FormattedValue.ToString())
                                )
                            {
                                flag = false;
                                dupsdone.Add(j);
                                foreach (DataGridViewCell c in row2.Cells)
                                    c.Style.BackColor = cl2;
                            }
                            else
                            {
                                // A later row already marked as a duplicate is not repainted to
                                // the normal colour when another pair does not match.
                                if (!dupsdone.Contains(j))
                                    foreach (DataGridViewCell c in row2.Cells)
                                        c.Style.BackColor = cl;
                            }
                        }
                    }
                }
            }

            return flag;

        }

        /// <summary>
        /// Copies every row's cells into its Tag item; each row must carry an item in its Tag.
        /// Quantity and price go through the parse helpers, so an invalid entry is stored as -1.
        /// </summary>
        private void StoreValues()
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {

                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;

                DataGridViewCheckBoxCell chk = r.Cells[0] as DataGridViewCheckBoxCell;
                comp.Enabled = (bool)chk.FormattedValue;
                comp.CodiceArticolo = (string)r.Cells[1].Value;
                comp.Quantita = TryParseInt((string)r.Cells[3].FormattedValue);
                comp.NomeArticolo = (string)r.Cells[4].Value;
                comp.MarcaModello = (string)r.Cells[5].Value;
                comp.DescrizioneArticolo = (string)r.Cells[6].Value;
                comp.PriceUnitary = (float)TryParseFloat(r.Cells[7].FormattedValue.ToString());
                comp.Note = (string)r.Cells[9].Value;
            }
        }

        /// <summary>
        /// Totals cached by CalculateCosts and passed unchanged to the image, text and print
        /// exporters.
        /// </summary>
        float _Total;
        int _IVA;
        float _TotalIva;

        /// <summary>
        /// Recomputes every row total and the net and gross sums. A price of "2.50" and a quantity
        /// of 4 give a row total of 10; with an IVA of 20 and a net sum of 150, the gross is 150 +
        /// 150*20/100 = 180.
        /// </summary>
        private void CalculateCosts()
        {
            double Totalenologiva = 0;

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                float cf = 0;
                int cc = 0;

                string strcf = r.Cells[7].FormattedValue.ToString();
                if (strcf == string.Empty || strcf == null)
                    strcf = "0";

                strcf = strcf.Replace('.', ',');

                // A failed parse leaves cf or cc at 0, so a bad cell adds nothing to the sum.
                float.TryParse(strcf, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("it-IT"), out cf);
                int.TryParse(r.Cells[3].FormattedValue.ToString(), out cc);

                cf = (float)Math.Round(cf, 2);
                // The price cell is rewritten in its rounded form, so later reads see at most two
                // decimals.
                r.Cells[7].Value = cf.ToString();
                float riga = (cf * cc);
                if (riga < 0)
                    riga = 0;

                r.Cells[8].Value = riga.ToString();


                DataGridViewCheckBoxCell cell = r.Cells[0] as DataGridViewCheckBoxCell;
                bool flag = (bool)cell.FormattedValue;
                // Only rows with the enabled box ticked count toward the total; the total cell of
                // any other row is shaded Lavender.
                if (flag)
                {
                    r.Cells[8].Style.BackColor = r.Cells[0].Style.BackColor;
                    Totalenologiva += riga;
                }
                else
                {
                    r.Cells[8].Style.BackColor = Color.Lavender;
                }
            }

            Totalenologiva = Math.Round(Totalenologiva, 2);

            int iva = (int)numericUpDown_IVA.Value;
            // The VAT rate is a whole-number percentage; the division happens on a double, so
            // fractional cents are kept until the final rounding to two decimals.
            double Totaleconiva = Math.Round(Totalenologiva + (Totalenologiva * iva) / 100, 2);
            textBox_Total.Text = Totalenologiva.ToString();
            textBox_TotalIva.Text = Totaleconiva.ToString();
            _IVA = iva;
            _Total = (float)Totalenologiva;
            _TotalIva = (float)Totaleconiva;
           
        }
        /// <summary>
        /// Unlike UnmarkItems, this sets the Placed mark on every component in every tree: true
        /// when its ID is in the list and false otherwise.
        /// </summary>
        private void PlaceItems(List<string> IDS, List<Quadro> quadri)
        {

            foreach (Quadro q in quadri)
            {
                Tree t = q.Tree;
                if (t != null)
                    if (t.RootNode != null)
                        PlaceItemsA(IDS, t.RootNode);
            }
        }

        private void PlaceItemsA(List<string> IDS, Node parent)
        {
            IElectricComponents c = parent.Tag as IElectricComponents;
            if (IDS.Contains(c.ID))
            {
                c.MaterialInfo.Placed = true;
            }
            else
            {
                c.MaterialInfo.Placed = false;
            }

            foreach (Node n in parent.Child)
                PlaceItemsA(IDS, n);
        }

        /// <summary>
        /// Moves the selected rows up one place as a block; if any selected row is already at the
        /// top nothing moves. Rows are handled from the top down, so with rows 2 and 3 selected,
        /// row 2 goes to 1 and then row 3 to 2.
        /// </summary>
        private void MoveUp()
        {
            if (dataGridView1.SelectedRows.Count == 0)
                return;

            List<DataGridViewRow> sel = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Selected)
                {
                    if (r.Index < 1)
                        return;
                    sel.Add(r);
                }
            }
            foreach (DataGridViewRow r in sel)
            {
                int index = r.Index;
                if (index >= 1)
                {
                    // Moving a row means removing it and inserting it again, so the selection is
                    // reset and then restored below.
                    dataGridView1.Rows.Remove(r);
                    index--;
                    dataGridView1.Rows.Insert(index, r);
                }
            }

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.Selected = false;
            }

            foreach (DataGridViewRow r in sel)
            {
                r.Selected = true;
            }
        }

        /// <summary>
        /// Mirror of MoveUp; a selected last row stops the move. The list is reversed so the lowest
        /// row moves first: with rows 3 and 4 of 6 selected, row 4 goes to 5 before row 3 goes to
        /// 4.
        /// </summary>
        private void MoveDown()
        {
            if (dataGridView1.SelectedRows.Count == 0)
                return;

            List<DataGridViewRow> sel = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Selected)
                {
                    if (r.Index >= (dataGridView1.Rows.Count-1))
                        return;
                    sel.Add(r);
                }
            }

            sel.Reverse();
            foreach (DataGridViewRow r in sel)
            {
                int index = r.Index;
                if (index < (dataGridView1.Rows.Count-1))
                {
                    dataGridView1.Rows.Remove(r);
                    index++;
                    dataGridView1.Rows.Insert(index, r);
                }
            }

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.Selected = false;
            }

            foreach (DataGridViewRow r in sel)
            {
                r.Selected = true;
            }
        }

        /// <summary>
        /// Public entry for the host after the trees change: drops the editor so it is rebuilt from
        /// fresh data, then reconciles all rows.
        /// </summary>
        public void RefreshQuadri()
        {
            foreach (Control ctrl in panel_Config.Controls)
                if (ctrl is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                    ctrl.Dispose();

            panel_Config.Controls.Clear();
            CheckAllRows();
        }

        
        private void groupBox1_MouseEnter(object sender, EventArgs e)
        {
           
        }


        private void comboBox_MaterialType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateNew();
        }

        /// <summary>
        /// Turns the editor in the panel into a new grid row. An editor opened from an existing row
        /// (FromRow) is ignored, so only editors made by CreateNew add rows.
        /// </summary>
        private void button_Insert_Click_1(object sender, EventArgs e)
        {
            Control ctrl = null;
            foreach (Control c in panel_Config.Controls)
                if (c is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                    ctrl = c;

            if (ctrl == null)
                return;

            MaterialItemTypes.Gui.OriginType origin = (ctrl as MaterialItemTypes.Gui.ICommonGuiMaterialItem).OriginType;
            if (origin == MaterialItemTypes.Gui.OriginType.FromRow)
            {
                return;
            }
            else
            {
                // Ten starting values for cells 0 to 9: enabled, empty texts, quantity "0", price
                // "0" and total "0".
                object[] newrowvalues = new object[] { true, "", "", "0", "", "", "", "0", "0", "" };
                DataGridViewRow newrow = new DataGridViewRow();
                newrow.SetValues(newrowvalues);
                newrow.CreateCells(dataGridView1, newrowvalues);

                DataGridViewComboBoxCell combocell = new DataGridViewComboBoxCell();
                // The row's type cell is replaced with a read-only combo whose four labels differ
                // from the three entries of the material-type selector; the Open method uses the
                // same four labels in the same order.
                object[] items = new object[] { "Manuale", "Da schema", "Libreria default", "Libreria utente" };
                combocell.Items.AddRange(items);
                newrow.Cells.RemoveAt(2); newrow.Cells.Insert(2, combocell);
                combocell.ReadOnly = true;
                
                
                MaterialItemTypes.ICommonMaterialItem holcom = null;
                if (ctrl is MaterialItemTypes.Gui.UMaterialManual)
                {
                    MaterialItemTypes.Gui.UMaterialManual mat = ctrl as MaterialItemTypes.Gui.UMaterialManual;
                    holcom = mat.MaterialItem;
                    combocell.Value = items[0];
                }

                if (ctrl is MaterialItemTypes.Gui.UMaterialDefaultComponents)
                {
                    MaterialItemTypes.Gui.UMaterialDefaultComponents mat = ctrl as MaterialItemTypes.Gui.UMaterialDefaultComponents;
                    holcom = mat.MaterialItem;
                    combocell.Value = items[2];
                }

                if (ctrl is MaterialItemTypes.Gui.UMaterialSchema)
                {
                    MaterialItemTypes.Gui.UMaterialSchema mat = ctrl as MaterialItemTypes.Gui.UMaterialSchema;
                    MaterialItemTypes.MaterialSchema schema = mat.MaterialItem as MaterialItemTypes.MaterialSchema;
                    // A schema row needs at least one checked device; its quantity is the number
                    // of checked IDs and cannot be edited by hand.
                    if (schema.SchemaId == null || schema.SchemaId.Count == 0)
                    {
                        MessageBox.Show("Spuntare una o più voci corrispondenti ai dispositivi da inserire", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                    mat.PlaceCheckedIds();

                    newrow.Cells[3].Value = schema.SchemaId.Count.ToString();
                    newrow.Cells[3].ReadOnly = true;
                    combocell.Value = items[1];
                    holcom = mat.MaterialItem;
                }
                if (ctrl is MaterialItemTypes.Gui.UMaterialUserList)
                {
                    MaterialItemTypes.Gui.UMaterialUserList mat = ctrl as MaterialItemTypes.Gui.UMaterialUserList;
                    // A library row copies the chosen entry's code, names, description and price
                    // into its cells and locks them, leaving only quantity, enabled and note
                    // editable.
                    MaterialItemTypes.MaterialUserList cmp = mat.GetSelectedItem();
                    if (cmp == null)
                    {
                        MessageBox.Show("Selezionare una voce corrispondenti al dispositivo da inserire", "Errore", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    mat.MaterialItem = cmp;

                    holcom = mat.MaterialItem;
                    combocell.Value = items[3];


                    newrow.Cells[1].Value = cmp.CodiceArticolo;
                    newrow.Cells[4].Value = cmp.NomeArticolo;
                    newrow.Cells[5].Value = cmp.MarcaModello;
                    newrow.Cells[6].Value = cmp.DescrizioneArticolo;
                    newrow.Cells[7].Value = cmp.PriceUnitary.ToString();
                    newrow.Cells[1].ReadOnly = true;
                    newrow.Cells[4].ReadOnly = true;
                    newrow.Cells[5].ReadOnly = true;
                    newrow.Cells[6].ReadOnly = true;
                    newrow.Cells[7].ReadOnly = true;

                }

                // Nothing is added when the editor type matched none of the cases above.
                if (holcom == null)
                    return;

                newrow.Tag = holcom;

                dataGridView1.Rows.Add(newrow);

                // The editor is removed and disposed once its row exists, so the panel stays empty
                // until a new editor is made or a row is selected.
                panel_Config.Controls.Remove(ctrl);
                ctrl.Dispose();

                

            }
        }

        /// <summary>
        /// Disposes the current editor and builds a blank one for the chosen type, marked New so
        /// Insert will accept it; an index outside 0 to 3 leaves the panel empty.
        /// </summary>
        private void CreateNew()
        {

            foreach (Control ctrl in panel_Config.Controls)
                if (ctrl is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                    ctrl.Dispose();

            panel_Config.Controls.Clear();
            switch (comboBox_MaterialType.SelectedIndex)
            {
                case 0:
                    {
                        MaterialItemTypes.Gui.UMaterialManual mm = new MaterialItemTypes.Gui.UMaterialManual();
                        mm.OriginType = MaterialItemTypes.Gui.OriginType.New;
                        mm.Dock = DockStyle.Fill;
                        panel_Config.Controls.Add(mm);
                    }
                    break;
                case 1:
                    {
                        MaterialItemTypes.Gui.UMaterialSchema mschema = new MaterialItemTypes.Gui.UMaterialSchema();
                        mschema.OriginType = MaterialItemTypes.Gui.OriginType.New;
                        // Only the schema editor needs the trees, so only it is connected to the
                        // request forwarding.
                        mschema.QuadriRequestEvent += new MaterialItemTypes.Gui.UMaterialSchema.QuadriRequestDelegate(ums_QuadriRequestEvent);
                        mschema.Dock = DockStyle.Fill;
                        panel_Config.Controls.Add(mschema);
                    }
                    break;
                    
                case 2:
                    {
                        MaterialItemTypes.Gui.UMaterialUserList mul = new MaterialItemTypes.Gui.UMaterialUserList();
                        mul.OriginType = MaterialItemTypes.Gui.OriginType.New;
                        mul.Dock = DockStyle.Fill;
                        panel_Config.Controls.Add(mul);
                    }
                    break;

                case 3:
                    {
                        MaterialItemTypes.Gui.UMaterialDefaultComponents mdefc = new MaterialItemTypes.Gui.UMaterialDefaultComponents();
                        mdefc.OriginType = MaterialItemTypes.Gui.OriginType.New;
                        mdefc.Dock = DockStyle.Fill;
                        panel_Config.Controls.Add(mdefc);
                    }
                    break;
                default:
                    break;            
            }

        }

        /// <summary>
        /// Removes a row and everything tied to it. The editor bound to the same item, compared by
        /// reference, is disposed; if none matches, every editor is cleared.
        /// </summary>
        private void DeleteRow(int rowindex)
        {
            DataGridViewRow dr = dataGridView1.Rows[rowindex];
            MaterialItemTypes.ICommonMaterialItem comp = dr.Tag as MaterialItemTypes.ICommonMaterialItem;
            Control ctrlrem = null;
            foreach (Control c in panel_Config.Controls)
            {
                if (c is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                {
                    MaterialItemTypes.Gui.ICommonGuiMaterialItem ctrlcomn = c as MaterialItemTypes.Gui.ICommonGuiMaterialItem;
                    MaterialItemTypes.ICommonMaterialItem tmpcom = ctrlcomn.MaterialItem;
                    if (comp == tmpcom)
                    {
                        ctrlrem = c; break;
                    }
                }
            }

            if (ctrlrem != null)
            {
                panel_Config.Controls.Remove(ctrlrem);
                ctrlrem.Dispose();
            }
            else
            {
                foreach (Control c in panel_Config.Controls)
                    if (c is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                        c.Dispose();
                panel_Config.Controls.Clear();
            }



            // For a schema row, the referenced components are unmarked in the trees and any open
            // schema editor redraws its tree before the row goes away.
            if (comp is MaterialItemTypes.MaterialSchema)
            {
                MaterialItemTypes.MaterialSchema dd = comp as MaterialItemTypes.MaterialSchema;
                List<string> IDS = dd.SchemaId;
                List<Quadro> quadri = QuadriRequestEvent();

                if (quadri != null)
                {
                    UnmarkItems(IDS, quadri);

                }
                RefreshControlOnPanel();
            }

            dataGridView1.Rows.RemoveAt(rowindex);
            // Runs after the removal, so the placement marks and totals reflect only the rows that
            // remain.
            CheckAllRows();
        }


        private void RefreshControlOnPanel()
        {

            foreach (Control c in panel_Config.Controls)
            {
                if (c is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                    if (c is MaterialItemTypes.Gui.UMaterialSchema)
                        (c as MaterialItemTypes.Gui.UMaterialSchema).RefreshTree();
            }
        }

        /// <summary>
        /// Called by a schema editor when its checked count changes: writes the count into the
        /// quantity of the first selected row, then reconciles all rows.
        /// </summary>
        void ums_CountRefreshEvent(int cnt)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dataGridView1.SelectedRows[0];
                row.Cells[3].Value = cnt.ToString();
            }

            CheckAllRows();
        }

        /// <summary>
        /// Subscribed for schema editors opened from a row; its body is empty, so a checked-item
        /// change has no effect here.
        /// </summary>
        void ums_CheckedItemChangedRefreshEvent(string ID, bool itemchecked)
        {
            
        }

        private void button_new_Click(object sender, EventArgs e)
        {

            CreateNew();
        }

        private void numericUpDown_IVA_ValueChanged(object sender, EventArgs e)
        {
            CalculateCosts();
        }

        private void button_Up_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void button_Down_Click(object sender, EventArgs e)
        {
            MoveDown();
        }


        /// <summary>
        /// Writes the row count, then each row's Tag item, then the VAT rate as an int; Open reads
        /// the same three parts in this order. Cell values are copied into the items first so the
        /// file holds the latest edits.
        /// </summary>
        public void Save(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {
            StoreValues();
            CheckAllRows();

            int num = dataGridView1.Rows.Count;
            formatter.Serialize(myStream, num);
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                formatter.Serialize(myStream, r.Tag);
            }

            
            int iva = (int)numericUpDown_IVA.Value;
            formatter.Serialize(myStream, iva);

        }

        /// <summary>
        /// Reverses Save: clears editors and rows, rebuilds one row per stored item with the type
        /// label chosen from the item's concrete type, and then restores the VAT rate.
        /// </summary>
        public void Open(System.IO.Stream myStream, ref System.Runtime.Serialization.IFormatter formatter, string filename)
        {

            foreach (Control ctrl in panel_Config.Controls)
                if (ctrl is MaterialItemTypes.Gui.ICommonGuiMaterialItem)
                    ctrl.Dispose();

            panel_Config.Controls.Clear();
            dataGridView1.Rows.Clear();

            int num = (int)formatter.Deserialize(myStream);
            for (int i = 0; i < num; i++)
            {
                MaterialItemTypes.ICommonMaterialItem comp = (MaterialItemTypes.ICommonMaterialItem)formatter.Deserialize(myStream);

                // The total cell starts as "0"; CalculateCosts fills it in from price and quantity
                // at the end.
                object[] newrowvalues = new object[] { comp.Enabled, comp.CodiceArticolo, "", comp.Quantita.ToString(), comp.NomeArticolo, comp.MarcaModello, comp.DescrizioneArticolo, comp.PriceUnitary, "0", comp.Note };
                DataGridViewRow newrow = new DataGridViewRow();
                newrow.SetValues(newrowvalues);
                newrow.CreateCells(dataGridView1, newrowvalues);

                DataGridViewComboBoxCell combocell = new DataGridViewComboBoxCell();
                object[] items = new object[] { "Manuale", "Da schema", "Libreria default", "Libreria utente" };
                combocell.Items.AddRange(items);
                newrow.Cells.RemoveAt(2); newrow.Cells.Insert(2, combocell);
                combocell.ReadOnly = true;

                if (comp is MaterialItemTypes.MaterialDefaultComponents)
                    combocell.Value = combocell.Items[2];
                if (comp is MaterialItemTypes.MaterialManual)
                    combocell.Value = combocell.Items[0];
                if (comp is MaterialItemTypes.MaterialUserList)
                    combocell.Value = combocell.Items[3];
                if (comp is MaterialItemTypes.MaterialSchema)
                {
                    combocell.Value = combocell.Items[1];
                    newrow.Cells[3].ReadOnly = true;
                }
                
                newrow.Tag = comp;
                dataGridView1.Rows.Add(newrow);
            }

            int iva = (int)formatter.Deserialize(myStream);
            // Changing the rate fires ValueChanged, which recalculates totals only when the value
            // differs from the previous one; the explicit CalculateCosts below covers both cases.
            numericUpDown_IVA.Value = iva;

            CheckAllRows();

            CheckIntegrity();
            CalculateCosts();
        }


        /// <summary>
        /// Renders the list as an image. Validation and refresh run first with any exception
        /// swallowed, so rendering still goes ahead when they fail; the totals passed on are those
        /// from the most recent CalculateCosts.
        /// </summary>
        public Bitmap PrintToImage(Norrarel.Material.Export.MaterialExportImageSettings imgset)
        {
            try
            {
                CheckIntegrity();
                RefreshQuadri();
            }
            catch
            { }

            Export.MaterialExportDrawer med = new Norrarel.Material.Export.MaterialExportDrawer();
            List<MaterialItemTypes.ICommonMaterialItem> list = new List<MaterialItemTypes.ICommonMaterialItem>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;
                if (comp != null)
                    list.Add(comp);
            }

            // A blank image is returned when there are no items or no display columns are
            // configured.
            if (list.Count == 0 || _MaterialSettings.DisplayItems.Count==0)
                return med.CreateDummyImage();

            return med.Generate(list, imgset, _MaterialSettings, _Total, _IVA, _TotalIva);
        }

        /// <summary>
        /// Same steps as PrintToImage, but yields text, and an empty string when there is nothing
        /// to show.
        /// </summary>
        public string ExportToText(Norrarel.Material.ExportText.MaterialExportTextSettings imgset)
        {
            try
            {
                CheckIntegrity();
                RefreshQuadri();
            }
            catch
            { }

            Norrarel.Material.ExportText.MaterialExportTextDrawer med = new Norrarel.Material.ExportText.MaterialExportTextDrawer();
            List<MaterialItemTypes.ICommonMaterialItem> list = new List<MaterialItemTypes.ICommonMaterialItem>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;
                if (comp != null)
                    list.Add(comp);
            }

            if (list.Count == 0 || _MaterialSettings.DisplayItems.Count == 0)
                return string.Empty;

            return med.Generate(list, imgset, _MaterialSettings, _Total, _IVA, _TotalIva);
        }

        /// <summary>
        /// Same steps as PrintToImage, but builds page images sized to the given page rectangle.
        /// </summary>
        public List<Bitmap> PrintToPrinter(MaterialPrintSettings imgset, Rectangle PageSize)
        {
            try
            {
                CheckIntegrity();
                RefreshQuadri();
            }
            catch
            { }

            Print.MaterialPrintDrawer med = new Norrarel.Material.Print.MaterialPrintDrawer();
            List<MaterialItemTypes.ICommonMaterialItem> list = new List<MaterialItemTypes.ICommonMaterialItem>();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                MaterialItemTypes.ICommonMaterialItem comp = r.Tag as MaterialItemTypes.ICommonMaterialItem;
                if (comp != null)
                    list.Add(comp);
            }

            if (list.Count == 0 || _MaterialSettings.DisplayItems.Count == 0)
                return med.CreateDummyImage();

            return med.Generate(list, imgset, _MaterialSettings, PageSize, _Total, _IVA, _TotalIva);
        }

        /// <summary>
        /// Opens the help topic for the materials view whatever control raised the request.
        /// </summary>
        private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Topic t = new Topic(Topic.SearchTypeEnum.KnownCategory, "MATERIALVIEW");
            GuideCommand.ShowTopic(t);
        }
    }
}
