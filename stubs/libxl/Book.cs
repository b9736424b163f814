// Stand-in for the commercial libxl library (not available here): only the members the program
// calls, written from its callers. The work is handed to NPOI: BinBook writes .xls (HSSF),
// XmlBook writes .xlsx (XSSF).
using System.IO;
using NPOI.SS.UserModel;

namespace libxl
{
	public abstract class Book
	{
		private readonly IWorkbook workbook;

		protected Book(IWorkbook workbook)
		{
			this.workbook = workbook;
		}

		// The callers pass their licence name and key; there is no licence check.
		public void setKey(string name, string key)
		{
		}

		public Font addFont()
		{
			return new Font(workbook.CreateFont());
		}

		public Format addFormat()
		{
			return new Format(workbook.CreateCellStyle());
		}

		public Sheet addSheet(string name)
		{
			return new Sheet(workbook.CreateSheet(name));
		}

		public void save(string filename)
		{
			using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
			{
				workbook.Write(stream);
			}
		}
	}

	public class BinBook : Book
	{
		public BinBook() : base(new NPOI.HSSF.UserModel.HSSFWorkbook())
		{
		}
	}

	public class XmlBook : Book
	{
		public XmlBook() : base(new NPOI.XSSF.UserModel.XSSFWorkbook())
		{
		}
	}
}
