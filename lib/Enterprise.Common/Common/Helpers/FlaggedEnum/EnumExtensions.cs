namespace Enterprise.Common.Helpers.FlaggedEnum
{
	using System;
	using System.Linq;

	/// <summary>
	/// Helpers for enumeration types.
	/// </summary>
	public static class EnumExtensions
	{
		/// <summary>
		/// The values that <typeparamref name="TEnum" /> declares, in the order of their values.
		/// </summary>
		public static TEnum[] GetValues<TEnum>()
			where TEnum : struct
		{
			return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().ToArray();
		}
	}
}
