/*
 * Finds the enum's localizer through its attribute, creates it by reflection and looks the value
 * up in the dictionary that the localizer builds.
 */
namespace Enterprise.Common.Localizing
{
	using System;

	/// <summary>
	/// Localizes an enum value through the localizer that the enum's <see cref="EnumLocalizerTypeAttribute"/> names.
	/// </summary>
	public static class AttributeBasedEnumValueLocalizer<TEnum>
		where TEnum : struct
	{
		public static string GetLocalizedValue(TEnum value, IResourceProvider resourceProvider)
		{
			var attribute = (EnumLocalizerTypeAttribute)Attribute.GetCustomAttribute(typeof(TEnum), typeof(EnumLocalizerTypeAttribute));
			if (attribute == null)
			{
				throw new InvalidOperationException(typeof(TEnum) + " is not marked with EnumLocalizerTypeAttribute.");
			}

			// Activator needs a public parameterless constructor, and a type not derived from
			// EnumLocalizer<TEnum> fails this cast with InvalidCastException; each call creates a
			// new localizer and a new dictionary.
			var localizer = (EnumLocalizer<TEnum>)Activator.CreateInstance(attribute.LocalizerType);

			return new DictionaryBasedEnumValueLocalizer<TEnum>(localizer.GetLocalizedValuesDictionary(resourceProvider))
				.GetLocalizedString(value);
		}
	}
}
