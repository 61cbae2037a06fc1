namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	/// <summary>
	/// How a <see cref="BinaryPredicate"/> compares a field (left) with a value (right).
	/// </summary>
	public enum BinaryPredicateTypes
	{
		/// <summary>field = value</summary>
		Equal,
		/// <summary>field &lt;= value</summary>
		LessOrEqual,
		/// <summary>value &lt; field: Less with its operands reversed.</summary>
		ReversedLess,
		/// <summary>The field's text contains the value's text, case ignored.</summary>
		Like
	}
}
