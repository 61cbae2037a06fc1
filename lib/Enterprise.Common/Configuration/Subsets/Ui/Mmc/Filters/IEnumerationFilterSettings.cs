namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	public interface IEnumerationFilterSettings : IFilterItemSettings
	{
		/// <summary>
		/// Name of the selected enumeration value.
		/// </summary>
		string EnumerationFilterValue { get; set; }
	}
}
