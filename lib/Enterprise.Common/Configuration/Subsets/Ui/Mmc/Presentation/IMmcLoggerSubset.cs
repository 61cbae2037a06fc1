namespace Enterprise.Configuration.Subsets.Ui.Mmc.Presentation
{
	/// <summary>
	/// Whether the console writes its diagnostic log.
	/// </summary>
	public interface IMmcLoggerSubset
	{
		bool Enabled { get; set; }
	}
}
