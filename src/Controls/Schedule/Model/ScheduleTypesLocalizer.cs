/*
 * Supplies the EnumLocalizer override with a table pairing each ScheduleTypes value with its
 * display text, read from whichever resource provider is passed in.
 */
namespace Enterprise.Ui.Mmc.Presentation.Controls.Schedule.Model
{
	using System.Collections.Generic;
	using Enterprise.Common.Localizing;

	/// <summary>
	/// Localizes the values of <see cref="ScheduleTypes"/>.
	/// </summary>
	public sealed class ScheduleTypesLocalizer : EnumLocalizer<ScheduleTypes>
	{
		public override IDictionary<ScheduleTypes, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider)
		{
			// A new dictionary is built on each call, so the texts follow the provider given; a
			// ScheduleTypes value missing from this list gets no entry.
			return new Dictionary<ScheduleTypes, string>
				{
					{ ScheduleTypes.Manual, resourceProvider.GetString_ScheduleTypes_Manual() },
					{ ScheduleTypes.Periodically, resourceProvider.GetString_ScheduleTypes_Periodically() },
					{ ScheduleTypes.Daily, resourceProvider.GetString_ScheduleTypes_Daily() },
					{ ScheduleTypes.DaysOfWeek, resourceProvider.GetString_ScheduleTypes_DaysOfWeek() },
					{ ScheduleTypes.Weekly, resourceProvider.GetString_ScheduleTypes_Weekly() },
					{ ScheduleTypes.Monthly, resourceProvider.GetString_ScheduleTypes_Monthly() },
				};
		}
	}
}
