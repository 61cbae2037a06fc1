namespace Enterprise.Common
{
	using System;

	/// <summary>
	/// Values and helpers of <see cref="DateTime" />.
	/// </summary>
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Stands for a time that never comes, such as the next start of a task that is not scheduled; a local time,
		/// as the console shows next start times in its own time zone.
		/// </summary>
		public static readonly DateTime Never = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Local);
	}
}
