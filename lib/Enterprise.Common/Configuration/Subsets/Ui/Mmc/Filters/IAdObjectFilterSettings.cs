/*
 * Filter settings that store the chosen directory object's GUID and its name.
 */
namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	using System;

	public interface IAdObjectFilterSettings : IFilterItemSettings
	{
		Guid SelectedObjectGuid { get; set; }

		string SelectedObjectName { get; set; }
	}
}
