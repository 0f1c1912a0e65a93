/*
 * Renders material items as a table drawn onto one or more page-sized bitmaps, followed by net
 * total, VAT rate and gross total lines. Generate first builds a DrawingDataGrid whose columns are
 * the visible display items and whose rows are the enabled items. DrawToBitmap then measures every
 * header and cell, shrinking the font one point at a time until the table width fits the page, and
 * draws the rows page by page. Text is measured through a private Graphics on a 2x2 bitmap created
 * in the constructor and released in the finalizer. Empty or unfittable input yields a single
 * blank 10x10 image.
 */
using System;
using System.Collections.Generic;
using Norrarel.Material.MaterialItemTypes;
using System.Drawing;
using Norrarel.Tools.DrawingDataGrid;
using System.Windows.Forms;

namespace Norrarel.Material.Print
{
    public class MaterialPrintDrawer
    {
        /// <summary>
        /// Only backs WorkingGraphics for text measurement; nothing is drawn on it, so its 2x2 size
        /// does not bound the measured sizes.
        /// </summary>
        private Bitmap WorkingBmp;
        private Graphics WorkingGraphics;
        /// <summary>
        /// Only its family and Size are read: the size is the first value tried by the shrinking
        /// loop in DrawToBitmap, and the family is reused for header and data fonts.
        /// </summary>
        private Font BaseCellFont = new Font("Arial", 14);
        private Font TotalFont = new Font("Arial", 12);

        public MaterialPrintDrawer()
        {
            WorkingBmp = new Bitmap(2, 2);
            WorkingGraphics = Graphics.FromImage(WorkingBmp);
        }

        ~MaterialPrintDrawer()
        {
            // The Graphics is released before the bitmap it was created from; the class has no
            // Dispose, so this runs only when the drawer is collected.
            if (WorkingGraphics != null)
            {
                WorkingGraphics.Dispose();
            }

            if (WorkingBmp != null)
            {
                WorkingBmp.Dispose();
            }
        }

        /// <summary>
        /// Used as the fallback result, so every path of DrawToBitmap returns a list with at least
        /// one bitmap; the image is cleared to white.
        /// </summary>
        public List<Bitmap> CreateDummyImage()
        {
            List<Bitmap> list = new List<Bitmap>();
            Bitmap bmp = new Bitmap(10, 10);
            Graphics gx = Graphics.FromImage(bmp);
            gx.Clear(Color.White);
            gx.Dispose();
            list.Add(bmp);
            return list;
        }

        /// <summary>
        /// PageSize.Width decides the font size and PageSize.Height decides where pages break;
        /// Total, iva and TotalIVA are only formatted and printed, never recomputed from the items.
        /// </summary>
        public List<Bitmap> Generate(
            List<ICommonMaterialItem> Items,
            MaterialPrintSettings imgset,
            MaterialDisplayPropertyes materialDisplayPropertyes,
            Rectangle PageSize, // usato sia in larghezza che in altezza
            float Total, int iva, float TotalIVA)
        {
            Norrarel.Tools.DrawingDataGrid.DrawingDataGrid DataGrid = CreateGridView(Items, imgset, materialDisplayPropertyes);
            return DrawToBitmap(DataGrid, imgset, PageSize, Total, iva, TotalIVA);
        }

        private Norrarel.Tools.DrawingDataGrid.DrawingDataGrid CreateGridView(
            List<ICommonMaterialItem> MaterialItems,
            MaterialPrintSettings imgset,
            MaterialDisplayPropertyes materialDisplayPropertyes)
        {
            // Columns and the cells of every row are created by walking DisplayItems in the same
            // order with the same Visible filter, so cell i of a row belongs to column i.
            Norrarel.Tools.DrawingDataGrid.DrawingDataGrid grid = new Norrarel.Tools.DrawingDataGrid.DrawingDataGrid();

            // crea le colonne per le informazioni prescelte
            int count = 0;
            // With nothing visible the grid is returned with no columns and no rows, which
            // DrawToBitmap turns into the blank image.
            if (CountDisplayTypes(materialDisplayPropertyes) == 0)
            {
                // non c'e' nessuna colonna da mostrare
                return grid;
            }
            foreach (MaterialDisplayItem mdi in materialDisplayPropertyes.DisplayItems)
            {
                if (mdi.Visible == true)
                {
                    count++;
                    DrawingDataGridColumn column = new DrawingDataGridColumn();
                    column.Text = mdi.DisplayText.Clone() as String;
                    // Names number only the visible columns from 1: with display items hidden,
                    // visible, visible the names are Column 1 and Column 2.
                    column.Name = "Column " + count.ToString();
                    column.Tag = mdi.DisplayElement;
                    grid.Columns.Add(column);
                }
            }

            // crea una riga per ogni entita' da stampare
            foreach (ICommonMaterialItem item in MaterialItems)
            {
                // Disabled items get no row; if every item is disabled the grid has columns but no
                // rows and also ends as the blank image.
                if (item.Enabled == true)
                {
                    DrawingDataGridRow row = new DrawingDataGridRow();

                    // aggiungi ogni cella
                    int countc = 0;
                    foreach (MaterialDisplayItem mdi in materialDisplayPropertyes.DisplayItems)
                    {
                        if (mdi.Visible == true)
                        {
                            // crea il testo della cella
                            string Text = string.Empty;

                            switch (mdi.DisplayElement )
                            {
                                case MaterialDisplayTypes.CodiceArticolo:
                                        Text = item.CodiceArticolo.Clone() as String;
                                    break;
                                case MaterialDisplayTypes.Descrizione:
                                        Text = item.DescrizioneArticolo.Clone() as String;
                                    break;
                                case MaterialDisplayTypes.MarcaModello:
                                        Text = item.MarcaModello.Clone() as String;
                                    break;
                                case MaterialDisplayTypes.NomeArticolo:
                                        Text = item.NomeArticolo.Clone() as String;
                                    break;
                                case MaterialDisplayTypes.Note:
                                        Text = item.Note.Clone() as String;
                                    break;
                                case MaterialDisplayTypes.PrezzoTotale:
                                        float PriceTotal = item.PriceTotal;
                                        // Numbers use the default float and int ToString of the
                                        // current culture, with no fixed number of decimals.
                                        Text = PriceTotal.ToString();
                                    break;
                                case MaterialDisplayTypes.PrezzoUnitario:
                                        Text = item.PriceUnitary.ToString();
                                    break;
                                case MaterialDisplayTypes.Provenienza:
                                    // These checks are independent, so if an item matched more
                                    // than one type the last matching assignment wins; an item of
                                    // none of them keeps the empty text.
                                    if (item is MaterialManual) Text = "Manuale";
                                    if (item is MaterialSchema) Text = "Da schema";
                                    if (item is MaterialUserList) Text = "Libreria";
                                    break;
                                case MaterialDisplayTypes.Quantita:
                                        Text = item.Quantita.ToString();
                                    break;
                            }

                            // crea la cella
                            DrawingDataGridCell cell = new DrawingDataGridCell();
                            cell.Text = Text;
                            // Each cell keeps a reference to its source item.
                            cell.Tag = item;
                            row.Cells.Add(cell);
                            countc++;
                        }
                    }

                    // aggiungi la riga alla griglia
                    grid.Rows.Add(row);
                }
            }

            return grid;
        }

        /// <summary>
        /// Sizing picks the largest font size, starting at BaseCellFont.Size and going down by 1 to
        /// 2, whose table width plus the left margin fits PageSize.Width; height never shrinks the
        /// font, it only adds pages. Drawing then places the header once on the first page and the
        /// rows below it. A new page-sized bitmap is started whenever the next row, or the totals
        /// block, would reach within 5 pixels of the page bottom.
        /// </summary>
        private List<Bitmap> DrawToBitmap(
            Norrarel.Tools.DrawingDataGrid.DrawingDataGrid dataGridView,
            MaterialPrintSettings imgset,
            Rectangle PageSize, // usato sia in larghezza che in altezza
            float Total, int Iva, float TotalIVA)
        {
            if (dataGridView == null) return CreateDummyImage();
            // A grid without columns or rows has nothing to draw, so the blank image is returned
            // before any measuring.
            if (dataGridView.Columns.Count == 0 || dataGridView.Rows.Count == 0) return CreateDummyImage();

            List<Bitmap> Bitmaps = new List<Bitmap>();

            // Left and top margins in pixels; every cell also gets 5 pixels of padding on each
            // side.
            int Xb = 5;
            int Yb = 5;
            Size size = Size.Empty;

            // Dimensioni font base
            Font fontHeader = null;
            Font fontData = null;

            // Font totale
            Font fontTotal = new Font("Arial", 12); ;

            // With the base size 14 the loop tries 14, 13, down to 2, at most 13 passes,
            // recomputing every measurement each pass.
            float SizeAdjust = BaseCellFont.Size;
            int HeightTotal = 0;
            int WidthAll = 0, HeightAll = 0; ;
            int HeigthHeader = 0;
            int[] ColumnWidths = null;
            int[] RowHeights = null;
            bool FontSizedFixed = false;
            while (SizeAdjust >= 2)
            {
                // Calcolo le dimensioni con il font base
                fontHeader = new Font(BaseCellFont.FontFamily, SizeAdjust, FontStyle.Bold);
                fontData = new Font(BaseCellFont.FontFamily, SizeAdjust, FontStyle.Regular);

                foreach (DrawingDataGridColumn dgvc in dataGridView.Columns)
                {
                    // Measured sizes are stored on the grid objects themselves and overwritten on
                    // every pass.
                    dgvc.HeaderSize = (dgvc.Text == null || dgvc.Text == string.Empty) ? Size.Empty : MeasureString(dgvc.Text, fontHeader);
                }
                foreach (DrawingDataGridRow row in dataGridView.Rows)
                {
                    foreach (DrawingDataGridCell cel in row.Cells)
                    {
                        cel.Size = (cel.Text == null || cel.Text == string.Empty) ? Size.Empty : MeasureString(cel.Text, fontData);
                    }
                }

                // 2) Calcolo le larghezze delle colonne in base alla dimensione massima
                ColumnWidths = new int[dataGridView.Columns.Count];      // alloco
                // A column is as wide as its widest content, header included; rows with fewer
                // cells than columns are skipped for the missing index.
                for (int cl = 0; cl < dataGridView.Columns.Count; cl++)
                {
                    // Calcolo la dimensione massima della colonna
                    ColumnWidths[cl] = dataGridView.Columns[cl].HeaderSize.Width;  // inizializzo con l'header
                    foreach (DrawingDataGridRow row in dataGridView.Rows)
                    {
                        if (row.Cells.Count > cl)                                  // potrebbe non esserci la cella
                        {
                            Size cellsize = row.Cells[cl].Size;
                            if (cellsize.Width > ColumnWidths[cl])
                            {
                                ColumnWidths[cl] = cellsize.Width;
                            }
                        }
                    }
                }

                // Calcolo width totale
                WidthAll = 0;
                foreach (int w in ColumnWidths)
                {
                    // Example: column widths 40 and 60 give WidthAll = (40 + 10) + (60 + 10) =
                    // 120.
                    WidthAll += w + 10;    // 10 ottenuti da 5 di left + 5 di right
                }

                // 3) Calcolo l'altezza delle righe in base alla dimensione massima
                RowHeights = new int[dataGridView.Rows.Count];       // alloco
                // A row whose cells are all empty gets height 0 but still takes 10 pixels of
                // padding when laid out.
                for (int rw = 0; rw < dataGridView.Rows.Count; rw++)
                {
                    // Calcolo la dimensione massima della riga
                    RowHeights[rw] = 0;     // inizializzo
                    foreach (DrawingDataGridCell cel in dataGridView.Rows[rw].Cells)
                    {
                        Size cellsize = cel.Size;
                        if (cellsize.Height > RowHeights[rw])
                        {
                            RowHeights[rw] = cel.Size.Height;
                        }
                    }
                }

                // Calcolo altezza intestazione
                HeigthHeader = 0;
                foreach (DrawingDataGridColumn col in dataGridView.Columns)
                {
                    Size headersize = col.HeaderSize;
                    if (headersize.Height > HeigthHeader)
                    {
                        HeigthHeader = col.HeaderSize.Height;
                    }
                }

                // Calcolo height totale
                HeightAll = HeigthHeader + 15;    // 15 ottenuti da 5 di top + 5 di header + 5 di bottom
                // Example: header 20 and two rows of 16 give HeightAll = 35 + 26 + 26 = 87.
                foreach (int h in RowHeights)
                {
                    HeightAll += h + 10;     // 10 ottenuti da 5 di top + 5 di bottom
                }

                // aumenta il font del totale
                if (fontData.Size > 12)
                    fontTotal = new Font(fontTotal.FontFamily, fontData.Size + 2, fontTotal.Style);

                // At data size 14 the totals font becomes 16 and at 13 it becomes 15; from 12 down
                // it is not changed again, so it stays 15 if the table only fits at 12 or less.
                // Its height is reserved for three total lines plus 30 pixels.
                HeightTotal = fontTotal.Height * 3 + 20 + 10;
                size = new Size(WidthAll, HeightAll + HeightTotal);    // 10 sono di padding in basso

                // se e' zero allora il bitmap non puo' essere generato, esci
                if (size.Width < 5 || size.Height < 5)
                {
                    return CreateDummyImage();
                }

                // vediamo se riesce a contenere tutto in larghezza
                if (PageSize.Width >= (size.Width + Xb))
                {
                    // The fit test compares width only: WidthAll 120 plus Xb 5 fits a page 125
                    // wide but not one 124 wide.
                    FontSizedFixed = true;
                    break;      // il font va bene
                }

                SizeAdjust--;
            }

            // non e' stato possibile contenere la tabella in orizzontale
            // avverti l'utente di aumentare la dimensione orizzontale della pagina
            if (!FontSizedFixed)
            {
                // Shown after size 2 still does not fit; the modal message box blocks the calling
                // thread until dismissed.
                System.Windows.Forms.MessageBox.Show("Aumentare le dimensioni o l'orientamento della pagina o ridurre il numero di colonne da stampare. (Pagina materiali)");
                return CreateDummyImage();
            }
            else
            {
                // crea l'immagine
                Bitmap bitmap = new Bitmap(PageSize.Width, PageSize.Height);
                // Every page is a full PageSize bitmap, not trimmed to the table size.
                Graphics graph = CreateGraphicsFromBitmap(bitmap);
                Bitmaps.Add(bitmap);

                // disegna le intestazioni
                int colx = Xb;
                int i = 0;
                foreach (DrawingDataGridColumn dgc in dataGridView.Columns)
                {
                    // Header text sits 2 pixels right of the column border and 5 below the top
                    // margin.
                    Point colpoint = new Point(colx + 2, Yb + 5);
                    dgc.Location = colpoint;
                    graph.DrawString(dgc.Text, fontHeader, Brushes.Black, colpoint);
                    // primo bordo verticale
                    graph.DrawLine(Pens.Black, new Point(colx, Yb), new Point(colx, Yb + HeigthHeader + 15));

                    // Advancing by width plus 10 matches how WidthAll was summed, so the last
                    // border falls at Xb + WidthAll.
                    colx += ColumnWidths[i] + 10;
                    // secondo bordo verticale
                    graph.DrawLine(Pens.Black, new Point(colx, Yb), new Point(colx, Yb + HeigthHeader + 15));

                    i++;
                }

                // linea immediatamente dopo le intestazioni
                graph.DrawRectangle(Pens.Black, new Rectangle(Xb, Yb, WidthAll, HeigthHeader + 10));

                // scrivi tutti i dati
                int rowNum = 0;
                // The header box spans Yb to Yb + HeigthHeader + 10, and the first row's text
                // starts 5 pixels below that.
                int rowy = Yb + HeigthHeader + 15;
                foreach (DrawingDataGridRow row in dataGridView.Rows)
                {
                    // add a new bitmap if not enough space for rows
                    if (rowy + RowHeights[rowNum] >= PageSize.Height - 5)
                    {
                        // The header is not repeated on a new page, and its rows start at the top
                        // margin Yb.
                        graph.Dispose();
                        Bitmap newbitmap = new Bitmap(PageSize.Width, PageSize.Height);
                        graph = CreateGraphicsFromBitmap(newbitmap);
                        rowy = Yb;
                        Bitmaps.Add(newbitmap);
                    }

                    colx = Xb;
                    // Loops over columns rather than cells, so a row with fewer cells still gets
                    // bordered empty slots.
                    for (int rowc = 0; rowc < dataGridView.Columns.Count; rowc++)
                    {
                        Point cellpoint = new Point(colx + 2, rowy);
                        if (rowc < row.Cells.Count)
                        {
                            DrawingDataGridCell cell = row.Cells[rowc];
                            cell.Location = cellpoint;
                            graph.DrawString(cell.Text, fontData, Brushes.Black, cellpoint);
                        }
                        // primo bordo verticale
                        graph.DrawLine(Pens.Black, new Point(colx, rowy - 5), new Point(colx, rowy + RowHeights[rowNum] + 5));

                        colx += ColumnWidths[rowc] + 10;
                        // secondo bordo verticale
                        graph.DrawLine(Pens.Black, new Point(colx, rowy - 5), new Point(colx, rowy + RowHeights[rowNum] + 5));
                    }

                    // linea sopra la riga
                    graph.DrawLine(Pens.Black, new Point(Xb, rowy - 5), new Point(Xb + WidthAll, rowy - 5));
                    // The row's bottom line is drawn 5 pixels above the next row's text, which is
                    // also where the next row's top line goes.
                    rowy += RowHeights[rowNum] + 10;
                    // linea sotto la riga
                    graph.DrawLine(Pens.Black, new Point(Xb, rowy - 5), new Point(Xb + WidthAll, rowy - 5));

                    rowNum++;
                }

                // ===========
                // IVA + TOTAL
                // ===========

                    int ytotal = rowy + 10;

                    // has enough space?
                    if (ytotal + fontTotal.Height * 3 >= PageSize.Height - 5)
                    {
                        // The totals move to a new page when three lines of the totals font would
                        // reach the bottom margin; only the line heights are counted, not the
                        // 5-pixel gaps between them.
                        graph.Dispose();
                        Bitmap newbitmap = new Bitmap(PageSize.Width, PageSize.Height);
                        graph = CreateGraphicsFromBitmap(newbitmap);
                        ytotal = Yb + 5;
                        Bitmaps.Add(newbitmap);
                    }

                    String textperiva = "Totale senza IVA ";
                    // The width of this label is the X offset for all three values, so the amounts
                    // line up in one column.
                    Size textperivasize = MeasureString(textperiva, fontTotal);

                    // totale
                    graph.DrawString(textperiva, fontTotal, Brushes.Black, new PointF(Xb, ytotal));
                    graph.DrawString(Total.ToString() + " Euro", fontTotal, Brushes.Black, new PointF(Xb + textperivasize.Width, ytotal));

                    // aumenta y
                    ytotal += fontTotal.Height + 5;

                    // iva
                    graph.DrawString("IVA ", fontTotal, Brushes.Black, new PointF(Xb, ytotal));
                    graph.DrawString(Iva.ToString() + " %", fontTotal, Brushes.Black, new PointF(Xb + textperivasize.Width, ytotal));

                    // aumenta y
                    ytotal += fontTotal.Height + 5;

                    // totale
                    graph.DrawString("Totale con IVA ", fontTotal, Brushes.Black, new PointF(Xb, ytotal));
                    graph.DrawString(TotalIVA.ToString() + " Euro", fontTotal, Brushes.Black, new PointF(Xb + textperivasize.Width, ytotal));




                // Earlier Graphics objects were released when their pages were replaced; the
                // returned bitmaps belong to the caller.
                graph.Dispose();

                return Bitmaps;
            }
        }

        /// <summary>
        /// Inizializza il Graphics con l'impostazione giusta e pulisce lo sfondo di bianco.
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private Graphics CreateGraphicsFromBitmap(Bitmap bmp)
        {
            Graphics gr = Graphics.FromImage(bmp);
            // A new Bitmap starts transparent, so it is filled with white before any drawing.
            gr.Clear(Color.White);
            // Impostazioni di anti-aliasing

            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            return gr;
        }

        /// <summary>
        /// Uses the same Visible test as CreateGridView, so a zero here means the grid would get no
        /// columns.
        /// </summary>
        private int CountDisplayTypes(MaterialDisplayPropertyes materialDisplayPropertyes)
        {
            int count = 0;
            foreach (MaterialDisplayItem mdi in materialDisplayPropertyes.DisplayItems)
            {
                if (mdi.Visible == true)
                {
                    count++;
                }
            }
            return count;
        }

        private Size MeasureString(string text, Font font)
        {
            SizeF textsize = WorkingGraphics.MeasureString(text, font);
            // The float size is truncated toward zero, for example 47.8 by 21.3 becomes 47 by 21.
            return new Size((int)textsize.Width, (int)textsize.Height);
        }
    }
}
