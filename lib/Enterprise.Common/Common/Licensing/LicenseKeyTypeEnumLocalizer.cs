/*
 * Maps license key types to display texts taken from the resource provider.
 */
namespace Enterprise.Common.Licensing
{
	using System.Collections.Generic;
	using Enterprise.Common.Localizing;
	using Enterprise.Eka.Interfaces.Licensing;

	public sealed class LicenseKeyTypeEnumLocalizer : EnumLocalizer<LicenseKeyType>
	{
		public override IDictionary<LicenseKeyType, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider)
		{
			// Covers only Ekom and Stub, and builds a new dictionary, looking its texts up again,
			// on each call.
			return new Dictionary<LicenseKeyType, string>
				{
					{ LicenseKeyType.Ekom, resourceProvider.GetString_Licensing_KeyType_Ekom() },
					{ LicenseKeyType.Stub, resourceProvider.GetString_Licensing_KeyType_Stub() }
				};
		}
	}
}
