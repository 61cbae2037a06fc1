/*
 * Holds what is known of one licence key. The constructor fills it once, and since every property
 * has a private setter, nothing changes it afterwards. LicensingStatusInfo2 reads IsInstalled and
 * IsActivationTicket from the active key to decide whether the product is fully functional.
 */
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
			Owner = owner;
			LicensesCount = licensesCount;
			SerialNumber = serialNumber;
			IsInstalled = isInstalled;
			IsActivationTicket = isActivationTicket;
		}

		public LicenseKeyType Type { get; private set; }

		public DateTime LicenseExpirationDate { get; private set; }

		public string Owner { get; private set; }

		public int LicensesCount { get; private set; }

		public string SerialNumber { get; private set; }

		/// <summary>
		/// When false on the active key, LicensingStatusInfo2.IsFullyFunctional returns false.
		/// </summary>
		public bool IsInstalled { get; private set; }

		/// <summary>
		/// When true on the active key, IsFullyFunctional returns false, even if the key is
		/// installed.
		/// </summary>
		public bool IsActivationTicket { get; private set; }
	}
}
