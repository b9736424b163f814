using System.IO;

/// <summary>
/// MainForm's product catalogue ("project data").
/// </summary>
public partial class MainForm
{
	private AncillaryCatalog projectData = null;

	/// <summary>
	/// The catalogue, read once from Resources\Data beside the program on the first call.
	/// </summary>
	public AncillaryCatalog GetProjectData()
	{
		if (this.projectData == null)
		{
			this.projectData = new AncillaryCatalog(Path.Combine(Path.Combine(this.GetAppDirectory(), "Resources"), "Data"));
		}
		return this.projectData;
	}
}
