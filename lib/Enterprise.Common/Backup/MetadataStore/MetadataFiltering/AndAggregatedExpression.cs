namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	/// <summary>
	/// Met when all of its expressions are met; with no expression, by every record.
	/// </summary>
	public sealed class AndAggregatedExpression : MetadataFilteringExpression
	{
		public AndAggregatedExpression(params MetadataFilteringExpression[] expressions)
		{
			Expressions = expressions;
		}

		public MetadataFilteringExpression[] Expressions { get; }
	}
}
