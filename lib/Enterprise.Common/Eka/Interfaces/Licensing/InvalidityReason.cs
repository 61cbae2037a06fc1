namespace Enterprise.Eka.Interfaces.Licensing
{
	/// <summary>
	/// Why an installed licence does not make the product fully functional.
	/// </summary>
	public enum InvalidityReason
	{
		LicensesCountMismatch
	}
}
