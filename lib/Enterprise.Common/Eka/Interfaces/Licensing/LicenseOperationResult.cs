/*
 * Immutable pair of an operation's severity and its status code, both set once by the constructor
 * and never changed.
 */
namespace Enterprise.Eka.Interfaces.Licensing
{
	public sealed class LicenseOperationResult
	{
		public LicenseOperationResult(LicenseOperationStatus status, LicenseOperationStatusCode statusCode)
		{
			Status = status;
			StatusCode = statusCode;
		}

		public LicenseOperationStatus Status { get; private set; }

		public LicenseOperationStatusCode StatusCode { get; private set; }
	}
}
