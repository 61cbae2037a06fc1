/*
 * Number filter whose value is kept as text, not as a number.
 */
namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	public interface INumberFilterSettings : IFilterItemSettings
	{
		string ValueText { get; set; }
	}
}
