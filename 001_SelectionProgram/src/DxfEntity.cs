using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;

/// <summary>
/// One entity of a DXF drawing with the groups every entity has: layer (8), colour (62), line
/// type (6) and the first point (10, 20). POINT and VERTEX are read as plain DxfEntity objects;
/// a POINT draws nothing, a VERTEX gives its polyline a point.
/// Drawing coordinates map to the bitmap as (pt.X + x / scale, pt.Y - y / scale).
/// </summary>
public class DxfEntity
{
	public string layer = "0";
	/// <summary>ACI colour: 256 is BYLAYER, 0 is BYBLOCK.</summary>
	public int color = 256;
	public string lineTypeName = "BYLAYER";
	public LayerEntry layerEntry;
	public LineTypeEntry lineType;
	public double x1;
	public double y1;

	public virtual void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 8: layer = strValue; break;
			case 62: color = (int)dblValue; break;
			case 6: lineTypeName = strValue; break;
			case 10: x1 = dblValue; break;
			case 20: y1 = dblValue; break;
		}
	}

	public void assignLayerEntity(ArrayList layers)
	{
		foreach (LayerEntry entry in layers)
		{
			if (string.Compare(entry.name, layer, true) == 0)
			{
				layerEntry = entry;
				return;
			}
		}
	}

	/// <summary>
	/// Finds the entity's own line type. BYLAYER leaves it null, so the layer's line type is used.
	/// </summary>
	public void assignLtypes(ArrayList ltypes)
	{
		if (string.Compare(lineTypeName, "BYLAYER", true) == 0)
		{
			return;
		}
		foreach (LineTypeEntry entry in ltypes)
		{
			if (string.Compare(entry.name, lineTypeName, true) == 0)
			{
				lineType = entry;
				return;
			}
		}
	}

	public virtual void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
	}

	/// <summary>
	/// Widens the given extents (drawing units) to take in this entity.
	/// </summary>
	public virtual void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		Include(ref minX, ref minY, ref maxX, ref maxY, x1, y1);
	}

	protected static void Include(ref double minX, ref double minY, ref double maxX, ref double maxY, double x, double y)
	{
		minX = Math.Min(minX, x);
		minY = Math.Min(minY, y);
		maxX = Math.Max(maxX, x);
		maxY = Math.Max(maxY, y);
	}

	protected static PointF ToScreen(Point pt, double scale, double x, double y)
	{
		return new PointF((float)(pt.X + x / scale), (float)(pt.Y - y / scale));
	}

	/// <summary>
	/// Without colour everything is white (the drawing is shown on black). With colour the ACI
	/// colour of the entity or its layer is used, 7 being black.
	/// </summary>
	protected Color GetColor(bool blColor)
	{
		int aci = color;
		if (aci == 256)
		{
			aci = layerEntry != null ? Math.Abs(layerEntry.color) : 7;
		}
		if (!blColor)
		{
			return Color.White;
		}
		switch (aci)
		{
			case 1: return Color.Red;
			case 2: return Color.Yellow;
			case 3: return Color.Lime;
			case 4: return Color.Cyan;
			case 5: return Color.Blue;
			case 6: return Color.Magenta;
			case 8: return Color.Gray;
			case 9: return Color.LightGray;
			default: return Color.Black;
		}
	}

	/// <summary>
	/// A one pixel pen in the entity's colour, dashed after its line type (or its layer's).
	/// </summary>
	protected Pen GetPen(double scale, bool blColor)
	{
		Pen pen = new Pen(GetColor(blColor), 1f);
		LineTypeEntry ltype = lineType;
		if (ltype == null && layerEntry != null)
		{
			ltype = layerEntry.lineType;
		}
		if (ltype != null && ltype.pattern.Count > 1)
		{
			float[] dashes = new float[ltype.pattern.Count];
			for (int i = 0; i < dashes.Length; i++)
			{
				dashes[i] = (float)Math.Max(Math.Abs((double)ltype.pattern[i]) / scale, 1.0);
			}
			pen.DashPattern = dashes;
		}
		return pen;
	}
}

public class LineEntity : DxfEntity
{
	public double x2;
	public double y2;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 11) x2 = dblValue;
		else if (intCode == 21) y2 = dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		using (Pen pen = GetPen(scale, blColor))
		{
			g.DrawLine(pen, ToScreen(pt, scale, x1, y1), ToScreen(pt, scale, x2, y2));
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		base.Extents(ref minX, ref minY, ref maxX, ref maxY);
		Include(ref minX, ref minY, ref maxX, ref maxY, x2, y2);
	}
}

public class CircleEntity : DxfEntity
{
	public double radius;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 40) radius = dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		PointF topLeft = ToScreen(pt, scale, x1 - radius, y1 + radius);
		float size = (float)(2 * radius / scale);
		using (Pen pen = GetPen(scale, blColor))
		{
			g.DrawEllipse(pen, topLeft.X, topLeft.Y, size, size);
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		Include(ref minX, ref minY, ref maxX, ref maxY, x1 - radius, y1 - radius);
		Include(ref minX, ref minY, ref maxX, ref maxY, x1 + radius, y1 + radius);
	}
}

/// <summary>
/// Arc from the start angle (50) counter-clockwise to the end angle (51), in degrees.
/// </summary>
public class ArcEntity : CircleEntity
{
	public double startAngle;
	public double endAngle;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 50) startAngle = dblValue;
		else if (intCode == 51) endAngle = dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	private double Sweep()
	{
		double sweep = endAngle - startAngle;
		while (sweep <= 0) sweep += 360;
		return sweep;
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		PointF topLeft = ToScreen(pt, scale, x1 - radius, y1 + radius);
		float size = (float)(2 * radius / scale);
		using (Pen pen = GetPen(scale, blColor))
		{
			// The bitmap's y axis points down, so the arc is drawn clockwise from -endAngle.
			g.DrawArc(pen, topLeft.X, topLeft.Y, size, size, (float)-endAngle, (float)Sweep());
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		double sweep = Sweep();
		// The two ends and the quadrant points the arc passes through.
		ArrayList angles = new ArrayList(new double[] { startAngle, startAngle + sweep });
		for (int quadrant = 0; quadrant < 360; quadrant += 90)
		{
			double past = quadrant - startAngle;
			while (past < 0) past += 360;
			if (past % 360 <= sweep) angles.Add((double)quadrant);
		}
		foreach (double degrees in angles)
		{
			double a = degrees * Math.PI / 180;
			Include(ref minX, ref minY, ref maxX, ref maxY, x1 + radius * Math.Cos(a), y1 + radius * Math.Sin(a));
		}
	}
}

/// <summary>
/// TEXT: string (1), height (40), rotation in degrees (50), width factor (41), style (7),
/// justification (72, 73) about the alignment point (11, 21).
/// </summary>
public class TextEntity : DxfEntity
{
	public string text = "";
	public double height;
	public double rotation;
	public double widthFactor = 1;
	public string styleName = "STANDARD";
	public TextStyleEntry style;
	public int hAlign;
	public int vAlign;
	public double x2;
	public double y2;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 1: text = strValue; break;
			case 40: height = dblValue; break;
			case 50: rotation = dblValue; break;
			case 41: widthFactor = dblValue; break;
			case 7: styleName = strValue; break;
			case 72: hAlign = (int)dblValue; break;
			case 73: vAlign = (int)dblValue; break;
			case 11: x2 = dblValue; break;
			case 21: y2 = dblValue; break;
			default: base.DxfCodeAdd(intCode, dblValue, strValue); break;
		}
	}

	public void assignTexts(ArrayList textStyles)
	{
		foreach (TextStyleEntry entry in textStyles)
		{
			if (string.Compare(entry.styleName, styleName, true) == 0)
			{
				style = entry;
				return;
			}
		}
	}

	protected virtual string DisplayText()
	{
		return text.Replace("%%c", "\u00D8").Replace("%%C", "\u00D8").Replace("%%d", "\u00B0").Replace("%%D", "\u00B0").Replace("%%p", "\u00B1").Replace("%%P", "\u00B1");
	}

	private double TextHeight()
	{
		return height == 0 && style != null ? style.height : height;
	}

	/// <summary>
	/// The point the text is placed by: the insertion point for left/baseline text and the
	/// aligned and fit kinds, otherwise the alignment point.
	/// </summary>
	private void Anchor(out double x, out double y)
	{
		if ((hAlign == 0 && vAlign == 0) || hAlign == 3 || hAlign == 5)
		{
			x = x1;
			y = y1;
		}
		else
		{
			x = x2;
			y = y2;
		}
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		string s = DisplayText();
		float cap = (float)(TextHeight() / scale);
		if (s.Length == 0 || cap < 1f)
		{
			return;
		}
		double ax;
		double ay;
		Anchor(out ax, out ay);
		// The DXF height is the capital height, about 0.72 of the font's em size.
		using (Font font = new Font(FontFamily.GenericSansSerif, cap / 0.72f, GraphicsUnit.Pixel))
		using (SolidBrush brush = new SolidBrush(GetColor(blColor)))
		using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
		{
			FontFamily family = font.FontFamily;
			float em = family.GetEmHeight(FontStyle.Regular);
			float ascent = font.Size * family.GetCellAscent(FontStyle.Regular) / em;
			float lineHeight = font.Size * family.GetLineSpacing(FontStyle.Regular) / em;
			int lines = s.Split('\n').Length;
			float boxHeight = cap + (lines - 1) * lineHeight;
			// Offset of the first baseline below the anchor.
			float baseline;
			if (vAlign == 3)
			{
				baseline = cap;
			}
			else if (vAlign == 2 || hAlign == 4)
			{
				baseline = cap - boxHeight / 2;
			}
			else
			{
				baseline = -(lines - 1) * lineHeight;
			}
			if (hAlign == 1 || hAlign == 4)
			{
				format.Alignment = StringAlignment.Center;
			}
			else if (hAlign == 2)
			{
				format.Alignment = StringAlignment.Far;
			}
			PointF anchor = ToScreen(pt, scale, ax, ay);
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform(anchor.X, anchor.Y);
			g.RotateTransform((float)-rotation);
			g.ScaleTransform((float)widthFactor, 1f);
			g.DrawString(s, font, brush, 0, baseline - ascent, format);
			g.Restore(state);
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		double ax;
		double ay;
		Anchor(out ax, out ay);
		double h = TextHeight();
		string[] lines = DisplayText().Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Math.Max(longest, line.Length);
		}
		// Unrotated estimate: characters about 0.8 of the height wide.
		double w = longest * h * 0.8 * widthFactor;
		double boxHeight = h + (lines.Length - 1) * h * 1.6;
		double left = ax - (hAlign == 1 || hAlign == 4 ? w / 2 : hAlign == 2 ? w : 0);
		double top = vAlign == 3 ? ay : vAlign == 2 || hAlign == 4 ? ay + boxHeight / 2 : ay + h;
		Include(ref minX, ref minY, ref maxX, ref maxY, left, top);
		Include(ref minX, ref minY, ref maxX, ref maxY, left + w, top - boxHeight);
	}
}

/// <summary>
/// MTEXT: the text comes in pieces (3, then 1), the attachment point (71) places it about the
/// insertion point, the rotation (50) is in radians. Paragraph breaks (\P) become new lines and
/// inline formatting codes are dropped.
/// </summary>
public class MTextEntity : TextEntity
{
	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 1:
			case 3: text += strValue; break;
			case 50: rotation = dblValue * 180 / Math.PI; break;
			case 71:
				hAlign = ((int)dblValue - 1) % 3;
				vAlign = 3 - ((int)dblValue - 1) / 3;
				break;
			case 10: x1 = x2 = dblValue; break;
			case 20: y1 = y2 = dblValue; break;
			case 11:
			case 21:
			case 41:
			case 72:
			case 73: break;
			default: base.DxfCodeAdd(intCode, dblValue, strValue); break;
		}
	}

	protected override string DisplayText()
	{
		string s = text.Replace("\\P", "\n");
		s = Regex.Replace(s, @"\\[ACcFfHQTWp][^;]*;", "");
		s = Regex.Replace(s, @"\\[LlOoKk]", "");
		return s.Replace("{", "").Replace("}", "");
	}
}

/// <summary>
/// Filled quadrilateral; DXF gives its corners in the order 1, 2, 4, 3.
/// </summary>
public class SolidEntity : DxfEntity
{
	public double[] xs = new double[4];
	public double[] ys = new double[4];

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode >= 10 && intCode <= 13) xs[intCode - 10] = dblValue;
		else if (intCode >= 20 && intCode <= 23) ys[intCode - 20] = dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		PointF[] corners = new PointF[] {
			ToScreen(pt, scale, xs[0], ys[0]), ToScreen(pt, scale, xs[1], ys[1]),
			ToScreen(pt, scale, xs[3], ys[3]), ToScreen(pt, scale, xs[2], ys[2]) };
		using (SolidBrush brush = new SolidBrush(GetColor(blColor)))
		{
			g.FillPolygon(brush, corners);
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		for (int i = 0; i < 4; i++)
		{
			Include(ref minX, ref minY, ref maxX, ref maxY, xs[i], ys[i]);
		}
	}
}

/// <summary>
/// POLYLINE: its VERTEX entities are its points; flag 1 of group 70 closes it.
/// </summary>
public class PolylineEntity : DxfEntity
{
	public ArrayList points = new ArrayList();
	public int flags;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 70) flags = (int)dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	public void addPoint(DxfEntity vertex)
	{
		points.Add(vertex);
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		if (points.Count < 2)
		{
			return;
		}
		PointF[] screen = new PointF[points.Count];
		for (int i = 0; i < screen.Length; i++)
		{
			DxfEntity vertex = (DxfEntity)points[i];
			screen[i] = ToScreen(pt, scale, vertex.x1, vertex.y1);
		}
		using (Pen pen = GetPen(scale, blColor))
		{
			if ((flags & 1) != 0) g.DrawPolygon(pen, screen);
			else g.DrawLines(pen, screen);
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		foreach (DxfEntity vertex in points)
		{
			vertex.Extents(ref minX, ref minY, ref maxX, ref maxY);
		}
	}
}

/// <summary>
/// LWPOLYLINE: every 10 group starts a vertex, the 20 after it is its y; flag 1 of 70 closes it.
/// </summary>
public class LwPolylineEntity : DxfEntity
{
	public ArrayList vertices = new ArrayList();
	public int flags;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 10) vertices.Add(new double[] { dblValue, 0 });
		else if (intCode == 20 && vertices.Count > 0) ((double[])vertices[vertices.Count - 1])[1] = dblValue;
		else if (intCode == 70) flags = (int)dblValue;
		else base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	protected PointF[] ScreenPoints(Point pt, double scale)
	{
		PointF[] screen = new PointF[vertices.Count];
		for (int i = 0; i < screen.Length; i++)
		{
			double[] vertex = (double[])vertices[i];
			screen[i] = ToScreen(pt, scale, vertex[0], vertex[1]);
		}
		return screen;
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		if (vertices.Count < 2)
		{
			return;
		}
		using (Pen pen = GetPen(scale, blColor))
		{
			if ((flags & 1) != 0) g.DrawPolygon(pen, ScreenPoints(pt, scale));
			else g.DrawLines(pen, ScreenPoints(pt, scale));
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		foreach (double[] vertex in vertices)
		{
			Include(ref minX, ref minY, ref maxX, ref maxY, vertex[0], vertex[1]);
		}
	}
}

/// <summary>
/// LEADER: its vertices (10, 20) as a line, with an arrowhead at the first one unless group 71
/// is 0.
/// </summary>
public class LeaderEntity : LwPolylineEntity
{
	public int arrowHead = 1;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		if (intCode == 71) arrowHead = (int)dblValue;
		else if (intCode != 70) base.DxfCodeAdd(intCode, dblValue, strValue);
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		base.Draw(g, pt, scale, blColor);
		if (vertices.Count < 2 || arrowHead == 0)
		{
			return;
		}
		PointF[] screen = ScreenPoints(pt, scale);
		double dx = screen[1].X - screen[0].X;
		double dy = screen[1].Y - screen[0].Y;
		double length = Math.Sqrt(dx * dx + dy * dy);
		if (length == 0)
		{
			return;
		}
		// An 8 pixel arrow pointing at the first vertex.
		dx = dx / length * 8;
		dy = dy / length * 8;
		PointF[] arrow = new PointF[] { screen[0],
			new PointF((float)(screen[0].X + dx - dy / 3), (float)(screen[0].Y + dy + dx / 3)),
			new PointF((float)(screen[0].X + dx + dy / 3), (float)(screen[0].Y + dy - dx / 3)) };
		using (SolidBrush brush = new SolidBrush(GetColor(blColor)))
		{
			g.FillPolygon(brush, arrow);
		}
	}
}

/// <summary>
/// INSERT: draws the named block (2) at the insertion point (10, 20), scaled (41, 42) and
/// rotated (50, degrees) about the block's base point.
/// </summary>
public class InsertEntity : DxfEntity
{
	public string blockName = "";
	public double scaleX = 1;
	public double scaleY = 1;
	public double rotation;
	public BlockDefinition block;

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: blockName = strValue; break;
			case 41: scaleX = dblValue; break;
			case 42: scaleY = dblValue; break;
			case 50: rotation = dblValue; break;
			default: base.DxfCodeAdd(intCode, dblValue, strValue); break;
		}
	}

	public void assignBlocks(ArrayList blks)
	{
		foreach (BlockDefinition entry in blks)
		{
			if (string.Compare(entry.name, blockName, true) == 0)
			{
				block = entry;
				return;
			}
		}
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		if (block == null)
		{
			return;
		}
		PointF insertion = ToScreen(pt, scale, x1, y1);
		System.Drawing.Drawing2D.GraphicsState state = g.Save();
		g.TranslateTransform(insertion.X, insertion.Y);
		g.RotateTransform((float)-rotation);
		g.ScaleTransform((float)scaleX, (float)scaleY);
		// In the block's own frame the base point lands on the insertion point.
		Point basePoint = new Point((int)Math.Round(-block.baseX / scale), (int)Math.Round(block.baseY / scale));
		foreach (DxfEntity entity in block.entities)
		{
			entity.Draw(g, basePoint, scale, blColor);
		}
		g.Restore(state);
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		if (block == null)
		{
			return;
		}
		double angle = rotation * Math.PI / 180;
		double cos = Math.Cos(angle);
		double sin = Math.Sin(angle);
		foreach (DxfEntity entity in block.entities)
		{
			double eMinX = double.MaxValue;
			double eMinY = double.MaxValue;
			double eMaxX = double.MinValue;
			double eMaxY = double.MinValue;
			entity.Extents(ref eMinX, ref eMinY, ref eMaxX, ref eMaxY);
			if (eMinX > eMaxX)
			{
				continue;
			}
			double[] xs = new double[] { eMinX, eMaxX, eMaxX, eMinX };
			double[] ys = new double[] { eMinY, eMinY, eMaxY, eMaxY };
			for (int i = 0; i < 4; i++)
			{
				double u = (xs[i] - block.baseX) * scaleX;
				double v = (ys[i] - block.baseY) * scaleY;
				Include(ref minX, ref minY, ref maxX, ref maxY, x1 + u * cos - v * sin, y1 + u * sin + v * cos);
			}
		}
	}
}

/// <summary>
/// DIMENSION: drawn from its block (2), which holds the dimension's lines, arrows and text in
/// drawing coordinates.
/// </summary>
public class DimensionEntity : DxfEntity
{
	public string blockName = "";
	public string dimStyleName = "STANDARD";
	public DimStyleEntry dimStyle;
	public ArrayList entities = new ArrayList();

	public override void DxfCodeAdd(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: blockName = strValue; break;
			case 3: dimStyleName = strValue; break;
			default: base.DxfCodeAdd(intCode, dblValue, strValue); break;
		}
	}

	public void assignDimStyles(ArrayList dimStyles, DimStyleEntry defaultStyle)
	{
		dimStyle = defaultStyle;
		foreach (DimStyleEntry entry in dimStyles)
		{
			if (string.Compare(entry.styleName, dimStyleName, true) == 0)
			{
				dimStyle = entry;
				return;
			}
		}
	}

	public void assignBlocks(ArrayList blks)
	{
		foreach (BlockDefinition entry in blks)
		{
			if (string.Compare(entry.name, blockName, true) == 0)
			{
				entities = entry.entities;
				return;
			}
		}
	}

	public override void Draw(Graphics g, Point pt, double scale, bool blColor)
	{
		foreach (DxfEntity entity in entities)
		{
			entity.Draw(g, pt, scale, blColor);
		}
	}

	public override void Extents(ref double minX, ref double minY, ref double maxX, ref double maxY)
	{
		foreach (DxfEntity entity in entities)
		{
			entity.Extents(ref minX, ref minY, ref maxX, ref maxY);
		}
	}
}

/// <summary>
/// A block of the BLOCKS section: name (2), base point (10, 20), layer (8) and its entities.
/// </summary>
public class BlockDefinition
{
	public string name = "";
	public string layer = "0";
	public LayerEntry layerEntry;
	public double baseX;
	public double baseY;
	public ArrayList entities = new ArrayList();

	public void ReadBlock(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: name = strValue; break;
			case 8: layer = strValue; break;
			case 10: baseX = dblValue; break;
			case 20: baseY = dblValue; break;
		}
	}

	public void addEntity(DxfEntity entity)
	{
		entities.Add(entity);
	}

	public void assignlayers(ArrayList layers)
	{
		foreach (LayerEntry entry in layers)
		{
			if (string.Compare(entry.name, layer, true) == 0)
			{
				layerEntry = entry;
				return;
			}
		}
	}
}

/// <summary>
/// LAYER table entry: name (2), colour (62, negative when the layer is off), line type (6).
/// </summary>
public class LayerEntry
{
	public string name = "";
	public int color = 7;
	public string lineTypeName = "CONTINUOUS";
	public LineTypeEntry lineType;

	public void ReadLayer(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: name = strValue; break;
			case 62: color = (int)dblValue; break;
			case 6: lineTypeName = strValue; break;
		}
	}
}

/// <summary>
/// LTYPE table entry: name (2) and dash pattern (49: dash lengths positive, gaps negative).
/// </summary>
public class LineTypeEntry
{
	public string name = "";
	public ArrayList pattern = new ArrayList();

	public void ReadlineStyle(int intCode, double dblValue, string strValue)
	{
		if (intCode == 2) name = strValue;
		else if (intCode == 49) pattern.Add(dblValue);
	}
}

/// <summary>
/// STYLE table entry: name (2), font file (3), fixed height (40, 0 if none), width factor (41)
/// and handle (5).
/// </summary>
public class TextStyleEntry
{
	public string styleName = "";
	public string primaryFontFileName = "";
	public double height;
	public double width = 1;
	public string handle = "";

	public void ReadStyle(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: styleName = strValue; break;
			case 3: primaryFontFileName = strValue; break;
			case 40: height = dblValue; break;
			case 41: width = dblValue; break;
			case 5: handle = strValue; break;
		}
	}
}

/// <summary>
/// DIMSTYLE table entry: name (2) and the handle of its text style (340, DIMTXSTY).
/// </summary>
public class DimStyleEntry
{
	public string styleName = "";
	public string textStyleHandle = "";
	public TextStyleEntry textStyle;

	public void ReadDimStyle(int intCode, double dblValue, string strValue)
	{
		switch (intCode)
		{
			case 2: styleName = strValue; break;
			case 340: textStyleHandle = strValue; break;
		}
	}

	public void assignTextStyles(ArrayList textStyles)
	{
		foreach (TextStyleEntry entry in textStyles)
		{
			if (textStyleHandle.Length > 0 && string.Compare(entry.handle, textStyleHandle, true) == 0)
			{
				textStyle = entry;
				return;
			}
		}
	}
}
