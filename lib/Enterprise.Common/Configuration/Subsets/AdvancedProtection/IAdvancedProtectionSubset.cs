namespace Enterprise.Configuration.Subsets.AdvancedProtection
{
	/// <summary>
	/// Settings of the password that protects the console.
	/// </summary>
	public interface IAdvancedProtectionSubset
	{
		/// <summary>
		/// Base64 of the SHA-256 hash of the password's UTF-8 bytes.
		/// </summary>
		string PasswordHash { get; }
	}
}
