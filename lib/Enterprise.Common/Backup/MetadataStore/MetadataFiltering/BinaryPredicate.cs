namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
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
	}
}
