using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

public class DxfReaderTests
{
	// FR-AX1.fdx is framed by a border from (-500,-520) to (1500,520); with the 2% margin the
	// extents are 2080 x 1120 drawing units, so a 1040 x 560 bitmap draws 2 units per pixel and
	// the point (x, y) lands on pixel (270 + x/2, 280 - y/2).
	private static bool Lit(Bitmap bm, double x, double y)
	{
		int px = (int)(270 + x / 2);
		int py = (int)(280 - y / 2);
		for (int i = px - 1; i <= px + 1; i++)
			for (int j = py - 1; j <= py + 1; j++)
				if (bm.GetPixel(i, j).R > 128) return true;
		return false;
	}

	[Fact]
	public void ShippedFanDrawingIsReadAndDrawn()
	{
		DxfReader reader = new DxfReader("FR-AX1", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Drawings", "FR-AX1.fdx"));
		Assert.True(reader.ReadFile());
		// As the fan's data sheet draws its preview: white on black, no colours.
		Bitmap bm = (Bitmap)reader.RenderImage(1040, 560, 96, true, false);

		Dictionary<string, int> kinds = new Dictionary<string, int>();
		foreach (object entity in Ui.Get<ArrayList>(reader, "m_aryEntities"))
		{
			string kind = entity.GetType().Name;
			kinds[kind] = kinds.ContainsKey(kind) ? kinds[kind] + 1 : 1;
		}
		Assert.Equal(new Dictionary<string, int> { { "PolylineEntity", 5 }, { "LineEntity", 16 }, { "TextEntity", 3 },
			{ "CircleEntity", 4 }, { "InsertEntity", 9 }, { "ArcEntity", 12 }, { "DimensionEntity", 1 } }, kinds);

		Assert.True(Lit(bm, 775, 320), "casing line");
		Assert.True(Lit(bm, 268.7, 268.7), "flange circle");
		Assert.True(Lit(bm, 700, 450), "dimension line, drawn from the dimension's block");
		Assert.True(Lit(bm, 1500, 0), "border on the drawing's right extent");
		// The foot under the front view is a closed POLYLINE in block FOOT, its bottom edge at y = -440.
		Assert.True(Lit(bm, -200, -440), "polyline inside a block");
		Assert.False(Lit(bm, 500, 200), "empty paper");
		int title = 0;
		for (int x = 1080; x < 1300; x += 2)
			for (int y = -330; y < -280; y += 2)
				if (Lit(bm, x, y)) title++;
		Assert.True(title > 50, "title text");
	}
}
