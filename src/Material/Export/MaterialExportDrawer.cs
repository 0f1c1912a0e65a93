using System;
using System.Collections.Generic;
using Norrarel.Material.MaterialItemTypes;
using Norrarel.Tools.DrawingDataGrid;
using System.Drawing;
using Norrarel.Material;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Norrarel.Material.Export
{
    /// <summary>
    /// Esporta una lista di dati di tipo ICommonMaterialItem in una immagine 
    /// stato di preview, riprende anche il mondo in cui sono stati organizzati nel materialpreview
    /// </summary>
    public class MaterialExportDrawer
    {
        #region Variables

        /// <summary>
        /// The 2x2 bitmap is only a surface for WorkingGraphics, which measures text before the
        /// real image size is known.
        /// </summary>
        private Bitmap WorkingBmp;
        private Graphics WorkingGraphics;
        private Font HeaderFont = new Font("Arial", 10, FontStyle.Bold);
        private Font CellFont = new Font("Arial", 8);
        private Font TotalFont = new Font("Arial", 12);

        #endregion

        public MaterialExportDrawer()
        {
            WorkingBmp = new Bitmap(2, 2);
            // create a graphcis from the existing bitmap as for some 
            // reason Graphics.FromImage doesn't want o work otherwise
            WorkingGraphics = Graphics.FromImage(WorkingBmp);
        }

        /// <summary>
        /// The finalizer is the only place these GDI objects are released; the class does not
        /// implement IDisposable, so they live until collection.
        /// </summary>
        ~MaterialExportDrawer()
        {
            if (WorkingGraphics != null) { WorkingGraphics.Dispose(); }
            if (WorkingBmp != null) { WorkingBmp.Dispose(); }
        }

        /// <summary>
        /// Returned whenever there is nothing to draw, so callers always get a bitmap and never
        /// null. The caller owns and must dispose it.
        /// </summary>
        public Bitmap CreateDummyImage()
        {
            Bitmap bmp = new Bitmap(10, 10);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Total, iva and TotalIVA are printed as given; nothing here recomputes them from the
        /// items. iva is shown as a whole percentage.
        /// </summary>
        public Bitmap Generate(List<ICommonMaterialItem> Items,
            MaterialExportImageSettings imgset,
            MaterialDisplayPropertyes materialDisplayPropertyes,
            float Total, int iva, float TotalIVA)
        {
            DrawingDataGrid dgv = CreateGridView(Items, imgset, materialDisplayPropertyes);
            return DrawToBitmap(dgv, imgset, Total, iva, TotalIVA);
        }

        #region Take columns and Rows From Material DataGridView

        /// <summary>
        /// Builds an in-memory table with one column per visible display item and one row per
        /// enabled item, with cells in the same order as the columns.
        /// </summary>
        private DrawingDataGrid CreateGridView(List<ICommonMaterialItem> MaterialItems,
            MaterialExportImageSettings imgset,
            MaterialDisplayPropertyes materialDisplayPropertyes)
        {
            // out return table
            DrawingDataGrid ParsedDataGridView = new DrawingDataGrid();
            // Columnn counter
            int ColumnCount = 0;
            // controllo che colononme bisogna usare
            if (CountDisplayTypes(materialDisplayPropertyes) == 0)
            {
                // With no visible columns an empty grid is returned, and DrawToBitmap then falls
                // back to the dummy image.
                return ParsedDataGridView;
            }
            // colonne
            foreach (MaterialDisplayItem MDI in materialDisplayPropertyes.DisplayItems)
            {
                // se la colonna non va utillizzata, passo alla prossima
                if (MDI.Visible == false)
                {
                    continue;
                }
                // Column names are numbered from 1 over visible columns only, so hidden items
                // leave no gaps.
                ColumnCount++;
                DrawingDataGridColumn Column = new DrawingDataGridColumn();
                Column.Text = (MDI.DisplayText.Clone() as String);
                Column.Name = "Column " + ColumnCount.ToString();
                // The Tag keeps the display type so a column can be mapped back to the field it
                // shows.
                Column.Tag = MDI.DisplayElement; // assegno il tag dell' elemento visualizzato
                ParsedDataGridView.Columns.Add(Column);
            }
            // step 3: righe
            foreach (ICommonMaterialItem MaterialItem in MaterialItems)
            {
                // se è disattivato non la considero
                if (!MaterialItem.Enabled)
                {
                    // Disabled items produce no row at all rather than a blank one.
                    continue;
                }
                // creo la linea
                DrawingDataGridRow Line = new DrawingDataGridRow();
                // ri-scorro le colone nello stesso ordine
                int curColumn = 0;
                // This walk must skip exactly the same items as the column loop, or cells would
                // shift under the wrong headers.
                foreach (MaterialDisplayItem MDI in materialDisplayPropertyes.DisplayItems)
                {
                    // se la colonna non va visualizzata, mi segno cio ed esco
                    if (MDI.Visible == false)
                    {
                        continue;
                    }
                    // A display type not handled by the switch leaves an empty cell, which keeps
                    // the row aligned with the columns.
                    string itemvalue = String.Empty;
                    // controllo elemento
                    switch (MDI.DisplayElement)
                    {
                        case MaterialDisplayTypes.CodiceArticolo:
                            itemvalue = (MaterialItem.CodiceArticolo.Clone() as string); break;
                        case MaterialDisplayTypes.Descrizione:
                            itemvalue = (MaterialItem.DescrizioneArticolo.Clone() as string); break;
                        case MaterialDisplayTypes.MarcaModello:
                            itemvalue = (MaterialItem.MarcaModello.Clone() as string); break;
                        case MaterialDisplayTypes.NomeArticolo:
                            itemvalue = (MaterialItem.NomeArticolo.Clone() as string); break;
                        case MaterialDisplayTypes.Note:
                            itemvalue = (MaterialItem.Note.Clone() as string); break;
                        case MaterialDisplayTypes.PrezzoTotale:
                            // Prices and quantities use the current culture's default formatting,
                            // so the decimal separator follows the machine settings.
                            itemvalue = MaterialItem.PriceTotal.ToString();
                            break;
                        case MaterialDisplayTypes.PrezzoUnitario:
                            itemvalue = MaterialItem.PriceUnitary.ToString();
                            break;
                        case MaterialDisplayTypes.Provenienza:
                            {
                                // The checks are not exclusive; if an item matched more than one
                                // type, the last match would win.
                                if (MaterialItem is MaterialManual)
                                    itemvalue = "Manuale";
                                if (MaterialItem is MaterialSchema)
                                    itemvalue = "Da schema";
                                if (MaterialItem is MaterialUserList)
                                    itemvalue = "Libreria";
                            }
                            break;
                        case MaterialDisplayTypes.Quantita:
                            itemvalue = MaterialItem.Quantita.ToString();
                            break;
                    }
                    // creo la cella
                    DrawingDataGridCell cdg = new DrawingDataGridCell();
                    cdg.Text = itemvalue;
                    // Each cell keeps a reference to its source item.
                    cdg.Tag = MaterialItem;
                    Line.Cells.Add(cdg);
                    // vado alla prossima cella
                    curColumn++;
                }
                // aggiungo la linea nella lista
                ParsedDataGridView.Rows.Add(Line);
            }
            // ritorno il gridview creato
            return ParsedDataGridView;
        }

        #endregion

        #region Draw matrix to bitmap

        /// <summary>
        /// Layout is done in unzoomed units: sizes are measured first, widths and heights summed
        /// with fixed padding, and only the final bitmap and transform are scaled by Zoom.
        /// </summary>
        private Bitmap DrawToBitmap(DrawingDataGrid dataGridView,
            MaterialExportImageSettings imgset,
            float Total, int Iva, float TotalIVA)
        {
            // A null or empty grid yields the 10x10 white image instead of a zero-sized bitmap.
            if (dataGridView == null) { return CreateDummyImage(); }
            if (dataGridView.Columns.Count == 0 || dataGridView.Rows.Count == 0)
            { return CreateDummyImage(); }
            // calcolo la dimensione della stringa in pixel  
            // per ogni colonna nell' header
            foreach (DrawingDataGridColumn ddgColumn in dataGridView.Columns)
            {
                // Empty or null text gets Size.Empty, so it adds no width or height to its column
                // or row.
                ddgColumn.HeaderSize = ddgColumn.Text == null || ddgColumn.Text == string.Empty ? Size.Empty : MeasureString(ddgColumn.Text, HeaderFont);
            }
            // per ogni cella in ogni riga
            foreach (DrawingDataGridRow ddgRow in dataGridView.Rows)
            {
                foreach (DrawingDataGridCell ddgCell in ddgRow.Cells)
                {
                    ddgCell.Size = ddgCell.Text == null || ddgCell.Text == string.Empty ? Size.Empty : MeasureString(ddgCell.Text, CellFont);
                }
            }
            #region calcolo width e height totali e parziali
            // idea: bisogna prendere per ogni colonna la cella con il massimo size
            int[] ColumnsWidth = new int[dataGridView.Columns.Count];
            for (int idxColumn = 0; idxColumn < dataGridView.Columns.Count; idxColumn++)
            {
                // Each column starts at the width of its header, then widens to its widest cell.
                ColumnsWidth[idxColumn] = dataGridView.Columns[idxColumn].HeaderSize.Width;
                // se il valore di questa colonna non è il più grande fin ora, segno quello attuale
                foreach (DrawingDataGridRow item in dataGridView.Rows)
                {
                    // se la cella esiste, la considero
                    if (item.Cells.Count > idxColumn)
                    {
                        Size cellsize = item.Cells[idxColumn].Size;
                        if (cellsize.Width > ColumnsWidth[idxColumn])
                        {
                            ColumnsWidth[idxColumn] = cellsize.Width;
                        }
                    }
                }
            }
            // ora calcolo tutta la larghezza ne faccio la somma ^^
            int FinalTableWidth = 0;
            foreach (int ColumnValue in ColumnsWidth)
            {
                // Example: widths 40 and 60 give a table width of 40+10 + 60+10 = 120.
                FinalTableWidth += ColumnValue + 10; // +10 sono 5px a dx e 5 a sx
            }
            #endregion
            #region Calcolo Height
            // ora faccio le stesse cose ma per righe, trancne che non devo "ciclare" ogni volta
            // le colonne a partire dalle colonne, ma questa volta ogni colonna le ho gia ^^
            int[] RowsHeight = new int[dataGridView.Rows.Count];
            for (int idxRow = 0; idxRow < dataGridView.Rows.Count; idxRow++)
            {
                RowsHeight[idxRow] = 0;
                foreach (DrawingDataGridCell cell in dataGridView.Rows[idxRow].Cells)
                {
                    Size cellsize = cell.Size;
                    if (cellsize.Height > RowsHeight[idxRow])
                    {
                        // A row that is all empty cells gets height 0, but it still takes the 10
                        // px padding.
                        RowsHeight[idxRow] = cell.Size.Height;
                    }
                }
            }
            // ora calcolo solo l' altezza dell' header ^^ tanto lo riscorro di nuovo dopo
            int HeaderHeight = 0;
            foreach (DrawingDataGridColumn column in dataGridView.Columns)
            {
                Size cellsize = column.HeaderSize;
                if (cellsize.Height > HeaderHeight)
                {
                    HeaderHeight = column.HeaderSize.Height;
                }
            }
            // ora table height = HeaderHeight+15; (5 di su 10 di mezzo tra header e body)
            int FinalTableHeight = HeaderHeight + 15;
            // ora with all rok height
            foreach (int RowValue in RowsHeight)
            {
                // Example: header 16 and two rows of 13 give 16+15 + 23 + 23 = 77.
                FinalTableHeight += RowValue + 10; //rowvalue + 5 sopra e 5 sotto ogni linea
            }
            // ora calcolo anche la dimensione per stampare il totale
            int TotalHeight = (TotalFont.Height * 3) + 20 + 10; // stampo 3 righe, con 20 di distanza da tabella e 10 di distanza dal bordo basso
            #endregion
            #region Draw String and glines Into final bitmap
            // ottengo la dimensione massima
            Size MaxImageSize = new Size(FinalTableWidth, FinalTableHeight + TotalHeight);
            // evito le immagini nulle
            if (MaxImageSize.Width < 5 || MaxImageSize.Height < 5)
            { return CreateDummyImage(); }
            // calcolo offset per spazio in alto e laterale da usare eventualmente
            int XOffset = 5;
            // These margins, plus the extra 5 on each axis, surround the table inside the image.
            int YOffset = 5;
            // creo l' immagine standardizzando per lo zoom (senza ilo quale il testo non verrebbe ben collocato)
            Bitmap image = new Bitmap((int)((MaxImageSize.Width + XOffset + 5) * imgset.Zoom), (int)((MaxImageSize.Height + YOffset + 5) * imgset.Zoom));
            // creo il graphics
            Graphics g = Graphics.FromImage(image);
            // pulisco
            g.Clear(Color.White);
            // setto lo zoom
            Matrix zoommatrix = new Matrix();
            // Scaling through the transform keeps every coordinate below in unzoomed units,
            // matching the earlier measurements. Example: at Zoom 2, a 130x200 layout becomes a
            // 260x400 bitmap.
            zoommatrix.Scale(imgset.Zoom, imgset.Zoom);
            g.Transform = zoommatrix;
            // disegno
            int dxX = XOffset;
            // header
            int counter = 0;
            foreach (DrawingDataGridColumn dgColumn in dataGridView.Columns)
            {
                // creo e setto il punto di stampa
                Point PrintPoint = new Point(dxX + 2, YOffset + 5);
                // The print point is stored back on the column, so the grid keeps where each
                // header was drawn.
                dgColumn.Location = PrintPoint;
                // header con un po' di offset in alto e a sinistra
                g.DrawString(dgColumn.Text, HeaderFont, Brushes.Black, PrintPoint);
                // Each vertical separator runs from the top of the header to the bottom of the
                // last row.
                g.DrawLine(Pens.Black,
                    new Point(dxX, YOffset), new Point(dxX, YOffset + FinalTableHeight - 5));
                // vado alla prossima posizione sulla stringa
                dxX += ColumnsWidth[counter] + 10; // 5px ogni lato
                // incremento counter
                counter++;
            }
            // ultima linea 
            g.DrawLine(Pens.Black, new Point(dxX, YOffset), new Point(dxX, YOffset + FinalTableHeight - 5));
            // 3 linee orizzontali
            g.DrawRectangle(Pens.Black, new Rectangle(XOffset, YOffset, FinalTableWidth, HeaderHeight + 10));
            // body
            int dxY = 0;
            // partenza
            int yCurrent = YOffset + HeaderHeight + 15; // dimensione header + 5 bianchi sopra e 10 sotto
            foreach (DrawingDataGridRow ddRow in dataGridView.Rows)
            {
                dxX = XOffset;
                // scrivo le stringhe della riga
                for (int idxColumn = 0; idxColumn < Math.Min(dataGridView.Columns.Count, ddRow.Cells.Count); idxColumn++)
                {
                    DrawingDataGridCell cell = ddRow.Cells[idxColumn];
                    // creo e setto il punto di stampa
                    Point PrintPoint = new Point(dxX + 2, yCurrent);
                    cell.Location = PrintPoint;
                    g.DrawString(cell.Text, CellFont, Brushes.Black, PrintPoint);
                    // vado alla prossima posizione sulla stringa
                    dxX += ColumnsWidth[idxColumn] + 10; // 5px ogni lato
                }
                // ogni spazio di una linea, cioè ogni row.height+10(ogni linea è a significativa distanza dalla precedente dalla seguente)
                yCurrent += RowsHeight[dxY] + 10; // row.heigth+5 sopra e 5 sotto
                // faccio la riga orizzontale alla kibellino
                g.DrawLine(Pens.Black, new Point(XOffset, yCurrent - 5), new Point(XOffset + FinalTableWidth, yCurrent - 5));
                // incremento i pixel verticali e la row counter
                dxY++;
            }
            // scrivo il totale (totale,iva bianchi,totale con iva)
            int IvaPlus = YOffset + FinalTableHeight + 20;
            // The width of this first label also sets the x position of all three values. It is
            // the widest label in the 12 pt font, so the values line up in one column.
            string InitialString = "Totale senza IVA ";
            Size TotalMeasure = MeasureString(InitialString, TotalFont);
            g.DrawString("Totale senza IVA ", TotalFont, Brushes.Black, new PointF(XOffset, IvaPlus));
            g.DrawString(Total.ToString() + " Euro", TotalFont, Brushes.Black, new PointF(XOffset + TotalMeasure.Width, IvaPlus));
            IvaPlus += TotalFont.Height + 5; // recopero altezza in + size in + 5;
            g.DrawString("IVA ", TotalFont, Brushes.Black, new PointF(XOffset, IvaPlus));
            g.DrawString(Iva.ToString() + " %", TotalFont, Brushes.Black, new PointF(XOffset + TotalMeasure.Width, IvaPlus));
            IvaPlus += TotalFont.Height + 5;
            g.DrawString("Totale con IVA ", TotalFont, Brushes.Black, new PointF(XOffset, IvaPlus));
            g.DrawString(TotalIVA.ToString() + " Euro", TotalFont, Brushes.Black, new PointF(XOffset + TotalMeasure.Width, IvaPlus));
            // The Graphics and Matrix are released here; the returned image belongs to the caller.
            g.Dispose();
            zoommatrix.Dispose();
            return image;
            #endregion
        }

        #endregion

        #region private goodies

        private int CountDisplayTypes(MaterialDisplayPropertyes materialDisplayPropertyes)
        {
            int count = 0;
            foreach (MaterialDisplayItem materialDisplayItem in materialDisplayPropertyes.DisplayItems)
            {
                if (materialDisplayItem.Visible == true)
                {
                    count++;
                }
            }
            return count;
        }

        // misura la stringa usando graphics and font
        private Size MeasureString(string text, Font font)
        {
            // The size is truncated to whole pixels, so each measure can be up to 1 px smaller.
            // The +2 print offsets and padding absorb this.
            SizeF tmpSize = WorkingGraphics.MeasureString(text, font);
            return new Size((int)tmpSize.Width, (int)tmpSize.Height);
        }

        #endregion

    }
}
