using System;
using System.Linq;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// The shipped catalogue, loaded as the program loads it (MainForm.GetProjectData), and the fan
/// and silencer searches over it.
/// </summary>
public class CatalogTests
{
	private static AncillaryCatalog Catalog()
	{
		using (MainForm main = new MainForm())
		{
			return main.GetProjectData();
		}
	}

	private static FanCriteria Duty(AncillaryCatalog catalog, double airflow, double pressure)
	{
		FanCriteria criteria = new FanCriteria(airflow, 0, pressure, 0);
		criteria.MotorSpec = catalog.az()[0];
		return criteria;
	}

	[Fact]
	public void FindsFansOperatingOnTheirCurvesWithinTheTolerances()
	{
		AncillaryCatalog catalog = Catalog();
		FanCriteria criteria = Duty(catalog, 2.0, 300.0);
		Assert.Equal(AncillaryCatalog.FanMotorMode.None, catalog.ab(criteria));
		Assert.True(catalog.ac(criteria));
		FanSelection[] fans = catalog.au();
		// The 20 degree blade setting falls just short of the duty flow, the 25 degree one is the
		// smallest that reaches it; the smaller centrifugal and both wall fans fall short.
		Assert.Equal(new[] { "AP630-6-25", "CI500" }, fans.Select(f => f.Model.ProductCodeOnly).ToArray());
		FanRange[] ranges = catalog.GetFanRanges(criteria);
		foreach (FanSelection fan in fans)
		{
			Assert.Contains(fan.Model.Range, ranges);
			double percent = fan.ActualAirflow / criteria.Airflow * 100.0;
			Assert.InRange(percent, criteria.ToleranceMin, criteria.ToleranceMax);
			Assert.Equal(fan.Model.ad(fan.ActualAirflow), fan.ActualPressure, 3);
			Assert.Equal(criteria.Pressure / (criteria.Airflow * criteria.Airflow) * fan.ActualAirflow * fan.ActualAirflow, fan.ActualPressure, 0);
			Assert.True(fan.Model.CurrentMotor.Power >= fan.ActualPower);
			Assert.True(fan.UnitPrice > 0);
		}
	}

	[Fact]
	public void DutyNoFanMeetsRecordsWhyEachFailed()
	{
		AncillaryCatalog catalog = Catalog();
		Assert.False(catalog.ac(Duty(catalog, 10.0, 2000.0)));
		Assert.Empty(catalog.au());
		Assert.NotEqual("", catalog.ac());
		FailedFanEntry[] failed = catalog.GetListOfFailedReasons();
		Assert.Equal(8, failed.Length);
		Assert.All(failed, f => Assert.Equal("Duty not on the curve within the tolerances", f.ToString()));
	}

	[Fact]
	public void SilencersFoundMeetTheRequiredLossAndPressureDrop()
	{
		AncillaryCatalog catalog = Catalog();
		SearchCriteria requirements = new SearchCriteria(1.0, 150.0, 0);
		requirements.b(new[] { 0, 5, 10, 20, 25, 20, 12, 8 }, 0);
		Assert.True(catalog.FindSilencers(requirements));
		SilencerDataSheet[] found = catalog.af();
		Assert.DoesNotContain(found, s => s.Product.ProductCode == "CS0400-0600");
		Assert.Contains(found, s => s.Product.ProductCode == "CS0400-0900");
		foreach (SilencerDataSheet sheet in found)
		{
			for (int band = 0; band < 8; band++)
			{
				Assert.True(sheet.Product.SoundLevels[band] >= requirements.RequiredLoss[band]);
			}
			Assert.InRange(sheet.PressureLoss, 1, 150);
		}
	}
}
