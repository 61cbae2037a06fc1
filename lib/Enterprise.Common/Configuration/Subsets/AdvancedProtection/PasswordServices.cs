namespace Enterprise.Configuration.Subsets.AdvancedProtection
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	public static class PasswordServices
	{
		/// <summary>
		/// Tells whether <paramref name="password"/> (null is taken as empty) is the one whose hash the settings hold.
		/// </summary>
		public static bool PasswordMatches(string password, IAdvancedProtectionSubset settings)
		{
			using (var sha256 = SHA256.Create())
			{
				var hash = Convert.ToBase64String(sha256.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
				return string.Equals(hash, settings.PasswordHash, StringComparison.Ordinal);
			}
		}
	}
}
