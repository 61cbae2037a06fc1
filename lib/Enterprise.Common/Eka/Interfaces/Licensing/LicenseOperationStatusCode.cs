namespace Enterprise.Eka.Interfaces.Licensing
{
	/// <summary>
	/// What a licence operation came to; shown to the user.
	/// </summary>
	public enum LicenseOperationStatusCode
	{
		Success,
		InvalidKey,
		KeyExpired,
		KeyExpiresSoon
	}
}
