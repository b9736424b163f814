/*
 * Loads the catalogue through a MainForm and searches it for silencers. Each silencer found must
 * meet the required loss in all eight bands and have a pressure loss from 1 to 150.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The shipped catalogue, loaded as the program loads it (MainForm.GetProjectData), and the
/// silencer search over it.
/// </summary>
public class CatalogTests
{
	/// <summary>
	/// The catalogue is returned from inside the using block, so the test goes on using it after
	/// its form is disposed.
	/// </summary>
	private static AncillaryCatalog Catalog()
	{
		using (MainForm main = new MainForm())
		{
			return main.GetProjectData();
		}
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
