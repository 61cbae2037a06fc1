namespace Enterprise.Eka.Interfaces.Licensing
{
	/// <summary>
	/// The licensing state of the product: its active and additional keys and, when the active key does not
	/// make it fully functional, why.
	/// </summary>
	public sealed class LicensingStatusInfo2
	{
		public LicensingStatusInfo2(LicenseKeyInfo2 activeKey, LicenseKeyInfo2 additionalKey, InvalidityReason? invalidityReason)
		{
			ActiveKey = activeKey;
			AdditionalKey = additionalKey;
			InvalidityReason = invalidityReason;
		}

		public LicenseKeyInfo2 ActiveKey { get; private set; }

		public LicenseKeyInfo2 AdditionalKey { get; private set; }

		public InvalidityReason? InvalidityReason { get; private set; }

		public bool IsFullyFunctional()
		{
			return ActiveKey.IsInstalled && !ActiveKey.IsActivationTicket && !InvalidityReason.HasValue;
		}
	}
}
