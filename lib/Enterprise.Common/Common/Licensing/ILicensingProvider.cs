/*
 * Changes or removes the active and the additional license key, on top of reading the licensing
 * status.
 */
namespace Enterprise.Common.Licensing
{
	using Enterprise.Eka.Interfaces.Licensing;

	public interface ILicensingProvider : ILicensingStatusProvider
	{
		LicenseOperationResult ChangeActiveKey(byte[] keyContent);

		LicenseOperationResult ChangeAdditionalKey(byte[] keyContent);

		void RemoveActiveKey();

		void RemoveAdditionalKey();
	}
}
