namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	using System;
	using System.Collections;

	/// <summary>
	/// Compares a field of a record with a value.
	/// </summary>
	public sealed class BinaryPredicate : MetadataFilteringExpression
	{
		public BinaryPredicate(string fieldName, BinaryPredicateTypes predicateType, object value)
		{
			FieldName = fieldName;
			PredicateType = predicateType;
			Value = value;
		}

		public string FieldName { get; }

		public BinaryPredicateTypes PredicateType { get; }

		public object Value { get; }

		public override bool IsMatch(Func<string, object> getFieldValue)
		{
			var fieldValue = getFieldValue(FieldName);
			if (fieldValue == null || Value == null)
			{
				return PredicateType == BinaryPredicateTypes.Equal && fieldValue == Value;
			}

			switch (PredicateType)
			{
				case BinaryPredicateTypes.Equal:
					return CompareWithValue(fieldValue) == 0;

				case BinaryPredicateTypes.LessOrEqual:
					return CompareWithValue(fieldValue) <= 0;

				case BinaryPredicateTypes.ReversedLess:
					return CompareWithValue(fieldValue) > 0;

				case BinaryPredicateTypes.Like:
					return fieldValue.ToString().IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;

				default:
					throw new NotSupportedException(PredicateType.ToString());
			}
		}

		/// <summary>
		/// Brings the field's value to the type of <see cref="Value"/> (an enumeration field to its number or
		/// name, an int field to long...) and compares the two; text is compared with case ignored.
		/// </summary>
		private int CompareWithValue(object fieldValue)
		{
			if (fieldValue.GetType() != Value.GetType() && fieldValue is IConvertible)
			{
				fieldValue = Convert.ChangeType(fieldValue, Value.GetType());
			}

			var text = fieldValue as string;
			return text != null
				? StringComparer.OrdinalIgnoreCase.Compare(text, (string)Value)
				: Comparer.Default.Compare(fieldValue, Value);
		}
	}
}
