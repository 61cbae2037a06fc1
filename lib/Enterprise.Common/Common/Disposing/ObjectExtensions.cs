namespace Enterprise.Common.Disposing
{
	using System;

	/// <summary>
	/// Extensions that act on an object in place.
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// Calls <paramref name="action" /> with <paramref name="value" /> and returns the value.
		/// </summary>
		public static T With<T>(this T value, Action<T> action)
		{
			action(value);
			return value;
		}
	}
}
