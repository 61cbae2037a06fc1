/*
 * Converts enum values to localized texts and those texts back to values.
 */
namespace Enterprise.Common.Localizing
{
	public interface ITwoWayEnumValueLocalizer<TEnum>
		where TEnum : struct
	{
		string GetLocalizedString(TEnum value);

		TEnum GetEnumValueFromLocalizedString(string localizedString);
	}
}
