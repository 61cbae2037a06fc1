/*
 * Base for models that show a next start time: the constructor requires a DateTime of Local kind
 * and stores it formatted with the short "g" pattern, or an empty string for Never.
 */
using System;

using Enterprise.Common;


namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	public abstract class NextStartTimeModelBase
	{
		protected NextStartTimeModelBase(
			[CommonKnowledge("DateTimeKind.Local")] DateTime nextStartTimeInConsoleTimeZone, IFormatProvider formatProvider)
		{
			Guard.CheckTrue(DateTimeKind.Local == nextStartTimeInConsoleTimeZone.Kind, "NextStartTimeModelBase accepts time in local time zone");
			FormattedTime = nextStartTimeInConsoleTimeZone == DateTimeExtensions.Never
					? string.Empty
					: nextStartTimeInConsoleTimeZone.ToString("g", formatProvider);
		}


		public string FormattedTime { get; }
	}
}
