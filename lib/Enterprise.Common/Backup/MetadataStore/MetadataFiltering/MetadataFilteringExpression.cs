namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	/// <summary>
	/// A condition on the fields of the records of the metadata store.
	/// </summary>
	public abstract class MetadataFilteringExpression
	{
	}
}
