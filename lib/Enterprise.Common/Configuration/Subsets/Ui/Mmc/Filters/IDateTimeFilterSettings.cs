/*
 * Date filter settings: the operation, a single date, and a From and To pair for period
 * comparisons.
 */
namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	using System;

	public interface IDateTimeFilterSettings : IFilterItemSettings
	{
		DateTimeFilterOperations DateTimeFilterOperations { get; set; }

		DateTime DateTimeFilterValue { get; set; }

		DateTime From { get; set; }

		DateTime To { get; set; }
	}
}
