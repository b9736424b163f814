/*
 * Moves the acoustic analysis held in the parent MainForm's reportOptions to and from an XML file,
 * and prints it to a PDF. Export builds the XML tree from the dialog's text boxes, date picker,
 * band cells and combo lists, plus the duct, bend, outlet and additional-effect lists. Import
 * checks the file with HasRequiredElements, writes each value back into reportOptions and then
 * calls j(). The two sides are tied by layout: import finds top-level values by tag name, but
 * reads band values, duct and bend fields and attributes by position, and strips unit suffixes by
 * dropping two characters. Most handlers reach reportOptions through MdiParent, so the dialog must
 * be an MDI child of a MainForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.Diagnostics;

public partial class AcousticAnalysisDialog : Form
{
	/// <summary>
	/// Writes the file only after the user confirms a name in ExportDialog; cancelling leaves
	/// nothing written. The element order chosen here is the order that ImportAcousticFile relies
	/// on wherever it reads children by index.
	/// </summary>
	private void ExportAcousticFile( object sender, EventArgs e )
	{
		MainForm mainForm = null;
		XmlDocument document = null;
		// The cast throws if MdiParent is some other form type, and gives null if the dialog has
		// no MDI parent.
		mainForm = (MainForm)MdiParent;
		ExportDialog.Filter = "Acoustic Files (*.acsx)|*.acsx";
		// The name is cleared so the dialog does not offer the name chosen by an earlier export or
		// PDF export, which share this dialog.
		ExportDialog.FileName = "";
		if ( ExportDialog.ShowDialog() == DialogResult.OK )
		{
			document = new XmlDocument();
			XmlNode declaration = document.CreateXmlDeclaration( "1.0", "UTF-8", null );
			document.AppendChild( declaration );
			XmlNode root = document.CreateElement( "ACOUSTIC_ANALYSIS" );
			document.AppendChild( root );
			XmlNode locationNode = document.CreateElement( "LOCATION" );
			locationNode.AppendChild( document.CreateTextNode( SenaryInputFour.Text ) );
			root.AppendChild( locationNode );
			XmlNode designationNode = document.CreateElement( "DESIGNATION" );
			designationNode.AppendChild( document.CreateTextNode( SenaryInputFive.Text ) );
			root.AppendChild( designationNode );
			XmlNode projectNode = document.CreateElement( "PROJECT" );
			projectNode.AppendChild( document.CreateTextNode( SenaryInputThree.Text ) );
			root.AppendChild( projectNode );
			XmlNode dutyNode = document.CreateElement( "DUTY" );
			dutyNode.AppendChild( document.CreateTextNode( SenaryInputTwo.Text ) );
			root.AppendChild( dutyNode );
			XmlNode fanNode = document.CreateElement( "FAN" );
			fanNode.AppendChild( document.CreateTextNode( SenaryInput.Text ) );
			root.AppendChild( fanNode );
			XmlNode dateNode = document.CreateElement( "DATE" );
			// A fixed year-month-day text keeps the value readable by the invariant-culture parse
			// that import falls back on.
			dateNode.AppendChild( document.CreateTextNode( SenaryDatePicker.Value.ToString( "yyyy-MM-dd" ) ) );
			root.AppendChild( dateNode );
			XmlNode soundPowerNode = document.CreateElement( "INCOMING_SOUNDPOWER" );
			root.AppendChild( soundPowerNode );
			// Import reads this attribute as Attributes[0], by position rather than by name, so it
			// must stay the first attribute on the element.
			XmlNode soundPowerTypeAttribute = document.CreateNode( XmlNodeType.Attribute, "Type", "Type", null );
			string soundPowerType;
			// Index 0 gives "Inlet" and any other index, including -1 for no selection, gives
			// "Outlet".
			if ( QuinaryCombo.SelectedIndex == 0 )
				soundPowerType = "Inlet";
			else
				soundPowerType = "Outlet";
			soundPowerTypeAttribute.Value = soundPowerType;
			soundPowerNode.Attributes.SetNamedItem( soundPowerTypeAttribute );
			// The eight children are read back by position into sound-power slots 0 to 7, so the
			// SP63 to SP8K order must not change.
			XmlNode soundPowerValuesNode = document.CreateElement( "INCOMING_SOUNDPOWERVALUES" );
			soundPowerNode.AppendChild( soundPowerValuesNode );
			XmlNode sp63Node = document.CreateElement( "SP63" );
			sp63Node.AppendChild( document.CreateTextNode( SenaryCells[0].Text ) );
			soundPowerValuesNode.AppendChild( sp63Node );
			XmlNode sp125Node = document.CreateElement( "SP125" );
			sp125Node.AppendChild( document.CreateTextNode( SenaryCells[1].Text ) );
			soundPowerValuesNode.AppendChild( sp125Node );
			XmlNode sp250Node = document.CreateElement( "SP250" );
			sp250Node.AppendChild( document.CreateTextNode( SenaryCells[2].Text ) );
			soundPowerValuesNode.AppendChild( sp250Node );
			XmlNode sp500Node = document.CreateElement( "SP500" );
			sp500Node.AppendChild( document.CreateTextNode( SenaryCells[3].Text ) );
			soundPowerValuesNode.AppendChild( sp500Node );
			XmlNode sp1KNode = document.CreateElement( "SP1K" );
			sp1KNode.AppendChild( document.CreateTextNode( SenaryCells[4].Text ) );
			soundPowerValuesNode.AppendChild( sp1KNode );
			XmlNode sp2KNode = document.CreateElement( "SP2K" );
			sp2KNode.AppendChild( document.CreateTextNode( SenaryCells[5].Text ) );
			soundPowerValuesNode.AppendChild( sp2KNode );
			XmlNode sp4KNode = document.CreateElement( "SP4K" );
			sp4KNode.AppendChild( document.CreateTextNode( SenaryCells[6].Text ) );
			soundPowerValuesNode.AppendChild( sp4KNode );
			XmlNode sp8KNode = document.CreateElement( "SP8K" );
			sp8KNode.AppendChild( document.CreateTextNode( SenaryCells[7].Text ) );
			soundPowerValuesNode.AppendChild( sp8KNode );
			int index;
			// The DUCTS element is written only when there is at least one duct. On import, the
			// Ducts list is cleared and refilled only when DUCTS is present.
			if ( mainForm.reportOptions.Ducts.Count > 0 )
			{
				XmlNode ductsNode = document.CreateElement( "DUCTS" );
				root.AppendChild( ductsNode );
				for ( index = 0;index < mainForm.reportOptions.Ducts.Count;index++ )
				{
					DuctAttenuation duct = (DuctAttenuation)mainForm.reportOptions.Ducts[index];
					// Elements are numbered from 1 (DUCT_1, DUCT_2, …), but import ignores these
					// names and takes the children in document order.
					XmlNode ductNode = document.CreateElement( "DUCT_" + ( index + 1 ) );
					XmlNode ductTypeNode = document.CreateElement( "DUCT_TYPE" );
					// The attribute keeps the numeric DuctType, which import reads back; the text
					// is only a label, with 0 giving "Circular" and any other value giving
					// "Rectangular".
					XmlNode ductTypeAttribute = document.CreateNode( XmlNodeType.Attribute, "Type", "Type", null );
					ductTypeAttribute.Value = duct.DuctType.ToString();
					ductTypeNode.Attributes.SetNamedItem( ductTypeAttribute );
					if ( duct.DuctType == 0 )
						ductTypeNode.AppendChild( document.CreateTextNode( "Circular" ) );
					else
						ductTypeNode.AppendChild( document.CreateTextNode( "Rectangular" ) );
					ductNode.AppendChild( ductTypeNode );
					XmlNode ductWidthNode = document.CreateElement( "WIDTH" );
					// The "mm" suffix is two characters, which import removes with Substring(0,
					// Length - 2); for example a width of 300 becomes "300mm" and is read back as
					// "300".
					ductWidthNode.AppendChild( document.CreateTextNode( duct.DuctWidth.ToString() + "mm" ) );
					ductNode.AppendChild( ductWidthNode );
					XmlNode ductHeightNode = document.CreateElement( "HEIGHT" );
					ductHeightNode.AppendChild( document.CreateTextNode( duct.DuctHeight.ToString() + "mm" ) );
					ductNode.AppendChild( ductHeightNode );
					XmlNode ductLengthNode = document.CreateElement( "LENGTH" );
					ductLengthNode.AppendChild( document.CreateTextNode( duct.DuctLength.ToString() + "mm" ) );
					ductNode.AppendChild( ductLengthNode );
					XmlNode insulationNode = document.CreateElement( "INSULATION_THICKNESS" );
					XmlNode thicknessAttribute = document.CreateNode( XmlNodeType.Attribute, "Thickness", "Thickness", null );
					thicknessAttribute.Value = duct.DuctInsulationThickness.ToString();
					insulationNode.Attributes.SetNamedItem( thicknessAttribute );
					// The attribute keeps the raw thickness value, which import reads; the text
					// shows it times 25 in mm. For example, a value of 2 writes Thickness="2" and
					// the text "50mm".
					insulationNode.AppendChild( document.CreateTextNode( ( duct.DuctInsulationThickness * 25 ) + "mm" ) );
					ductNode.AppendChild( insulationNode );
					ductsNode.AppendChild( ductNode );
				}
			}
			if ( mainForm.reportOptions.Bends.Count != 0 )
			{
				XmlNode bendsNode = document.CreateElement( "BENDS" );
				root.AppendChild( bendsNode );
				for ( index = 0;index < mainForm.reportOptions.Bends.Count;index++ )
				{
					BendAttenuation bend = (BendAttenuation)mainForm.reportOptions.Bends[index];
					XmlNode bendNode = document.CreateElement( "BEND_" + ( index + 1 ) );
					XmlNode linedNode = document.CreateElement( "LINED" );
					XmlNode linedAttribute = document.CreateNode( XmlNodeType.Attribute, "value", "value", null );
					// As with ducts, the attribute keeps the number for import, and the text is a
					// label: BendType 0 is "Lined" and anything else is "UnLined".
					linedAttribute.Value = bend.BendType.ToString();
					linedNode.Attributes.SetNamedItem( linedAttribute );
					if ( bend.BendType == 0 )
						linedNode.AppendChild( document.CreateTextNode( "Lined" ) );
					else
						linedNode.AppendChild( document.CreateTextNode( "UnLined" ) );
					bendNode.AppendChild( linedNode );
					XmlNode vanesNode = document.CreateElement( "TURNING_VANES" );
					XmlNode vanesAttribute = document.CreateNode( XmlNodeType.Attribute, "value", "value", null );
					vanesAttribute.Value = bend.TurningVaneType.ToString();
					vanesNode.Attributes.SetNamedItem( vanesAttribute );
					// TurningVaneType 0 is labelled "With Turning Vanes"; any other value is
					// labelled "Without Turning Vanes".
					if ( bend.TurningVaneType == 0 )
						vanesNode.AppendChild( document.CreateTextNode( "With Turning Vanes" ) );
					else
						vanesNode.AppendChild( document.CreateTextNode( "Without Turning Vanes" ) );
					bendNode.AppendChild( vanesNode );
					XmlNode bendWidthNode = document.CreateElement( "WIDTH" );
					bendWidthNode.AppendChild( document.CreateTextNode( bend.BendWidth.ToString() + "mm" ) );
					bendNode.AppendChild( bendWidthNode );
					XmlNode sizeNode = document.CreateElement( "SIZE" );
					sizeNode.AppendChild( document.CreateTextNode( bend.BendDiameter.ToString() + "mm" ) );
					bendNode.AppendChild( sizeNode );
					XmlNode quantityNode = document.CreateElement( "QUANTITY" );
					// Quantity has no unit suffix, so import parses the text as it stands.
					quantityNode.AppendChild( document.CreateTextNode( bend.BendQuantity.ToString() ) );
					bendNode.AppendChild( quantityNode );
					bendsNode.AppendChild( bendNode );
				}
			}
			// Only the first entry of OutletAreas is written. Import replaces the list with that
			// single entry.
			if ( mainForm.reportOptions.OutletAreas.Count > 0 )
			{
				OutletEndEffect outletEffect = (OutletEndEffect)mainForm.reportOptions.OutletAreas[0];
				XmlNode outletAreaNode = document.CreateElement( "OUTLETAREA" );
				// The "m2" suffix is two characters, matching the two characters import strips.
				outletAreaNode.AppendChild( document.CreateTextNode( outletEffect.OutletAreaValue.ToString() + "m2" ) );
				root.AppendChild( outletAreaNode );
			}
			if ( mainForm.reportOptions.AdditionalEffects.Count > 0 )
			{
				XmlNode effectsNode = document.CreateElement( "ADDITIONAL_EFFECTS" );
				root.AppendChild( effectsNode );
				for ( index = 0;index < mainForm.reportOptions.AdditionalEffects.Count;index++ )
				{
					AdditionalEffect effect = (AdditionalEffect)mainForm.reportOptions.AdditionalEffects[index];
					// These elements are numbered from 0, unlike ducts and bends. Import reads
					// them by position, so the names are never checked.
					XmlNode effectNode = document.CreateElement( "ADDITIONALEFFECT_" + index );
					// EFFECT must stay the first child, because import reads the eight band values
					// from children 1 to 8.
					XmlNode effectTextNode = document.CreateElement( "EFFECT" );
					effectTextNode.AppendChild( document.CreateTextNode( effect.AdditionalEffectText ) );
					effectNode.AppendChild( effectTextNode );
					XmlNode ae63Node = document.CreateElement( "AE63" );
					ae63Node.AppendChild( document.CreateTextNode( effect[0].ToString() ) );
					effectNode.AppendChild( ae63Node );
					XmlNode ae125Node = document.CreateElement( "AE125" );
					ae125Node.AppendChild( document.CreateTextNode( effect[1].ToString() ) );
					effectNode.AppendChild( ae125Node );
					XmlNode ae250Node = document.CreateElement( "AE250" );
					ae250Node.AppendChild( document.CreateTextNode( effect[2].ToString() ) );
					effectNode.AppendChild( ae250Node );
					XmlNode ae500Node = document.CreateElement( "AE500" );
					ae500Node.AppendChild( document.CreateTextNode( effect[3].ToString() ) );
					effectNode.AppendChild( ae500Node );
					XmlNode ae1KNode = document.CreateElement( "AE1K" );
					ae1KNode.AppendChild( document.CreateTextNode( effect[4].ToString() ) );
					effectNode.AppendChild( ae1KNode );
					XmlNode ae2KNode = document.CreateElement( "AE2K" );
					ae2KNode.AppendChild( document.CreateTextNode( effect[5].ToString() ) );
					effectNode.AppendChild( ae2KNode );
					XmlNode ae4KNode = document.CreateElement( "AE4K" );
					ae4KNode.AppendChild( document.CreateTextNode( effect[6].ToString() ) );
					effectNode.AppendChild( ae4KNode );
					XmlNode ae8KNode = document.CreateElement( "AE8K" );
					ae8KNode.AppendChild( document.CreateTextNode( effect[7].ToString() ) );
					effectNode.AppendChild( ae8KNode );
					effectsNode.AppendChild( effectNode );
				}
			}
			XmlNode directSoundNode = document.CreateElement( "DIRECT_SOUND_TO_TERMINAL" );
			directSoundNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.DirectSoundPercentage.ToString() ) );
			root.AppendChild( directSoundNode );
			XmlNode distanceNode = document.CreateElement( "DISTANCE_LISTENER_TO_TERMINAL" );
			distanceNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.DistanceToListener.ToString() ) );
			root.AppendChild( distanceNode );
			XmlNode terminalAreaNode = document.CreateElement( "TERMINAL_AREA" );
			XmlNode directivityAttribute = document.CreateNode( XmlNodeType.Attribute, "Directivity", "Directivity", null );
			directivityAttribute.Value = mainForm.reportOptions.Directivity.ToString();
			terminalAreaNode.Attributes.SetNamedItem( directivityAttribute );
			// The attribute keeps the stored index and the text shows the matching combo item. The
			// index must be within PrimaryComboTwo.Items, otherwise the indexer throws before
			// anything is saved. Import reads back only the attribute.
			terminalAreaNode.AppendChild( document.CreateTextNode( PrimaryComboTwo.Items[mainForm.reportOptions.Directivity].ToString() ) );
			root.AppendChild( terminalAreaNode );
			XmlNode grilleNode = document.CreateElement( "POSITION_OF_GRILLE" );
			XmlNode grilleAttribute = document.CreateNode( XmlNodeType.Attribute, "POGrille", "POGrille", null );
			grilleAttribute.Value = mainForm.reportOptions.PositionOfGrille.ToString();
			grilleNode.Attributes.SetNamedItem( grilleAttribute );
			// Same pattern: PositionOfGrille is the stored index and must be a valid index into
			// PrimaryComboOne.Items.
			grilleNode.AppendChild( document.CreateTextNode( PrimaryComboOne.Items[mainForm.reportOptions.PositionOfGrille].ToString() ) );
			root.AppendChild( grilleNode );
			XmlNode reverberantNode = document.CreateElement( "REVERBERANT_SOUND_TO_AREA" );
			reverberantNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.ReverberantSoundPercentage.ToString() ) );
			root.AppendChild( reverberantNode );
			XmlNode absorptionNode = document.CreateElement( "ABSORPTION" );
			XmlNode absorptionAttribute = document.CreateNode( XmlNodeType.Attribute, "Absorption", "Absorption", null );
			absorptionAttribute.Value = mainForm.reportOptions.Absorption.ToString();
			absorptionNode.Attributes.SetNamedItem( absorptionAttribute );
			// Absorption indexes OctonaryComboTwo and RoomVolume indexes OctonaryCombo. Both must
			// be in range for their combo.
			absorptionNode.AppendChild( document.CreateTextNode( OctonaryComboTwo.Items[mainForm.reportOptions.Absorption].ToString() ) );
			root.AppendChild( absorptionNode );
			XmlNode roomVolumeNode = document.CreateElement( "ROOM_VOLUME" );
			XmlNode roomVolumeAttribute = document.CreateNode( XmlNodeType.Attribute, "RoomVolume", "RoomVolume", null );
			roomVolumeAttribute.Value = mainForm.reportOptions.RoomVolume.ToString();
			roomVolumeNode.Attributes.SetNamedItem( roomVolumeAttribute );
			roomVolumeNode.AppendChild( document.CreateTextNode( OctonaryCombo.Items[mainForm.reportOptions.RoomVolume].ToString() ) );
			root.AppendChild( roomVolumeNode );
			XmlNode attenuationTypeNode = document.CreateElement( "ATTENUATION_TYPE" );
			// The text is added before the attribute here, but import still reads Attributes[0]
			// for the type index, so it is unaffected.
			attenuationTypeNode.AppendChild( document.CreateTextNode( DuodenaryCombo.Items[mainForm.reportOptions.SelectedAttenuationType].ToString() ) );
			XmlNode attenuationTypeAttribute = document.CreateNode( XmlNodeType.Attribute, "Value", "Value", null );
			attenuationTypeAttribute.Value = mainForm.reportOptions.SelectedAttenuationType.ToString();
			attenuationTypeNode.Attributes.SetNamedItem( attenuationTypeAttribute );
			root.AppendChild( attenuationTypeNode );
			XmlNode attenuationValueNode = document.CreateElement( "ATTENUATION_VALUE" );
			attenuationValueNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.RequiredAttenuationValue.ToString() ) );
			root.AppendChild( attenuationValueNode );
			// The silencer section is written only when a product code is set. On import, its
			// presence also controls whether the insertion losses are loaded.
			if ( mainForm.reportOptions.SilencerProductCode != string.Empty )
			{
				XmlNode silencerCodeNode = document.CreateElement( "SILENCER_PRODUCTCODE" );
				silencerCodeNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerProductCode ) );
				root.AppendChild( silencerCodeNode );
				// HasRequiredElements rejects a file that has SILENCER_PRODUCTCODE but no
				// SILENCER_INSERTION_LOSSES, so both elements are written together.
				XmlNode insertionLossesNode = document.CreateElement( "SILENCER_INSERTION_LOSSES" );
				root.AppendChild( insertionLossesNode );
				XmlNode sl63Node = document.CreateElement( "SL63" );
				sl63Node.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[0].ToString() ) );
				insertionLossesNode.AppendChild( sl63Node );
				XmlNode sl125Node = document.CreateElement( "SL125" );
				sl125Node.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[1].ToString() ) );
				insertionLossesNode.AppendChild( sl125Node );
				XmlNode sl250Node = document.CreateElement( "SL250" );
				sl250Node.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[2].ToString() ) );
				insertionLossesNode.AppendChild( sl250Node );
				XmlNode sl500Node = document.CreateElement( "SL500" );
				sl500Node.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[3].ToString() ) );
				insertionLossesNode.AppendChild( sl500Node );
				XmlNode sl1KNode = document.CreateElement( "SL1K" );
				sl1KNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[4].ToString() ) );
				insertionLossesNode.AppendChild( sl1KNode );
				XmlNode sl2KNode = document.CreateElement( "SL2K" );
				sl2KNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[5].ToString() ) );
				insertionLossesNode.AppendChild( sl2KNode );
				XmlNode sl4KNode = document.CreateElement( "SL4K" );
				sl4KNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[6].ToString() ) );
				insertionLossesNode.AppendChild( sl4KNode );
				XmlNode sl8KNode = document.CreateElement( "SL8K" );
				sl8KNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.SilencerInsertionLoss[7].ToString() ) );
				insertionLossesNode.AppendChild( sl8KNode );
			}
			XmlNode criteriaNode = document.CreateElement( "CRITERIA_ACHIEVED" );
			root.AppendChild( criteriaNode );
			XmlNode nrNode = document.CreateElement( "NR" );
			// The "0" format rounds to a whole number, so 34.6 is saved as "35". Import parses it
			// back as 35, which means fractions do not survive a round trip.
			nrNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.NRValue.ToString( "0" ) ) );
			criteriaNode.AppendChild( nrNode );
			XmlNode dbaNode = document.CreateElement( "dBA" );
			dbaNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.dbaValue.ToString( "0" ) ) );
			criteriaNode.AppendChild( dbaNode );
			XmlNode pncNode = document.CreateElement( "PNC" );
			pncNode.AppendChild( document.CreateTextNode( mainForm.reportOptions.PNCValue.ToString( "0" ) ) );
			criteriaNode.AppendChild( pncNode );
			// A save failure is reported in a message box and the handler returns normally.
			try
			{
				document.Save( ExportDialog.FileName );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( "Could not save the file (" + ex.Message + ")" );
			}
		}
	}
	/// <summary>
	/// Loads a file into reportOptions, replacing the scalar fields and each optional list whose
	/// element is present. Lists whose element is missing keep their current contents.
	/// </summary>
	private void ImportAcousticFile( object sender, EventArgs e )
	{
		MainForm mainForm = null;
		XmlDocument document = null;
		string soundPowerType;
		XmlNodeList soundPowerValues = null;
		int[] insertionLosses;
		XmlNodeList insertionLossNodes;
		XmlNode effectNode;
		XmlNodeList ductNodes;
		OutletEndEffect outletEffect;
		XmlNodeList bendNodes, effectNodes;
		DuctAttenuation duct = null;
		XmlNode ductNode = null;
		BendAttenuation bend = null;
		XmlNode bendNode = null;
		int band;
		AdditionalEffect effect;
		// The filter accepts both the .acs and .acsx extensions; both are parsed as the same XML
		// layout.
		ImportDialog.Filter = "Acoustic Files (*.acs;*.acsx)|*.acs;*.acsx";
		mainForm = (MainForm)MdiParent;
		// CloseQuoteForm runs before the file dialog opens, so it runs even if the user cancels.
		mainForm.CloseQuoteForm();
		if ( ImportDialog.ShowDialog() == DialogResult.OK )
		{
			// Tag is cleared before the load is tried, so it stays null even when the file cannot
			// be opened or fails the check.
			Tag = null;
			document = new XmlDocument();
			// With no resolver, external DTDs or entities referenced by the file are not fetched
			// while loading.
			document.XmlResolver = null;
			try
			{
				document.Load( ImportDialog.FileName );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( "Could not open the file (" + ex.Message + ")" );
				return;
			}
			// This check guards the Item(0) and Attributes[0] reads below, which would otherwise
			// dereference null for a missing element.
			if ( !HasRequiredElements( document ) )
			{
				MessageBox.Show( "The file does not contain the required acoustic data." );
				return;
			}
			mainForm.reportOptions.Location = document.GetElementsByTagName( "LOCATION" ).Item( 0 ).InnerText;
			mainForm.reportOptions.Duty = document.GetElementsByTagName( "DUTY" ).Item( 0 ).InnerText;
			mainForm.reportOptions.Designation = document.GetElementsByTagName( "DESIGNATION" ).Item( 0 ).InnerText;
			mainForm.reportOptions.ProjectName = document.GetElementsByTagName( "PROJECT" ).Item( 0 ).InnerText;
			mainForm.reportOptions.ProductCode = document.GetElementsByTagName( "FAN" ).Item( 0 ).InnerText;
			try
			{
				// The date is parsed with the current culture first, then the invariant culture,
				// and otherwise set to now. A missing DATE element also ends in now, because the
				// null reference from Item(0) is caught by both handlers.
				DateTime date = DateTime.Parse( document.GetElementsByTagName( "DATE" ).Item( 0 ).InnerText );
				mainForm.reportOptions.Date = date;
			}
			catch ( Exception )
			{
				try
				{
					DateTime date = DateTime.Parse( document.GetElementsByTagName( "DATE" ).Item( 0 ).InnerText, CultureInfo.InvariantCulture );
					mainForm.reportOptions.Date = date;
				}
				catch ( Exception )
				{
					DateTime date = DateTime.Now;
					mainForm.reportOptions.Date = date;
				}
			}
			// Any value other than "Inlet" or "Outlet" leaves SoundPowerType unchanged; the loop
			// below then stores nothing unless the previous value was 0 or 1.
			soundPowerType = document.GetElementsByTagName( "INCOMING_SOUNDPOWER" )[0].Attributes[0].InnerText;
			if ( soundPowerType.Equals( "Inlet" ) )
				mainForm.reportOptions.SoundPowerType = 0;
			else
				if ( soundPowerType.Equals( "Outlet" ) )
					mainForm.reportOptions.SoundPowerType = 1;
			soundPowerValues = document.GetElementsByTagName( "INCOMING_SOUNDPOWERVALUES" );
			// Child position becomes the band index, so the first child goes to band 0 whatever
			// its tag name.
			for ( int index = 0;index < soundPowerValues[0].ChildNodes.Count;index++ )
			{
				if ( mainForm.reportOptions.SoundPowerType == 0 )
					mainForm.reportOptions.SetInletSoundPower( index, NumberUtilities.ParseRoundedInt( soundPowerValues[0].ChildNodes[index].InnerText ) );
				else
					if ( mainForm.reportOptions.SoundPowerType == 1 )
						mainForm.reportOptions.SetOutletSoundPower( index, NumberUtilities.ParseRoundedInt( soundPowerValues[0].ChildNodes[index].InnerText ) );
			}
			mainForm.reportOptions.DirectSoundPercentage = NumberUtilities.ParseDouble( document.GetElementsByTagName( "DIRECT_SOUND_TO_TERMINAL" ).Item( 0 ).InnerText );
			mainForm.reportOptions.DistanceToListener = NumberUtilities.ParseDouble( document.GetElementsByTagName( "DISTANCE_LISTENER_TO_TERMINAL" ).Item( 0 ).InnerText );
			// These four values are combo indexes taken from the first attribute, not from the
			// display text that export writes alongside them.
			mainForm.reportOptions.Directivity = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "TERMINAL_AREA" )[0].Attributes[0].InnerText );
			mainForm.reportOptions.PositionOfGrille = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "POSITION_OF_GRILLE" )[0].Attributes[0].InnerText );
			mainForm.reportOptions.ReverberantSoundPercentage = NumberUtilities.ParseDouble( document.GetElementsByTagName( "REVERBERANT_SOUND_TO_AREA" ).Item( 0 ).InnerText );
			mainForm.reportOptions.Absorption = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "ABSORPTION" )[0].Attributes[0].InnerText );
			mainForm.reportOptions.RoomVolume = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "ROOM_VOLUME" )[0].Attributes[0].InnerText );
			mainForm.reportOptions.SelectedAttenuationType = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "ATTENUATION_TYPE" )[0].Attributes[0].InnerText );
			mainForm.reportOptions.RequiredAttenuationValue = NumberUtilities.ParseRoundedInt( document.GetElementsByTagName( "ATTENUATION_VALUE" )[0].InnerText );
			if ( document.GetElementsByTagName( "DUCTS" ).Count != 0 )
			{
				mainForm.reportOptions.Ducts.Clear();
				ductNodes = document.GetElementsByTagName( "DUCTS" );
				for ( int index = 0;index < ductNodes[0].ChildNodes.Count;index++ )
				{
					duct = new DuctAttenuation();
					ductNode = ductNodes[0].ChildNodes[index];
					duct.DuctType = NumberUtilities.ParseRoundedInt( ductNode.ChildNodes[0].Attributes[0].InnerText );
					// Drops the last two characters, the "mm" export appends, before parsing. This
					// assumes the suffix is present.
					duct.DuctWidth = NumberUtilities.ParseDouble( ductNode.ChildNodes[1].InnerText.Substring( 0, ductNode.ChildNodes[1].InnerText.Length - 2 ) );
					duct.DuctHeight = NumberUtilities.ParseDouble( ductNode.ChildNodes[2].InnerText.Substring( 0, ductNode.ChildNodes[2].InnerText.Length - 2 ) );
					duct.DuctLength = NumberUtilities.ParseDouble( ductNode.ChildNodes[3].InnerText.Substring( 0, ductNode.ChildNodes[3].InnerText.Length - 2 ) );
					// Thickness comes from the attribute, not from the ×25 text.
					duct.DuctInsulationThickness = NumberUtilities.ParseRoundedInt( ductNode.ChildNodes[4].Attributes[0].InnerText );
					mainForm.reportOptions.Ducts.Add( duct );
				}
			}
			if ( document.GetElementsByTagName( "BENDS" ).Count != 0 )
			{
				mainForm.reportOptions.Bends.Clear();
				bendNodes = document.GetElementsByTagName( "BENDS" );
				for ( int index = 0;index < bendNodes[0].ChildNodes.Count;index++ )
				{
					bend = new BendAttenuation();
					bendNode = bendNodes[0].ChildNodes[index];
					bend.BendType = NumberUtilities.ParseRoundedInt( bendNode.ChildNodes[0].Attributes[0].InnerText );
					bend.TurningVaneType = NumberUtilities.ParseRoundedInt( bendNode.ChildNodes[1].Attributes[0].InnerText );
					bend.BendWidth = NumberUtilities.ParseDouble( bendNode.ChildNodes[2].InnerText.Substring( 0, bendNode.ChildNodes[2].InnerText.Length - 2 ) );
					bend.BendDiameter = NumberUtilities.ParseDouble( bendNode.ChildNodes[3].InnerText.Substring( 0, bendNode.ChildNodes[3].InnerText.Length - 2 ) );
					bend.BendQuantity = NumberUtilities.ParseRoundedInt( bendNode.ChildNodes[4].InnerText );
					mainForm.reportOptions.Bends.Add( bend );
				}
			}
			if ( document.GetElementsByTagName( "OUTLETAREA" ).Count != 0 )
			{
				mainForm.reportOptions.OutletAreas.Clear();
				outletEffect = new OutletEndEffect();
				// Strips the two-character "m2" suffix and stores a single OutletEndEffect.
				outletEffect.OutletAreaValue = NumberUtilities.ParseDouble( document.GetElementsByTagName( "OUTLETAREA" )[0].InnerText.Substring( 0, document.GetElementsByTagName( "OUTLETAREA" )[0].InnerText.Length - 2 ) );
				mainForm.reportOptions.OutletAreas.Add( outletEffect );
			}
			if ( document.GetElementsByTagName( "ADDITIONAL_EFFECTS" ).Count != 0 )
			{
				mainForm.reportOptions.AdditionalEffects.Clear();
				effectNodes = document.GetElementsByTagName( "ADDITIONAL_EFFECTS" );
				for ( int index = 0;index < effectNodes[0].ChildNodes.Count;index++ )
				{
					effect = new AdditionalEffect();
					effectNode = effectNodes[0].ChildNodes[index];
					effect.AdditionalEffectText = effectNode.ChildNodes[0].InnerText;
					for ( band = 0;band < 8;band++ )
					{
						// Child 0 is the EFFECT text, so band b is read from child b + 1.
						effect[band] = NumberUtilities.ParseDouble( effectNode.ChildNodes[band + 1].InnerText );
					}
					mainForm.reportOptions.AdditionalEffects.Add( effect );
				}
			}
			if ( document.GetElementsByTagName( "SILENCER_PRODUCTCODE" ).Count != 0 )
			{
				mainForm.reportOptions.SilencerProductCode = document.GetElementsByTagName( "SILENCER_PRODUCTCODE" ).Item( 0 ).InnerText;
				insertionLossNodes = document.GetElementsByTagName( "SILENCER_INSERTION_LOSSES" );
				// A fresh eight-element array replaces the property. Bands with no matching child
				// stay 0.
				insertionLosses = new int[8];
				for ( int index = 0;index < insertionLossNodes[0].ChildNodes.Count;index++ )
				{
					insertionLosses[index] = NumberUtilities.ParseRoundedInt( insertionLossNodes[0].ChildNodes[index].InnerText );
				}
				mainForm.reportOptions.SilencerInsertionLoss = insertionLosses;
			}
			// The criteria values are parsed as doubles, but export wrote them rounded to whole
			// numbers.
			mainForm.reportOptions.NRValue = NumberUtilities.ParseDouble( document.GetElementsByTagName( "NR" ).Item( 0 ).InnerText );
			mainForm.reportOptions.dbaValue = NumberUtilities.ParseDouble( document.GetElementsByTagName( "dBA" ).Item( 0 ).InnerText );
			mainForm.reportOptions.PNCValue = NumberUtilities.ParseDouble( document.GetElementsByTagName( "PNC" ).Item( 0 ).InnerText );
			// j() runs only after every reportOptions field has been set.
			j();
		}
	}
	/// <summary>
	/// Returns false if any required element is missing, if an element whose attribute import reads
	/// has no attributes, or if a silencer code appears without its insertion losses. DATE and the
	/// duct, bend, outlet and effect sections are not checked.
	/// </summary>
	private static bool HasRequiredElements( XmlDocument document )
	{
		string[] names = { "LOCATION", "DUTY", "DESIGNATION", "PROJECT", "FAN", "INCOMING_SOUNDPOWERVALUES", "DIRECT_SOUND_TO_TERMINAL", "DISTANCE_LISTENER_TO_TERMINAL", "REVERBERANT_SOUND_TO_AREA", "ATTENUATION_VALUE", "NR", "dBA", "PNC" };
		string[] namesWithAttribute = { "INCOMING_SOUNDPOWER", "TERMINAL_AREA", "POSITION_OF_GRILLE", "ABSORPTION", "ROOM_VOLUME", "ATTENUATION_TYPE" };
		foreach ( string name in names )
		{
			if ( document.GetElementsByTagName( name ).Count == 0 )
				return false;
		}
		foreach ( string name in namesWithAttribute )
		{
			XmlNodeList list = document.GetElementsByTagName( name );
			// Only the first element of each name is checked, because import reads only
			// list[0].Attributes[0].
			if ( list.Count == 0 || list[0].Attributes == null || list[0].Attributes.Count == 0 )
				return false;
		}
		if ( document.GetElementsByTagName( "SILENCER_PRODUCTCODE" ).Count != 0 && document.GetElementsByTagName( "SILENCER_INSERTION_LOSSES" ).Count == 0 )
			return false;
		return true;
	}
	private void ReloadView( object sender, EventArgs e )
	{
		i();
	}
	private void ExportPdf( object sender, EventArgs e )
	{
		MainForm mainForm = null;
		PdfDocument pdf = null;
		ExportDialog.Filter = "PDF Files (*.pdf)|*.pdf";
		ExportDialog.FileName = "";
		if ( ExportDialog.ShowDialog() == DialogResult.OK )
		{
			mainForm = (MainForm)MdiParent;
			// The fan details boxes have no handlers; i() takes them into the sheet that is printed.
			i();
			mainForm.ShowProgress();
			// DoEvents lets the progress window paint before the drawing call blocks the UI
			// thread.
			Application.DoEvents();
			try
			{
				pdf = new PdfDocument();
				// The sheet is drawn from reportOptions together with the project data from
				// MainForm.
				mainForm.reportOptions.DrawSheet( pdf, mainForm.GetProjectData() );
				if ( pdf.SaveToFile( ExportDialog.FileName ) )
					Process.Start( ExportDialog.FileName );
				else
					MessageBox.Show( "Could not save file: " + ExportDialog.FileName );
			}
			catch ( AccessViolationException )
			{
				MessageBox.Show( "A memory error occured while creating the PDF. Please retry or contact support.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Stop );
			}
			catch ( Win32Exception ex )
			{
				MessageBox.Show( "Could not open the PDF file (" + ex.Message + ")" );
			}
			// The progress window is closed after either handled exception as well as after
			// success.
			mainForm.CloseProgress();
		}
	}
	/// <summary>
	/// Copies the eight insertion-loss cells into the existing SilencerInsertionLoss array in
	/// place, then calls r() and h(). Nothing happens while IsModified is true.
	/// </summary>
	private void UpdateInsertionLosses( object sender, EventArgs e )
	{
		MainForm mainForm;
		if ( !IsModified )
		{
			mainForm = (MainForm)MdiParent;
			for ( int index = 0;index < 8;index++ )
				mainForm.reportOptions.SilencerInsertionLoss[index] = NumberUtilities.ParseRoundedInt( TredenaryCells[index].Text );
			r();
			h();
		}
	}
	private void OpenHelp( object sender, EventArgs e )
	{
		MainForm mainForm = null;
		mainForm = (MainForm)MdiParent;
		// The topic path is passed unchanged to MainForm.ShowHelpTopic.
		mainForm.ShowHelpTopic( "::/source/acoustic/acoustic-dialog.htm" );
	}
	protected override void Dispose( bool disposing )
	{
		if ( disposing )
		{
			try
			{
				DisposeComponents();
			}
			finally
			{
				// base.Dispose(true) is in finally, so the form is disposed even if
				// DisposeComponents throws.
				base.Dispose( true );
			}
		}
		else
		{
			base.Dispose( false );
		}
	}
}
