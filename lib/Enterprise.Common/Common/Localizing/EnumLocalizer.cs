namespace Enterprise.Common.Localizing
{
	using System.Collections.Generic;

	/// <summary>
	/// Gives the localized text of each value of an enum; named by <see cref="EnumLocalizerTypeAttribute"/>.
	/// </summary>
	public abstract class EnumLocalizer<TEnum>
		where TEnum : struct
	{
		public abstract IDictionary<TEnum, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider);
	}
}
