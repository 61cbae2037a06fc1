namespace Enterprise.Eka.Interfaces.Licensing
{
	using System;

	/// <summary>
	/// What is known of one licence key.
	/// </summary>
	public sealed class LicenseKeyInfo2
	{
		public LicenseKeyInfo2(
			LicenseKeyType type,
			DateTime licenseExpirationDate,
			int daysToExpiration,
			string owner,
			int licensesCount,
			string serialNumber,
			bool isInstalled,
			int usedLicensesCount,
			bool isActivationTicket,
			DateTime activationDate,
			SubscriptionInfo subscription,
			string productName,
			string productVersion)
		{
			Type = type;
			LicenseExpirationDate = licenseExpirationDate;
			DaysToExpiration = daysToExpiration;
			Owner = owner;
			LicensesCount = licensesCount;
			SerialNumber = serialNumber;
			IsInstalled = isInstalled;
			UsedLicensesCount = usedLicensesCount;
			IsActivationTicket = isActivationTicket;
			ActivationDate = activationDate;
			Subscription = subscription;
			ProductName = productName;
			ProductVersion = productVersion;
		}

		public LicenseKeyType Type { get; private set; }

		public DateTime LicenseExpirationDate { get; private set; }

		public int DaysToExpiration { get; private set; }

		public string Owner { get; private set; }

		public int LicensesCount { get; private set; }

		public string SerialNumber { get; private set; }

		public bool IsInstalled { get; private set; }

		public int UsedLicensesCount { get; private set; }

		public bool IsActivationTicket { get; private set; }

		public DateTime ActivationDate { get; private set; }

		public SubscriptionInfo Subscription { get; private set; }

		public string ProductName { get; private set; }

		public string ProductVersion { get; private set; }
	}
}
