namespace Enterprise.Configuration.Subsets.Ui.Mmc.Filters
{
	/// <summary>
	/// How a text filter compares a field with its text.
	/// </summary>
	public enum TextFilterExpressionOperations
	{
		Equal,
		Like
	}
}
