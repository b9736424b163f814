// Stand-in for the commercial libxl library (not available here): one worksheet, handing the
// work to an NPOI ISheet. Rows and columns count from 0; widths are in characters.
using NPOI.SS.UserModel;

namespace libxl
{
	public class Sheet
	{
		private readonly ISheet sheet;

		internal Sheet(ISheet sheet)
		{
			this.sheet = sheet;
		}

		public void writeStr(int row, int col, string value, Format format)
		{
			ICell cell = GetCell(row, col, format);
			cell.SetCellValue(value);
		}

		public void writeNum(int row, int col, double value, Format format)
		{
			ICell cell = GetCell(row, col, format);
			cell.SetCellValue(value);
		}

		public void setCol(int col, double width)
		{
			setCol(col, col, width);
		}

		public void setCol(int colFirst, int colLast, double width)
		{
			for (int col = colFirst; col <= colLast; col++)
			{
				sheet.SetColumnWidth(col, (int)(width * 256));
			}
		}

		private ICell GetCell(int row, int col, Format format)
		{
			IRow sheetRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
			ICell cell = sheetRow.GetCell(col) ?? sheetRow.CreateCell(col);
			if (format != null)
			{
				cell.CellStyle = format.Style;
			}
			return cell;
		}
	}
}
