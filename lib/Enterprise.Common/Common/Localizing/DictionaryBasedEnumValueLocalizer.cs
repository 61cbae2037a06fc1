/*
 * Looks enum values and their texts up in both directions in one dictionary that the caller
 * supplies.
 */
namespace Enterprise.Common.Localizing
{
	using System;
	using System.Collections.Generic;

	public sealed class DictionaryBasedEnumValueLocalizer<TEnum> : ITwoWayEnumValueLocalizer<TEnum>
		where TEnum : struct
	{
		private readonly IDictionary<TEnum, string> _localizedValues;

		public DictionaryBasedEnumValueLocalizer(IDictionary<TEnum, string> localizedValues)
		{
			_localizedValues = localizedValues;
		}

		public string GetLocalizedString(TEnum value)
		{
			string localizedString;
			// A value that the dictionary lacks throws rather than yielding null.
			if (!_localizedValues.TryGetValue(value, out localizedString))
			{
				throw new ArgumentOutOfRangeException("value", value, "The value has no localized text.");
			}

			return localizedString;
		}

		public TEnum GetEnumValueFromLocalizedString(string localizedString)
		{
			// A linear scan with ordinal string equality: when two values share a text, whichever
			// the dictionary enumerates first is returned.
			foreach (var pair in _localizedValues)
			{
				if (pair.Value == localizedString)
				{
					return pair.Key;
				}
			}

			throw new ArgumentOutOfRangeException("localizedString", localizedString, "No value has this localized text.");
		}
	}
}
