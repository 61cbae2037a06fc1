namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	using System;

	/// <summary>
	/// A condition on the fields of the records of the metadata store.
	/// </summary>
	public abstract class MetadataFilteringExpression
	{
		/// <summary>
		/// Tells whether a record meets the condition.
		/// </summary>
		/// <param name="getFieldValue">Returns the value of the record's field of the given name.</param>
		public abstract bool IsMatch(Func<string, object> getFieldValue);
	}
}
