// Stand-in for the commercial libxl library (not available here): a cell format and its font,
// handing the work to an NPOI ICellStyle and IFont.
using NPOI.SS.UserModel;

namespace libxl
{
	public enum AlignH
	{
		ALIGNH_LEFT,
		ALIGNH_CENTER
	}

	public enum BorderStyle
	{
		BORDERSTYLE_THIN
	}

	public enum Color
	{
		COLOR_BLACK
	}

	public class Format
	{
		internal readonly ICellStyle Style;

		internal Format(ICellStyle style)
		{
			Style = style;
		}

		public AlignH alignH
		{
			set
			{
				Style.Alignment = value == AlignH.ALIGNH_CENTER ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			}
		}

		public Font font
		{
			set
			{
				Style.SetFont(value.NpoiFont);
			}
		}

		/// <summary>
		/// Ignores its argument and always sets thin borders, unlike libxl, which uses the style
		/// passed.
		/// </summary>
		public void setBorder(BorderStyle style)
		{
			Style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
			Style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
			Style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
			Style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
		}

		/// <summary>
		/// Always black here, whatever colour is passed.
		/// </summary>
		public void setBorderColor(Color color)
		{
			short black = IndexedColors.Black.Index;
			Style.LeftBorderColor = black;
			Style.RightBorderColor = black;
			Style.TopBorderColor = black;
			Style.BottomBorderColor = black;
		}
	}

	public class Font
	{
		internal readonly IFont NpoiFont;

		internal Font(IFont font)
		{
			NpoiFont = font;
		}

		public string name
		{
			set { NpoiFont.FontName = value; }
		}

		public int size
		{
			set { NpoiFont.FontHeightInPoints = value; }
		}

		public bool bold
		{
			set { NpoiFont.IsBold = value; }
		}
	}
}
