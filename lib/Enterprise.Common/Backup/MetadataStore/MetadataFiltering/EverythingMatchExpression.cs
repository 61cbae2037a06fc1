namespace Enterprise.Backup.MetadataStore.MetadataFiltering
{
	using System;

	/// <summary>
	/// Met by every record.
	/// </summary>
	public sealed class EverythingMatchExpression : MetadataFilteringExpression
	{
		public override bool IsMatch(Func<string, object> getFieldValue)
		{
			return true;
		}
	}
}
