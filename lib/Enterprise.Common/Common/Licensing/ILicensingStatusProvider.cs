/*
 * Gives the current licensing status as one LicensingStatusInfo2.
 */
namespace Enterprise.Common.Licensing
{
	using Enterprise.Eka.Interfaces.Licensing;

	public interface ILicensingStatusProvider
	{
		LicensingStatusInfo2 GetLicensingStatusInfo();
	}
}
