/*
 * Turns a list of material items into delimited text. CreateGridView builds an in-memory grid
 * whose columns are the visible display items in their listed order and whose rows are the enabled
 * items. ExportToString then writes a header line, one line per row joined by the settings'
 * separator, and three total lines. Generate chains the two calls. When there are no visible
 * columns or no enabled rows, the result is an empty string with no totals.
 */
using System.Text;
using Norrarel.Tools.DrawingDataGrid;

namespace Norrarel.Material.ExportText
{
	public class MaterialExportTextDrawer
	{
		public MaterialExportTextDrawer()
		{
		}
		~MaterialExportTextDrawer()
		{
		}
		public string Generate(System.Collections.Generic.List<Norrarel.Material.MaterialItemTypes.ICommonMaterialItem> Items, MaterialExportTextSettings imgset, MaterialDisplayPropertyes materialDisplayPropertyes, float Total, int iva, float TotalIVA)
		{
			DrawingDataGrid dataGridView = CreateGridView(Items, imgset, materialDisplayPropertyes);
			return ExportToString(dataGridView, imgset, Total, iva, TotalIVA);
		}
		private DrawingDataGrid CreateGridView(System.Collections.Generic.List<Norrarel.Material.MaterialItemTypes.ICommonMaterialItem> MaterialItems, MaterialExportTextSettings imgset, MaterialDisplayPropertyes materialDisplayPropertyes)
		{
			var ret = new DrawingDataGrid();

			int z;
			z = 0;
			// With no visible display items the grid is returned without columns or rows, so
			// ExportToString turns it into an empty string.
			if (CountDisplayTypes(materialDisplayPropertyes) == 0)
			{
				return ret;
			}
			foreach (MaterialDisplayItem item in materialDisplayPropertyes.DisplayItems)
			{
				if (item.Visible)
				{
					z++;
					var c = new DrawingDataGridColumn();
					c.Text = item.DisplayText.Clone() as string;
					// Names are numbered from 1 in visible order; for example, the third visible
					// item becomes "Column 3".
					c.Name = "Column " + z.ToString();
					// The tag keeps the display element each column was built from.
					c.Tag = item.DisplayElement;
					ret.Columns.Add(c);
				}
			}

			foreach (var item in MaterialItems)
			{
				// Disabled items produce no row at all.
				if (item.Enabled)
				{
					var r = new DrawingDataGridRow();
					int z2 = 0;
					// Cells are created with the same order and visibility test as the columns, so
					// cell index z matches column index.
					foreach (MaterialDisplayItem displayItem in materialDisplayPropertyes.DisplayItems)
					{
						if (displayItem.Visible)
						{
							// A display element that no case handles leaves its cell empty.
							string s = string.Empty;
							switch (displayItem.DisplayElement)
							{
								case MaterialDisplayTypes.CodiceArticolo:
									s = item.CodiceArticolo.Clone() as string;
									break;
								case MaterialDisplayTypes.Descrizione:
									s = item.DescrizioneArticolo.Clone() as string;
									break;
								case MaterialDisplayTypes.MarcaModello:
									s = item.MarcaModello.Clone() as string;
									break;
								case MaterialDisplayTypes.NomeArticolo:
									s = item.NomeArticolo.Clone() as string;
									break;
								case MaterialDisplayTypes.Note:
									s = item.Note.Clone() as string;
									break;
								case MaterialDisplayTypes.PrezzoTotale:
									float qt = item.PriceTotal;
									// Numbers are formatted with the current culture, so the
									// decimal mark can differ between machines.
									s = qt.ToString();
									break;
								case MaterialDisplayTypes.PrezzoUnitario:
									s = item.PriceUnitary.ToString();
									break;
								case MaterialDisplayTypes.Provenienza:
									// The three type checks are independent; an item that matches
									// none of them gets an empty source cell.
									if (item is Norrarel.Material.MaterialItemTypes.MaterialManual)
										s = "Manuale";
									if (item is Norrarel.Material.MaterialItemTypes.MaterialSchema)
										s = "Da schema";
									if (item is Norrarel.Material.MaterialItemTypes.MaterialUserList)
										s = "Libreria";
									break;
								case MaterialDisplayTypes.Quantita:
									s = item.Quantita.ToString();
									break;
							}
							var c = new DrawingDataGridCell();
							c.Text = s;
							// Each cell's tag points back to the material item of its row.
							c.Tag = item;
							r.Cells.Add(c);
							z2++;
						}
					}
					ret.Rows.Add(r);
				}
			}

			return ret;
		}

		private string ExportToString(DrawingDataGrid dataGridView, MaterialExportTextSettings imgset, float Total, int Iva, float TotalIVA)
		{
			if (dataGridView == null) return string.Empty;
			// A grid with columns but no rows also yields an empty string, so the totals are not
			// written.
			if (dataGridView.Columns.Count == 0 || dataGridView.Rows.Count == 0) return string.Empty;
			var b = new StringBuilder(string.Empty);
			int z = 0;
			string t = string.Empty;
			foreach (DrawingDataGridColumn c in dataGridView.Columns)
			{
				// The separator follows every header except the last, giving "A;B;C" for separator
				// ";".
				if (z < dataGridView.Columns.Count - 1)
				{
					t += c.Text + imgset.Separator;
				}
				else
				{
					t += c.Text;
				}
				z++;
			}
			b.AppendLine(t);
			int z2 = 0;
			foreach (DrawingDataGridRow row in dataGridView.Rows)
			{
				string s = string.Empty;
				// Bounded by the smaller of the column and cell counts, so a short row gives a
				// shorter line and extra cells are dropped.
				for (int z3 = 0; z3 < System.Math.Min(dataGridView.Columns.Count, row.Cells.Count); z3++)
				{
					DrawingDataGridCell c = row.Cells[z3];
					if (z3 < System.Math.Min(dataGridView.Columns.Count, row.Cells.Count) - 1)
					{
						s += c.Text + imgset.Separator;
					}
					else
					{
						s += c.Text;
					}
				}
				b.AppendLine(s);
				z2++;
			}
			// The totals are written as they are passed in; nothing here computes them. The VAT
			// rate is printed as a whole percent.
			b.AppendLine("Totale senza IVA: " + Total.ToString() + " Euro");
			b.AppendLine("             IVA: " + Iva.ToString() + " %");
			b.AppendLine("Totale con   IVA: " + TotalIVA.ToString() + " Euro");
			return b.ToString();
		}

		/// <summary>
		/// Counts the visible display items; the count is only used to decide the early return.
		/// </summary>
		int CountDisplayTypes(MaterialDisplayPropertyes materialDisplayPropertyes)
		{
			int ret = 0;
			foreach (MaterialDisplayItem item in materialDisplayPropertyes.DisplayItems)
			{
				if (item.Visible)
				{
					ret++;
				}
			}
			return ret;
		}
	}
}
