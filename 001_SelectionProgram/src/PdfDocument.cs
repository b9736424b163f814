using System;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;

/// <summary>
/// The program's PDF writer, drawn on through PDFsharp. Pages are A4 portrait. Coordinates are in
/// points measured up from the bottom left corner of the page, and a text y is its baseline.
/// The document starts with page 1 open.
/// </summary>
public class PdfDocument
{
    /// <summary>
    /// Left2 starts the text at x. Centre ends the text at x: callers give the right edge of a
    /// column, for example 560 for the right margin or a price column.
    /// </summary>
    public enum TextAlignment
    {
        Left2,
        Centre
    }

    /// <summary>
    /// Every family maps onto DejaVu Sans in its bold and oblique faces where Debian's DejaVu
    /// folder is found; elsewhere PDFsharp's own platform resolver (Windows fonts under Windows)
    /// takes the family.
    /// </summary>
    class DejaVuFontResolver : IFontResolver
    {
        const string Folder = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (!Directory.Exists(Folder))
                return PlatformFontResolver.ResolveTypeface(familyName, bold, italic);
            string face = "DejaVuSans";
            if (bold && italic)
                face = "DejaVuSans-BoldOblique";
            else if (bold)
                face = "DejaVuSans-Bold";
            else if (italic)
                face = "DejaVuSans-Oblique";
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Folder + faceName + ".ttf");
        }
    }

    const string FamilyName = "Arial";

    PdfSharp.Pdf.PdfDocument document;
    PdfSharp.Pdf.PdfPage page;
    XGraphics graphics;
    XColor lineColor = XColors.Black;
    XColor fillColor = XColors.Black;

    /// <summary>
    /// Where text drawn without coordinates goes. Drawing text sets CurrentX to its x and
    /// CurrentY to the next line below it.
    /// </summary>
    public float CurrentX;
    public float CurrentY;

    /// <summary>
    /// The number of the page being drawn: 1 on a new document, one more at each new page.
    /// Callers may set it.
    /// </summary>
    public int si;

    /// <summary>
    /// The page count that callers set and read back for their "page of" texts.
    /// </summary>
    public int b;

    static PdfDocument()
    {
        if (GlobalFontSettings.FontResolver == null)
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            GlobalFontSettings.FontResolver = new DejaVuFontResolver();
        }
    }

    public PdfDocument()
    {
        this.document = new PdfSharp.Pdf.PdfDocument();
        this.AddPage();
        this.si = 1;
    }

    void AddPage()
    {
        if (this.graphics != null)
            this.graphics.Dispose();
        this.page = this.document.AddPage();
        this.page.Size = PdfSharp.PageSize.A4;
        this.graphics = XGraphics.FromPdfPage(this.page);
    }

    double Y(double y)
    {
        return this.page.Height.Point - y;
    }

    static XFont Font(float size, bool bold, bool italic)
    {
        XFontStyleEx style = XFontStyleEx.Regular;
        if (bold)
            style |= XFontStyleEx.Bold;
        if (italic)
            style |= XFontStyleEx.Italic;
        return new XFont(FamilyName, size, style);
    }

    public void NewPage()
    {
        this.AddPage();
        this.si = this.si + 1;
    }

    /// <summary>
    /// Turns the page being drawn to A4 landscape (842 by 595 points). What was drawn on it is
    /// dropped, so callers turn a page before drawing on it; NewPage goes back to portrait.
    /// </summary>
    public void SetLandscape()
    {
        this.graphics.Dispose();
        this.page.Orientation = PdfSharp.PageOrientation.Landscape;
        this.graphics = XGraphics.FromPdfPage(this.page, XGraphicsPdfPageOptions.Replace);
    }

    /// <summary>
    /// Goes on to a new page that is numbered 1 again.
    /// </summary>
    public void ReindexPages()
    {
        this.AddPage();
        this.si = 1;
    }

    /// <summary>
    /// Sets the colour of lines and text, each part from 0 to 1.
    /// </summary>
    public void SetColor(float red, float green, float blue)
    {
        this.lineColor = XColor.FromArgb((int)(red * 255), (int)(green * 255), (int)(blue * 255));
        this.fillColor = this.lineColor;
    }

    /// <summary>
    /// Sets the colour of text only, each part from 0 to 1; g fills its outlined letters with it.
    /// </summary>
    public void eval_a(float red, float green, float blue)
    {
        this.fillColor = XColor.FromArgb((int)(red * 255), (int)(green * 255), (int)(blue * 255));
    }

    public void DrawText(string text, float size, bool bold)
    {
        this.DrawText(text, this.CurrentX, this.CurrentY, size, bold);
    }

    public void DrawText(string text, float x, float y, float size, bool bold)
    {
        this.DrawAlternativeText(text, x, y, size, bold, false, TextAlignment.Left2);
    }

    public void DrawText(string text, float x, float y, float size, bool bold, TextAlignment alignment)
    {
        this.DrawAlternativeText(text, x, y, size, bold, false, alignment);
    }

    /// <summary>
    /// Wraps the text at spaces into lines no wider than width, from x (Left2) or ending at x
    /// (Centre). Lines go on below y while a whole line still fits above height below y; the
    /// first line is always drawn.
    /// </summary>
    public void DrawText(string text, float x, float y, float width, float height, float size, bool bold, TextAlignment alignment)
    {
        this.DrawAlternativeText(text, x, y, width, height, size, bold, false, alignment);
    }

    /// <summary>
    /// Text drawn in the oblique face when italic is set, as alternative items are.
    /// </summary>
    public void DrawAlternativeText(string text, float x, float y, float size, bool bold, bool italic, TextAlignment alignment)
    {
        XFont font = Font(size, bold, italic);
        XStringFormat format = alignment == TextAlignment.Centre ? XStringFormats.BaseLineRight : XStringFormats.BaseLineLeft;
        this.graphics.DrawString(text ?? string.Empty, font, new XSolidBrush(this.fillColor), x, this.Y(y), format);
        this.CurrentX = x;
        this.CurrentY = (float)(y - font.GetHeight());
    }

    public void DrawAlternativeText(string text, float x, float y, float width, float height, float size, bool bold, bool italic, TextAlignment alignment)
    {
        XFont font = Font(size, bold, italic);
        double lineHeight = font.GetHeight();
        double ascent = lineHeight * font.CellAscent / font.CellSpace;
        XTextFormatter formatter = new XTextFormatter(this.graphics);
        formatter.Alignment = alignment == TextAlignment.Centre ? XParagraphAlignment.Right : XParagraphAlignment.Left;
        float left = alignment == TextAlignment.Centre ? x - width : x;
        // The formatter draws the lines that fit whole in the rectangle, which reaches from the top
        // of the first line down to height below its baseline.
        formatter.DrawString(text ?? string.Empty, font, new XSolidBrush(this.fillColor), new XRect(left, this.Y(y) - ascent, width, ascent + height));
        this.CurrentX = x;
        this.CurrentY = (float)(y - lineHeight);
    }

    /// <summary>
    /// Draws the text in a box from (x1, y1) to (x2, y2), 5 points in from the left and centred
    /// up and down on its capital letters.
    /// </summary>
    public void c(float x1, float y1, float x2, float y2, float lineWidth, string text, float size, bool bold)
    {
        this.d(x1, y1, x2, y2, lineWidth);
        XFontMetrics metrics = Font(size, bold, false).Metrics;
        float capHeight = size * metrics.CapHeight / metrics.UnitsPerEm;
        this.DrawText(text, Math.Min(x1, x2) + 5, Math.Min(y1, y2) + (Math.Abs(y2 - y1) - capHeight) / 2, size, bold);
    }

    /// <summary>
    /// A rectangle with corners (x1, y1) and (x2, y2).
    /// </summary>
    public void d(float x1, float y1, float x2, float y2, float lineWidth)
    {
        this.graphics.DrawRectangle(new XPen(this.lineColor, lineWidth), Math.Min(x1, x2), this.Y(Math.Max(y1, y2)), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
    }

    public void DrawLine(float x1, float y1, float x2, float y2, float lineWidth)
    {
        this.graphics.DrawLine(new XPen(this.lineColor, lineWidth), x1, this.Y(y1), x2, this.Y(y2));
    }

    /// <summary>
    /// Draws the text as a watermark from (x, y): bold letters outlined in the line colour and
    /// filled with the text colour (PDF text render mode 2), sized to end as far from the right
    /// edge as x is from the left.
    /// </summary>
    public void g(string text, float x, float y)
    {
        XFont font = Font(20, true, false);
        font = Font((float)(20 * (this.page.Width.Point - 2 * x) / this.graphics.MeasureString(text, font).Width), true, false);
        this.graphics.Internals.ContentStringBuilder.Append("2 Tr\n");
        this.graphics.DrawString(text, font, new XSolidBrush(this.fillColor), x, this.Y(y), XStringFormats.BaseLineLeft);
        this.graphics.Internals.ContentStringBuilder.Append("0 Tr\n");
    }

    /// <summary>
    /// The image at its own size: pixels times 72 over its resolution.
    /// </summary>
    public void DrawImage(Bitmap image, float x, float y)
    {
        this.DrawImage(image, x, y, (float)(image.Width * 72.0 / image.HorizontalResolution), (float)(image.Height * 72.0 / image.VerticalResolution), true);
    }

    /// <summary>
    /// The image with its bottom left corner at (x, y), stretched to width by height. Every caller
    /// passes true for stretch.
    /// </summary>
    public void DrawImage(Bitmap image, float x, float y, float width, float height, bool stretch)
    {
        MemoryStream stream = new MemoryStream();
        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        stream.Position = 0;
        this.graphics.DrawImage(XImage.FromStream(stream), x, this.Y(y + height), width, height);
    }

    /// <summary>
    /// Writes the document. False when the file cannot be written, for example when it is open
    /// elsewhere. The document is finished after this.
    /// </summary>
    public bool SaveToFile(string fileName)
    {
        this.graphics.Dispose();
        try
        {
            this.document.Save(fileName);
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
        return true;
    }
}
