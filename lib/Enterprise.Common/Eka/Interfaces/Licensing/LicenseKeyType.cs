/*
 * Kinds of licence key, as stored in LicenseKeyInfo2.Type.
 */
namespace Enterprise.Eka.Interfaces.Licensing
{
	public enum LicenseKeyType
	{
		Ekom,
		Stub
	}
}
