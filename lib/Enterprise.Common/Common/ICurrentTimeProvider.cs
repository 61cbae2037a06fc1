namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Source of the current time and of conversions in the time zone that it serves.
	/// </summary>
	public interface ICurrentTimeProvider
	{
		DateTime GetCurrentLocalTime();

		DateTime ConvertToUtc(DateTime localTime);
	}
}
