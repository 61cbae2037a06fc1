namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	/// <summary>
	/// Met by every record.
	/// </summary>
	public sealed class EverythingMatchExpression : MetadataFilteringExpression
	{
	}
}
