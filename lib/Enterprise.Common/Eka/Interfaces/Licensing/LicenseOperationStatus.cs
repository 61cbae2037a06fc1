/*
 * Severity levels carried by LicenseOperationResult.Status.
 */
namespace Enterprise.Eka.Interfaces.Licensing
{
	public enum LicenseOperationStatus
	{
		Ok,
		Warning,
		Error,
		RemindAboutKeyExpiration
	}
}
