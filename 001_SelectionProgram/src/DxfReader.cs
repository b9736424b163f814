/*
 * Parses a DXF drawing file into lists of entities, layers, text styles, dimension styles, line
 * types and blocks, then draws the top-level entities into a bitmap. ReadFile loads the file as CR
 * LF separated lines and walks them two at a time as code/value groups through GetGroup. It hands
 * each section to ReadSection, which passes groups on to the table readers or to AddEntity. Once
 * every section is read, CorrelateData links entities to the layers, styles and blocks they name,
 * and Scale computes padded drawing extents. RenderImage relies on the entity list and extents
 * that ReadFile fills, so it must run after it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;

/// <summary>
/// Reads a DXF drawing and renders it into a bitmap.
/// </summary>
public partial class DxfReader
{
	/// <summary>
	/// One code/value pair, taken by GetGroup from two consecutive lines of the file.
	/// </summary>
	private class DxfGroup
	{
		public int GroupCode;
		public string GroupValue;
	}
	private string m_strFan;
	private string m_filename;
	/// <summary>
	/// Holds the IOException message from ReadFile; RenderImage writes it at the top left of the
	/// bitmap when it is not empty.
	/// </summary>
	private string m_strErrorReport = "";
	private StringEnumerator sen; 	//enumerator of the ArrayList of lines , for the whole drawing
	/// <summary>
	/// Layer names whose entities RenderImage skips; the constructor leaves it empty, so every
	/// entity is drawn.
	/// </summary>
	private string[] m_aryHideLayers;

	/// <summary>
	/// Entity that receives non-zero group codes in AddEntity; each code 0 replaces it.
	/// </summary>
	DxfEntity dxfEntity;
	/// <summary>
	/// Block opened by the last code 0 in GetBlock; it stays set after ENDBLK until the next block
	/// opens.
	/// </summary>
	BlockDefinition blocks;
	PolylineEntity polyEntities;
	/// <summary>
	/// Top-level entities from the ENTITIES section; only these are measured by Scale and drawn by
	/// RenderImage.
	/// </summary>
	ArrayList m_aryEntities;
	ArrayList layers;
	ArrayList textStyles;
	ArrayList dimStyles;
	/// <summary>
	/// BlockDefinition objects in file order, matched against inserts and dimensions in
	/// CorrelateData.
	/// </summary>
	ArrayList blks;
	/// <summary>
	/// Drawing extents in drawing units, set by Scale and read by RenderImage.
	/// </summary>
	double dblMinX;
	double dblMaxY;
	double dblMaxX;
	double dblMinY;
    ArrayList ltypes;
    /// <summary>
    /// Dimension style name from the header's $DIMSTYLE variable; empty when the header has none.
    /// </summary>
    string dimstyle;
    /// <summary>
    /// The dimension style entry whose name matches dimstyle, found in CorrelateData.
    /// </summary>
    DimStyleEntry dimstyleText;

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="strFan">String that identifies the fan</param>
	/// <param name="filename"></param>
	public DxfReader(string strFan, string filename)
	{
		m_strFan = strFan;
		m_filename = filename;
		m_strErrorReport = "";
		dimstyle = "";
		m_aryHideLayers = new string[] {};
	}

	/// <summary>
	/// Read a DXF file.
	/// </summary>
	/// <returns></returns>
    public bool ReadFile()
	{
		DxfGroup gc = null;
		FileStream fs = null;
		int s;
		StringCollection sc = null;
		string strLine = null;

		// Initialize variables
		layers = new ArrayList();
		// All lists are recreated, so a second call starts from empty tables instead of adding to
		// the first read.
		textStyles = new ArrayList();
		dimStyles = new ArrayList();
		blks = new ArrayList();
		m_aryEntities = new ArrayList();
		ltypes = new ArrayList();
		
		try
		{
			fs = File.Open(m_filename, FileMode.Open, FileAccess.Read);
			sc = new StringCollection();
			// The file is read one byte at a time, each byte becoming one char. A line ends only
			// at a CR LF pair, which is stripped, and bytes after the last CR LF are not added.
			s = fs.ReadByte();
			strLine = "";
			while (s != -1)
			{
				strLine += (char)s;
				if (strLine.Length >= 2 && strLine.Substring(strLine.Length - 2, 2) == "\r\n")
				{
					strLine = strLine.Substring(0, strLine.Length - 2);
					sc.Add(strLine);
					strLine = "";
				}
				s = fs.ReadByte();
			}
			fs.Close();
			// GetGroup reads sen.Current and then advances twice, so after this first MoveNext the
			// enumerator sits on the code line of the next group.
			sen = sc.GetEnumerator();
			while (sen.MoveNext())
			{
				gc = GetGroup();
				// Groups outside a SECTION are skipped one by one until a group whose value is
				// EOF.
				while (gc.GroupValue != "EOF")
				{
					if (gc.GroupValue == "SECTION")
					{
						gc = GetGroup();
						if (gc.GroupValue == "HEADER")
						{
							this.ReadSection(gc.GroupValue);
						}
						else if (gc.GroupValue == "CLASSES")
						{
							ReadSection(gc.GroupValue);
						}
						else if (gc.GroupValue == "TABLES")
						{
							ReadSection(gc.GroupValue);
						}
						else if (gc.GroupValue == "BLOCKS")
						{
							ReadSection(gc.GroupValue);
						}
						else if (gc.GroupValue == "ENTITIES")
						{
							ReadSection(gc.GroupValue);
						}
						else if (gc.GroupValue == "OBJECTS")
						{
							ReadSection(gc.GroupValue);
						}
						else
						{
							// This exception and the one from GetGroup are not IOExceptions, so
							// they pass out of ReadFile instead of making it return false.
							throw new Exception("Unknown section " + gc.GroupValue + " line ");
						}
					}
					gc = GetGroup();
				}
			}
			// CorrelateData runs only after every section is read, because names are matched
			// against the complete layer, style and block lists.
			CorrelateData();
			Scale();
			return true;
		}
		catch (IOException e)
		{
			// Only the message is kept; RenderImage draws it, and the lists stay as far as they
			// were filled.
			m_strErrorReport = e.Message;
			return false;
		}
	}

	/// <summary>
	/// Draw the dxf file into a bitmap.
	/// </summary>
	/// <param name="intWidth"></param>
	/// <param name="intHeight"></param>
	/// <param name="intResolution"></param>
	/// <param name="blBlack"></param>
	/// <param name="blColor"></param>
    /// <returns></returns>
    public Image RenderImage(int intWidth, int intHeight, int intResolution, bool blBlack, bool blColor)
    {
        double dblScale;
        Bitmap bm = null;
        Graphics g = null;
        IEnumerator en = null;
        DxfEntity entity = null;
        Point pt;
        int intOffsetX;
        int intOffsetY;
        double dblScaleX;
        double dblScaleY;

        // A non-positive size yields a 1 by 1 bitmap with nothing drawn.
        if (intWidth > 0 && intHeight > 0)
        {
            bm = new Bitmap(intWidth, intHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bm.SetResolution(intResolution, intResolution);
            g = Graphics.FromImage(bm);
            try
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.PageUnit = GraphicsUnit.Pixel;
                if (blBlack)
                {
                    g.Clear(Color.Black);
                }
                else
                {
                    g.Clear(Color.White);
                }
                if (m_strErrorReport.Length > 0)
                {
                    g.DrawString(m_strErrorReport, new Font(FontFamily.GenericMonospace, 8, FontStyle.Regular), Brushes.White, 0, 0);
                }
                // With no entities the cleared bitmap is returned before the extents are used.
                if (this.m_aryEntities.Count == 0)
                {
                    return bm;
                }
                // dblScale is drawing units per pixel, and taking the larger ratio makes the whole
                // drawing fit while the other axis is centred. For example, extents 200 wide by
                // 100 high in a 400 by 400 bitmap give ratios 0.5 and 0.25, so dblScale is 0.5,
                // the drawing is 100 / 0.5 = 200 pixels high, and intOffsetY is (400 - 200) / 2 =
                // 100.
                dblScaleX = (dblMaxX - dblMinX) / intWidth;
                dblScaleY = (dblMaxY - dblMinY) / intHeight;
                dblScale = Math.Max(dblScaleX, dblScaleY);

                if (dblScale == dblScaleX)
                {
                    intOffsetY = (intHeight - (int)((dblMaxY - dblMinY) / dblScale)) / 2;
                    intOffsetX = 0;
                }
                else
                {
                    intOffsetX = (intWidth - (int)((dblMaxX - dblMinX) / dblScale)) / 2;
                    intOffsetY = 0;
                }
                // pt is the pixel offset handed to each entity's Draw along with dblScale, and its
                // Y term counts from the bottom edge. Continuing the example with dblMinX = -10
                // and dblMinY = 0, pt.X = 0 + 20 = 20 and pt.Y = 400 - 100 - 0 = 300.
                pt = new Point();
                pt.X = intOffsetX - (int)(dblMinX / dblScale);
                pt.Y = intHeight - intOffsetY - (int)(dblMinY / -dblScale);

                System.Diagnostics.Debug.Print("CF: " + dblScale);
                System.Diagnostics.Debug.Print("**Start Blocks");
                System.Diagnostics.Debug.Print("**End Blocks");

                en = this.m_aryEntities.GetEnumerator();
                while (en.MoveNext())
                {
                    entity = en.Current as DxfEntity;
                    // An entity is skipped only when its layer string exactly equals a name in
                    // m_aryHideLayers.
                    if (Array.IndexOf(m_aryHideLayers, entity.layer) == -1)
                    {
                       entity.Draw(g, pt, dblScale, blColor);
                    }
                }
            }
            catch (Exception e)
            {
                // A drawing failure stops the loop and writes the exception text over the partial
                // image, which is still returned.
                g.DrawString("Draw error: " + e.ToString(), new Font(FontFamily.GenericMonospace, 8, FontStyle.Regular), Brushes.White, 0, 0);
            }
            return bm;
        }
        else
        {
            return new Bitmap(1, 1);
        }
    }

    /// <summary>
    /// Returns the fan string given to the constructor.
    /// </summary>
    public string FanCode
    {
    	get
    	{
    		return m_strFan;
    	}
    }

	/// <summary>
	/// Inserts a entity to the DxfEntity or if its inside a block it gets added to the
	/// BlockDefinition object instance that represents the block.
	/// </summary>
	/// <param name="intCode"></param>
	/// <param name="strValue"></param>
	/// <param name="currentBlocks"></param>
	private void AddEntity(int intCode, string strValue, BlockDefinition currentBlocks)
	{
		System.Globalization.NumberFormatInfo numberFormatInfoUS;
		DxfEntity newEntity = null;
		// A code of -1 is ignored.
		if (intCode != -1)
		{
			newEntity = null;
			// Code 0 starts a new entity of the named type; any other code is a property of the
			// current entity.
			if (intCode == 0)
			{
				if (strValue == "LINE")
				{
					newEntity = new LineEntity();
				}
				else if (strValue == "POINT")
				{
					newEntity = new DxfEntity();
				}
				else if (strValue == "CIRCLE")
				{
					newEntity = new CircleEntity();
				}
				else if (strValue == "ARC")
				{
					newEntity = new ArcEntity();
				}
				else if (strValue == "TEXT")
				{
					newEntity = new TextEntity();
				}
				else if (strValue == "MTEXT")
				{
					newEntity = new MTextEntity();
				}
				else if (strValue == "SOLID")
				{
					newEntity = new SolidEntity();
				}
				else if (strValue == "DIMENSION")
				{
					newEntity = new DimensionEntity();
				}
				else if (strValue == "INSERT")
				{
					newEntity = new InsertEntity();
				}
				else if (strValue == "POLYLINE")
				{
					// While polyEntities is set, entities other than the polyline itself
					// become its points. SEQEND clears it.
					polyEntities = new PolylineEntity();
					newEntity = polyEntities;
				}
                else if (strValue == "VERTEX")
                    newEntity = new DxfEntity();
                else if (strValue == "SEQEND")
					polyEntities = null;
                else if (strValue == "LWPOLYLINE")
                    newEntity = new LwPolylineEntity();
                else if (strValue == "LEADER")
                    newEntity = new LeaderEntity();
                else
				{
					System.Diagnostics.Debug.Print("ERROR: No handle for " + strValue);
				}
				// dxfEntity becomes null for SEQEND and for unhandled names, so the groups that
				// follow them are dropped until the next code 0.
				dxfEntity = newEntity;
				if (newEntity != null)
				{
					// A polyline's VERTEX entities become its points, in a block too.
					if (this.polyEntities != null && newEntity != polyEntities)
					{
						polyEntities.addPoint(newEntity);
					}
					else if (currentBlocks != null)
					{
						// Outside a polyline, entities go to the open block when one is passed,
						// otherwise to the top-level list that RenderImage draws.
						currentBlocks.addEntity(newEntity);
					}
					else
					{
						this.m_aryEntities.Add(newEntity);
					}
				}
			}
			else if (dxfEntity != null)
			{
				newEntity = dxfEntity;
                numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;

				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				// TryParse leaves dblTemp at 0 when the value is not a number, and the invariant
				// culture makes a period the decimal separator whatever the machine's locale. The
				// entity receives both the parsed number and the text.
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

                // These values are replaced by an empty string before being stored; dblTemp was
                // parsed first, so the number passed on is unaffected.
                if (strValue == "FMODELNO123456789012" ||
                    strValue == "FMODEL0123456789012" ||
                    strValue == "Model No 123456789012" ||
					strValue.Contains("FMODEL"))
                {
                    strValue = string.Empty;
                }

			    if (newEntity != null)
				{
					newEntity.DxfCodeAdd(intCode, dblTemp, strValue);
				}

			}
		}
	}

	private void GetLayer(int intCode, string strValue)
	{
		LayerEntry newLayer = null;
		System.Globalization.NumberFormatInfo numberFormatInfoUS;
		if (intCode != -1)
		{
			// Code 0 opens a new layer record and other codes update the latest one; codes that
			// come before the first record are ignored because the list is still empty.
			if (intCode == 0)
			{
				newLayer = new LayerEntry();
				this.layers.Add(newLayer);
			}
			else if (this.layers.Count > 0)
			{
				newLayer = (LayerEntry)this.layers[this.layers.Count - 1];
				numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;

				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

				newLayer.ReadLayer(intCode, dblTemp, strValue);
			}
		}
	}

	private void ReadDimStyle(int intCode, string strValue)
	{
		DimStyleEntry newDimStyle = null;
		System.Globalization.NumberFormatInfo numberFormatInfoUS = null;

		if (intCode != -1)
		{
			// Same record pattern as GetLayer, applied to dimension style entries.
			if (intCode == 0)
			{
				newDimStyle = new DimStyleEntry();
				this.dimStyles.Add(newDimStyle);
			}
			else if (this.dimStyles.Count > 0)
			{
				newDimStyle = (DimStyleEntry)this.dimStyles[this.dimStyles.Count - 1];
                numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;
				
				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

				newDimStyle.ReadDimStyle(intCode, dblTemp, strValue);
			}
		}
	}

	private void GetTextStyle(int intCode, string strValue)
	{
		TextStyleEntry newTextStyle = null;
		System.Globalization.NumberFormatInfo numberFormatInfoUS;
		if (intCode != -1)
		{
			// Same record pattern as GetLayer, applied to text style entries.
			if (intCode == 0)
			{
				newTextStyle = new TextStyleEntry();
				this.textStyles.Add(newTextStyle);
			}
			else if (this.textStyles.Count > 0)
			{
				newTextStyle = (TextStyleEntry)this.textStyles[this.textStyles.Count - 1];
                numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;
				
				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

				newTextStyle.ReadStyle(intCode, dblTemp, strValue);
			}
		}
	}

	private void GetLineStyle(int intCode, string strValue)
	{
		LineTypeEntry newlineStyle = null;
		System.Globalization.NumberFormatInfo numberFormatInfoUS;
		if (intCode != -1)
		{
			// Same record pattern as GetLayer, applied to line type entries.
			if (intCode == 0)
			{
				newlineStyle = new LineTypeEntry();
				this.ltypes.Add(newlineStyle);
			}
			else if (this.ltypes.Count > 0)
			{
				newlineStyle = (LineTypeEntry)this.ltypes[this.ltypes.Count - 1];
                numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;

				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

				newlineStyle.ReadlineStyle(intCode, dblTemp, strValue);
			}
		}
	}

	private void GetBlock(int intCode, string strValue)
	{
		BlockDefinition newBlocks = null;
		System.Globalization.NumberFormatInfo numberFormatInfoUS;
		if (intCode != -1)
		{
			// Unlike the table readers, the current block is kept in this.blocks, which
			// ReadSection also hands to AddEntity as the owner of the block's entities.
			if (intCode == 0)
			{
				newBlocks = new BlockDefinition();
				this.blks.Add(newBlocks);
				this.blocks = newBlocks;
			}
			else if (this.blocks != null)
			{
				newBlocks = this.blocks;
				numberFormatInfoUS = CultureInfo.InvariantCulture.NumberFormat;

				Double dblTemp;
				System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Any;
				System.Double.TryParse(strValue, ns, numberFormatInfoUS, out dblTemp);

				newBlocks.ReadBlock(intCode, dblTemp, strValue);
			}
		}
	}

	/// Correlate all the information. 
	/// For example: assign to the text entity the style object by comparing the styleName of the
	/// sections read so far.
	private void CorrelateData()
	{
		DxfEntity dxfEntity;
		DxfEntity dxfEntity2;
		IEnumerator enBlock;
		IEnumerator enEntities;
		DimStyleEntry dimStyle;
		IEnumerator enMText;
		IEnumerator enLayer;
		TextStyleEntry textStyle;
		LayerEntry layer;
		IEnumerator enDimStyle;
		BlockDefinition blocks = null;
		dxfEntity = null;
		dxfEntity2 = null;
		enEntities = null;
		enLayer = null;
		layer = null;
		textStyle = null;
		enDimStyle = null;
		enBlock = null;
		dimStyle = null;
		enMText = null;
		//Assign the layers to the blocks
		enBlock = this.blks.GetEnumerator();
		// Entities inside blocks get their layer, text styles for text and multiline text, and
		// block definitions for nested inserts; unlike top-level entities, they are not given line
		// types here.
		while (enBlock.MoveNext())
		{
			blocks = enBlock.Current as BlockDefinition;
			blocks.assignlayers(this.layers);
			enEntities = blocks.entities.GetEnumerator();
			while (enEntities.MoveNext())
			{
				dxfEntity2 = enEntities.Current as DxfEntity;
				dxfEntity2.assignLayerEntity(this.layers);
				if (dxfEntity2.GetType() == typeof(TextEntity) || dxfEntity2.GetType() == typeof(MTextEntity))
				{
					((dxfEntity2 as TextEntity)).assignTexts(this.textStyles);
				}
				else if (dxfEntity2.GetType() == typeof(InsertEntity))
				{
					((dxfEntity2 as InsertEntity)).assignBlocks(this.blks);
				}
			}
		}
		//Assign the line types to the layers
		enLayer = this.layers.GetEnumerator();
		while (enLayer.MoveNext())
		{
			layer = enLayer.Current as LayerEntry;
            // A layer whose line type name matches no LTYPE entry gets null.
            layer.lineType = FindLineType(layer.lineTypeName);
		}
        //Assign the styles to the dimensions
        if (this.dimstyle != "")
        {
        	enDimStyle = this.dimStyles.GetEnumerator();
        	while (enDimStyle.MoveNext())
        	{
        		dimStyle = enDimStyle.Current as DimStyleEntry;
        		dimStyle.assignTextStyles(this.textStyles);
        		if (dimStyle.styleName == this.dimstyle)
        		{
        			this.dimstyleText = dimStyle;
        		}
        	}
        }

        enEntities = this.m_aryEntities.GetEnumerator();
        while (enEntities.MoveNext())
        {
            dxfEntity = enEntities.Current as DxfEntity;

            //Assign the layers to the entities
            dxfEntity.assignLayerEntity(this.layers);

            dxfEntity.assignLtypes(this.ltypes);
            //Assign texts
            if (dxfEntity.GetType() == typeof(TextEntity) || dxfEntity.GetType() == typeof(MTextEntity))
                ((dxfEntity as TextEntity)).assignTexts(this.textStyles);
            //Assign dimentions
            else if (dxfEntity.GetType() == typeof(DimensionEntity))
            {
                DimensionEntity dimContainer = (dxfEntity as DimensionEntity);
                // The header's dimension style entry is passed alongside the full list; it stays
                // null when no name matched.
                dimContainer.assignDimStyles(this.dimStyles, this.dimstyleText);
                dimContainer.assignBlocks(this.blks);
            }
            else if (dxfEntity.GetType() == typeof(InsertEntity))
            {
                (dxfEntity as InsertEntity).assignBlocks(this.blks);
            }
        }

		// Text styles are only written to the debug output.
		enMText = this.textStyles.GetEnumerator();
		while (enMText.MoveNext())
		{
			textStyle = enMText.Current as TextStyleEntry;
			System.Diagnostics.Debug.Print("Text Style:\t" + textStyle.styleName + "\t" + textStyle.primaryFontFileName + "\tHeight:" + textStyle.height + "\tWidth:" + textStyle.width);
		}
	}

	//Read the different sections by step
	private void ReadSection(string strSectionType)
	{
		DxfGroup gc;

		gc = GetGroup();
		// Every section, CLASSES and OBJECTS included, is consumed group by group until ENDSEC,
		// and groups that no branch matches are skipped.
		while (gc.GroupValue != "ENDSEC")
		{
			if (strSectionType == "HEADER")
			{
				// Only $DIMSTYLE is taken from the header: its value is the group right after the
				// variable name.
				if (gc.GroupCode == 9 && gc.GroupValue == "$DIMSTYLE")
				{
					gc = GetGroup();
					this.dimstyle = gc.GroupValue;				
				}
			}
			else if (strSectionType == "TABLES")
			{
				// Tables other than LAYER, LTYPE, STYLE and DIMSTYLE are skipped by the outer loop
				// one group at a time.
				if (gc.GroupCode == 0 && gc.GroupValue == "TABLE")
				{
					gc = GetGroup();
					if (gc.GroupCode == 2 && gc.GroupValue == "LAYER")
					{
						gc = GetGroup();
						// Every group up to ENDTAB, including the table's own leading groups, goes
						// to the record reader, which ignores those before the first code 0.
						while (gc.GroupValue != "ENDTAB")
						{
                            GetLayer(gc.GroupCode, gc.GroupValue);
							gc = GetGroup();
						}
					}
					else if (gc.GroupCode == 2 && gc.GroupValue == "LTYPE")
					{
						gc = GetGroup();
						while (gc.GroupValue != "ENDTAB")
						{
							GetLineStyle(gc.GroupCode, gc.GroupValue);
							gc = GetGroup();
						}
					}
					else if (gc.GroupCode == 2 && gc.GroupValue == "STYLE")
					{
						gc = GetGroup();
						while (gc.GroupValue != "ENDTAB")
						{
							GetTextStyle(gc.GroupCode, gc.GroupValue);
							gc = GetGroup();
						}
					}
					else if (gc.GroupCode == 2 && gc.GroupValue == "DIMSTYLE")
					{
						gc = GetGroup();
						while (gc.GroupValue != "ENDTAB")
						{
							ReadDimStyle(gc.GroupCode, gc.GroupValue);
							gc = GetGroup();
						}
					}
				}
			}
			else if (strSectionType == "BLOCKS")
			{
                // A block has header groups up to the first code 0, then entities up to ENDBLK;
                // the groups after ENDBLK are skipped by the section loop.
                if (gc.GroupCode == 0 && gc.GroupValue == "BLOCK")
                {
                    GetBlock(gc.GroupCode, gc.GroupValue);
                    gc = GetGroup();

                    while (gc.GroupCode != 0)
                    {
                        // Add properties to the block
                        GetBlock(gc.GroupCode, gc.GroupValue);
                        gc = GetGroup();
                    }
                    while (gc.GroupValue != "ENDBLK")
                    {
                        // Add entity objects to the block
                        AddEntity(gc.GroupCode, gc.GroupValue, this.blocks);
                        gc = GetGroup();
                    }
                }
			}
			else if (strSectionType == "ENTITIES")
			{
				//Add entity objects to the drawing
				AddEntity(gc.GroupCode, gc.GroupValue, null);
			}
			gc = GetGroup();
		}
        System.Diagnostics.Debug.Print("Read " + strSectionType);
	}

	/// Retrieve the next group code
	private DxfGroup GetGroup()
	{
		DxfGroup gc = new DxfGroup();

        // The code line must parse as an integer, otherwise the whole read stops with an
        // Exception.
        if (!int.TryParse(sen.Current, out gc.GroupCode))
		{
			throw new Exception("Invalid code group");
		}
		sen.MoveNext();
		gc.GroupValue = sen.Current;
		sen.MoveNext();
		return gc;
	}

	/// Sets the drawing extents from the entities, widened by 2% of the larger side all round so
	/// that lines on the extents stay inside the bitmap.
	private void Scale()
	{
		IEnumerator en = this.m_aryEntities.GetEnumerator();
		// Starting from the opposite extremes lets the first entity's Extents set all four bounds.
		// With no entities they keep these values, which RenderImage never uses because it returns
		// early.
		dblMinX = double.MaxValue;
		dblMinY = double.MaxValue;
		dblMaxX = double.MinValue;
		dblMaxY = double.MinValue;
		while (en.MoveNext())
		{
			(en.Current as DxfEntity).Extents(ref dblMinX, ref dblMinY, ref dblMaxX, ref dblMaxY);
		}
		// For extents 0..100 by 0..50 the margin is 100 * 0.02 = 2, giving -2..102 by -2..52.
		double margin = Math.Max(dblMaxX - dblMinX, dblMaxY - dblMinY) * 0.02;
		dblMinX -= margin;
		dblMinY -= margin;
		dblMaxX += margin;
		dblMaxY += margin;
	}

	private LineTypeEntry FindLineType(string strName)
	{
		LineTypeEntry lineType = null;
		IEnumerator enLTypes = this.ltypes.GetEnumerator();
		while (enLTypes.MoveNext())
		{
			lineType = enLTypes.Current as LineTypeEntry;
			// The first entry whose name equals strName exactly, case included, is returned; null
			// when none does.
			if (lineType.name.Equals(strName))
			{
				return lineType;
			}
		}
		return null;
	}
}
