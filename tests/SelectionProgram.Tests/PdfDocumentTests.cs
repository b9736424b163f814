/*
 * Builds a Product from nested Hashtables, with the category inside the range and the range inside
 * the product data. It draws the product's data sheet into a PdfDocument, saves it to a temporary
 * file, and checks the file's header and the first page's text.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using PdfSharp.Pdf.IO;
using Xunit;

public class PdfDocumentTests
{
	[Fact]
	public void ProductDataSheetIsAPdfHoldingTheProductText()
	{
		Hashtable category = new Hashtable();
		category["CategoryID"] = Guid.NewGuid();
		category["Description"] = "Grilles";
		Hashtable range = new Hashtable();
		range["RangeID"] = Guid.NewGuid();
		range["OtherCategoryID"] = Guid.NewGuid();
		range["OtherParentRangeID"] = Guid.NewGuid();
		range["Description"] = "Louvres";
		range["Category"] = category;
		range["ParentRange"] = "Air Terminals";
		Hashtable data = new Hashtable();
		data["ProductCode"] = "LBG-600";
		data["Description"] = "Weatherlouvre";
		data["ParentGroup"] = range;
		Product product = new Product(data);
		product.Location = "Level 2";

		PdfDocument pdf = new PdfDocument();
		product.DrawDataSheet(pdf, Path.GetTempPath(), false, false);
		string file = Path.GetTempFileName();
		Assert.True(pdf.SaveToFile(file));

		Assert.StartsWith("%PDF-", File.ReadAllText(file));
		byte[] content = PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages[0].Contents.CreateSingleContent().Stream.UnfilteredValue;
		string text = Encoding.GetEncoding(1252).GetString(content);
		File.Delete(file);
		// Each value must appear as a string literal followed by the Tj operator in the first
		// page's content stream, read unfiltered as code page 1252.
		foreach (string shown in new string[] { "Technical Data for LBG-600", "Level 2", "Grilles", "Air Terminals", "Louvres", "Weatherlouvre" })
			Assert.Contains("(" + shown + ") Tj", text);
	}
}
