namespace Enterprise.Common.Licensing
{
	using System;
	using System.Globalization;
	using Enterprise.Common.Localizing;

	public static class LicensingLocalizationHelpers
	{
		/// <summary>
		/// The expiration date of an installed key as the user reads it; an absent key has none, a key that
		/// never expires (<see cref="DateTime.MaxValue"/>) reads as unlimited.
		/// </summary>
		public static string GetExpirationDateString(bool isInstalled, DateTime expirationDate, IResourceProvider resourceProvider)
		{
			if (!isInstalled)
			{
				return string.Empty;
			}

			if (expirationDate.Date == DateTime.MaxValue.Date)
			{
				return resourceProvider.GetString_Licensing_ExpirationUnlimited();
			}

			return expirationDate.ToString("d", CultureInfo.CurrentCulture);
		}
	}
}
