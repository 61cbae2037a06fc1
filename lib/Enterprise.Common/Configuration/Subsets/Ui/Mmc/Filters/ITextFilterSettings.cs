/*
 * Text filter settings: the comparison, Equal or Like, and the text it is compared with.
 */
namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	public interface ITextFilterSettings : IFilterItemSettings
	{
		TextFilterExpressionOperations TextFilterOperations { get; set; }

		string TextFilterValue { get; set; }
	}
}
