namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	/// <summary>
	/// A saved filter of a result pane: the field it filters, with the settings of its kind of filter.
	/// </summary>
	public interface IFilterItemSettings
	{
		string FieldName { get; set; }
	}
}
