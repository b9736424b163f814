using System;
using System.Windows.Forms;

/// <summary>
/// The dialog's handlers and view helpers. Every input writes its value into
/// mainForm.reportOptions (the AcousticSheet) and the rows below it are worked out again from the
/// sheet. The fan details boxes have no handlers: i() takes them into the sheet. IsModified is
/// true while the helpers fill the inputs, so their change handlers do not write back.
/// </summary>
public partial class AcousticAnalysisDialog : Form
{
	/// <summary>Total sound pressure per band, as i() last worked it out, before rounding.</summary>
	private double[] TotalLevels = new double[8];

	private void DialogLoad( object sender, EventArgs e )
	{
		j();
	}

	private void NewAnalysis( object sender, EventArgs e )
	{
		MainForm mainForm = (MainForm)MdiParent;
		mainForm.NewAcousticAnalysis();
		j();
	}

	private void SoundPowerTypeChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.SoundPowerType = QuinaryCombo.SelectedIndex;
			ShowSoundPower();
			i();
		}
	}

	private void PowerLevelChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			int[] levels = NumberUtilities.ParseTextBoxes( SenaryCells );
			for ( int band = 0;band < 8;band++ )
			{
				if ( mainForm.reportOptions.SoundPowerType == 0 )
					mainForm.reportOptions.SetInletSoundPower( band, levels[band] );
				else
					mainForm.reportOptions.SetOutletSoundPower( band, levels[band] );
			}
			i();
		}
	}

	private void DirectSoundChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.DirectSoundPercentage = NumberUtilities.ParseDouble( SecondaryCell9.Text );
			i();
		}
	}

	private void ListenerDistanceChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.DistanceToListener = NumberUtilities.ParseDouble( TertiaryNote.Text );
			i();
		}
	}

	private void TerminalAreaChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.Directivity = PrimaryComboTwo.SelectedIndex;
			i();
		}
	}

	private void PositionChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.PositionOfGrille = PrimaryComboOne.SelectedIndex;
			i();
		}
	}

	private void SoundToAreaChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.ReverberantSoundPercentage = NumberUtilities.ParseDouble( OctonaryNote.Text );
			i();
		}
	}

	private void AbsorptionChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.Absorption = OctonaryComboTwo.SelectedIndex;
			i();
		}
	}

	private void RoomVolumeChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.RoomVolume = OctonaryCombo.SelectedIndex;
			i();
		}
	}

	private void AttenuationTypeChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.SelectedAttenuationType = DuodenaryCombo.SelectedIndex;
			i();
		}
	}

	private void RequiredAttenuationChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.RequiredAttenuationValue = NumberUtilities.ParseRoundedInt( DuodenaryCell9.Text );
			i();
		}
	}

	private void SelectedSilencerChanged( object sender, EventArgs e )
	{
		if ( !IsModified )
		{
			MainForm mainForm = (MainForm)MdiParent;
			mainForm.reportOptions.SilencerProductCode = TredenaryNote.Text;
		}
	}

	/// <summary>
	/// Opens the duct system effects on the same sheet. The form hides itself on OK, so one
	/// already made is shown again with the sheet's current values.
	/// </summary>
	private void ShowDuctSystemEffects( object sender, EventArgs e )
	{
		MainForm mainForm = (MainForm)MdiParent;
		DuctSystemEffectsForm effectsForm = null;
		foreach ( Form child in mainForm.MdiChildren )
		{
			if ( child is DuctSystemEffectsForm )
				effectsForm = (DuctSystemEffectsForm)child;
		}
		if ( effectsForm == null )
		{
			effectsForm = new DuctSystemEffectsForm();
			effectsForm.MdiParent = mainForm;
			effectsForm.SystemModel = mainForm.reportOptions;
			effectsForm.Show();
		}
		else
		{
			effectsForm.SystemModel = mainForm.reportOptions;
			effectsForm.LoadSoundPowerLevels();
			effectsForm.Show();
			effectsForm.Activate();
		}
	}

	/// <summary>
	/// "Select a Silencer:" lists the silencers that give the attenuation required in every band
	/// at the duty's airflow. The duty reads as the fan data sheet writes it ("1.0 m³/s @ 500 Pa");
	/// when it gives no airflow, the airflow is asked for.
	/// </summary>
	private void SelectSilencer( object sender, EventArgs e )
	{
		MainForm mainForm = (MainForm)MdiParent;
		AcousticSheet sheet = mainForm.reportOptions;
		// Takes the fan details into the sheet and works out the attenuation required.
		i();
		double airflow = ReadDutyAirflow( sheet.Duty );
		if ( airflow <= 0 )
		{
			int unit = mainForm.GetUnitSetting( "Airflow" );
			string text = "";
			if ( MainForm.ShowInputBox( "Select a Silencer", "Airflow (" + UnitConverter.FlowUnits[unit] + "):", ref text, 10 ) != DialogResult.OK )
				return;
			airflow = UnitConverter.ConvertFlowRate( NumberUtilities.ParseDouble( text ), unit, 0 );
		}
		SearchCriteria requirements = new SearchCriteria( airflow, 0, 0 );
		requirements.b( sheet.AttenuationRequired, 0 );
		requirements.Location = sheet.Location;
		requirements.Designation = sheet.Designation;
		mainForm.ShowSilencerResults( requirements );
	}

	/// <summary>The airflow (m³/s) a duty such as "1.0 m³/s @ 500 Pa" starts with; 0 when it has none.</summary>
	private static double ReadDutyAirflow( string duty )
	{
		string[] words = duty.Split( ' ' );
		int unit = words.Length > 1 ? Array.IndexOf( UnitConverter.FlowUnits, words[1] ) : -1;
		double airflow;
		if ( unit < 0 || !double.TryParse( words[0], out airflow ) )
			return 0;
		return UnitConverter.ConvertFlowRate( airflow, unit, 0 );
	}

	/// <summary>Shows the whole sheet: the fan details, every input, then the worked-out rows.</summary>
	private void j()
	{
		MainForm mainForm = (MainForm)MdiParent;
		AcousticSheet sheet = mainForm.reportOptions;
		IsModified = true;
		SenaryInput.Text = sheet.ProductCode;
		SenaryInputTwo.Text = sheet.Duty;
		SenaryInputThree.Text = sheet.ProjectName;
		SenaryInputFour.Text = sheet.Location;
		SenaryInputFive.Text = sheet.Designation;
		SenaryDatePicker.Value = sheet.Date;
		QuinaryCombo.SelectedIndex = sheet.SoundPowerType;
		SecondaryCell9.Text = sheet.DirectSoundPercentage.ToString();
		TertiaryNote.Text = sheet.DistanceToListener.ToString();
		PrimaryComboOne.SelectedIndex = sheet.PositionOfGrille;
		OctonaryNote.Text = sheet.ReverberantSoundPercentage.ToString();
		OctonaryComboTwo.SelectedIndex = sheet.Absorption;
		OctonaryCombo.SelectedIndex = sheet.RoomVolume;
		DuodenaryCombo.SelectedIndex = sheet.SelectedAttenuationType;
		DuodenaryCell9.Text = sheet.RequiredAttenuationValue.ToString();
		TredenaryNote.Text = sheet.SilencerProductCode;
		for ( int band = 0;band < 8;band++ )
			TredenaryCells[band].Text = sheet.SilencerInsertionLoss[band].ToString();
		IsModified = false;
		ShowSoundPower();
		i();
	}

	/// <summary>Shows the inlet or outlet sound power, as the sheet's SoundPowerType says.</summary>
	private void ShowSoundPower()
	{
		MainForm mainForm = (MainForm)MdiParent;
		IsModified = true;
		for ( int band = 0;band < 8;band++ )
		{
			if ( mainForm.reportOptions.SoundPowerType == 0 )
				SenaryCells[band].Text = mainForm.reportOptions.GetInletSoundPower( band ).ToString();
			else
				SenaryCells[band].Text = mainForm.reportOptions.GetOutletSoundPower( band ).ToString();
		}
		IsModified = false;
	}

	/// <summary>
	/// Works the analysis out again from the sheet, row by row as AcousticSheet.DrawSheet prints
	/// it: sound power leaving the system, the direct and reverberant corrections and pressures,
	/// the total and the attenuation required; then r() and h().
	/// </summary>
	private void i()
	{
		MainForm mainForm = (MainForm)MdiParent;
		AcousticSheet sheet = mainForm.reportOptions;
		sheet.ProductCode = SenaryInput.Text;
		sheet.Duty = SenaryInputTwo.Text;
		sheet.ProjectName = SenaryInputThree.Text;
		sheet.Location = SenaryInputFour.Text;
		sheet.Designation = SenaryInputFive.Text;
		sheet.Date = SenaryDatePicker.Value;
		IsModified = true;
		// The duct system effects set the directivity from the outlet area.
		PrimaryComboTwo.SelectedIndex = sheet.Directivity;
		double[] systemEffects = sheet.SumSoundPowers();
		double directCorrection = sheet.GetDirectSoundCorrection();
		double distanceCorrection = sheet.GetDistanceCorrection();
		double reverberantCorrection = sheet.GetReverberantSoundCorrection();
		for ( int band = 0;band < 8;band++ )
		{
			double leaving;
			if ( sheet.SoundPowerType == 0 )
				leaving = sheet.GetInletSoundPower( band ) + systemEffects[band];
			else
				leaving = sheet.GetOutletSoundPower( band ) + systemEffects[band];
			double grilleCorrection = sheet.GetGrilleCorrection( band );
			double absorptionCorrection = sheet.GetAbsorptionCorrection( band );
			double direct = leaving + directCorrection + distanceCorrection + grilleCorrection;
			double reverberant = leaving + NumberUtilities.ParseRoundedInt( reverberantCorrection.ToString() ) + NumberUtilities.ParseRoundedInt( absorptionCorrection.ToString( "0" ) );
			// The rounded direct and reverberant levels are added as energies.
			double directPressure = Math.Pow( 2e-05 * Math.Pow( 10d, NumberUtilities.ParseDouble( direct.ToString( "0" ) ) / 20d ), 2d );
			double reverberantPressure = Math.Pow( 2e-05 * Math.Pow( 10d, NumberUtilities.ParseDouble( reverberant.ToString( "0" ) ) / 20d ), 2d );
			TotalLevels[band] = 20d * Math.Log10( Math.Sqrt( directPressure + reverberantPressure ) / 2e-05 );
			NotesCells[band].Text = leaving.ToString( "0" );
			TertiaryCells[band].Text = directCorrection.ToString( "0" );
			SecondaryCells[band].Text = distanceCorrection.ToString( "0" );
			PrimaryCells[band].Text = grilleCorrection.ToString( "0" );
			ReferenceCells[band].Text = direct.ToString( "0" );
			SeptenaryCells[band].Text = reverberantCorrection.ToString( "0" );
			OctonaryCells[band].Text = absorptionCorrection.ToString( "0" );
			NonaryCells[band].Text = reverberant.ToString( "0" );
			DenaryCells[band].Text = TotalLevels[band].ToString( "0" );
		}
		int[] required = sheet.ComputeAttenuationRequired( TotalLevels );
		for ( int band = 0;band < 8;band++ )
			DuodenaryCells[band].Text = required[band].ToString();
		QuindenaryLabelSeven.Text = sheet.DistanceToListenerText;
		StatusLabel.Text = sheet.DistanceToListenerText;
		IsModified = false;
		r();
		h();
	}

	/// <summary>Shows the resultant sound pressure: the total less the silencer's insertion loss.</summary>
	private void r()
	{
		MainForm mainForm = (MainForm)MdiParent;
		double[] resultant = mainForm.reportOptions.ApplyInsertionLoss( TotalLevels );
		for ( int band = 0;band < 8;band++ )
			QuattuordenaryCells[band].Text = resultant[band].ToString();
	}

	/// <summary>Shows the criteria achieved (NR, dBA, PNC) by the resultant sound pressure.</summary>
	private void h()
	{
		MainForm mainForm = (MainForm)MdiParent;
		mainForm.reportOptions.CalculateCriteria( mainForm.reportOptions.ApplyInsertionLoss( TotalLevels ) );
		QuindenaryInputThree.Text = mainForm.reportOptions.NRValue.ToString( "0" );
		QuindenaryInputTwo.Text = mainForm.reportOptions.dbaValue.ToString( "0" );
		QuindenaryInput.Text = mainForm.reportOptions.PNCValue.ToString( "0" );
	}
}
