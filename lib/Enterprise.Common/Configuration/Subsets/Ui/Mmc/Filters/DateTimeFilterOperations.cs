namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	/// <summary>
	/// How a date filter compares a field with its date or with its period.
	/// </summary>
	public enum DateTimeFilterOperations
	{
		Before,
		For,
		After,
		IsInPeriod
	}
}
