/*
 * Maps each of the four license operation status codes to its text from the given resource
 * provider. The dictionary it returns is what an EnumLocalizer hands to
 * DictionaryBasedEnumValueLocalizer.
 */
namespace Enterprise.Common.Licensing
{
	using System.Collections.Generic;
	using Enterprise.Common.Localizing;
	using Enterprise.Eka.Interfaces.Licensing;

	public sealed class LicenseOperationStatusCodeEnumLocalizer : EnumLocalizer<LicenseOperationStatusCode>
	{
		public override IDictionary<LicenseOperationStatusCode, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider)
		{
			// A new dictionary is built on each call, so the texts come from the provider passed
			// in at that time. A status code missing here makes DictionaryBasedEnumValueLocalizer
			// throw for it.
			return new Dictionary<LicenseOperationStatusCode, string>
				{
					{ LicenseOperationStatusCode.Success, resourceProvider.GetString_Licensing_OperationStatusCode_Success() },
					{ LicenseOperationStatusCode.InvalidKey, resourceProvider.GetString_Licensing_OperationStatusCode_InvalidKey() },
					{ LicenseOperationStatusCode.KeyExpired, resourceProvider.GetString_Licensing_OperationStatusCode_KeyExpired() },
					{ LicenseOperationStatusCode.KeyExpiresSoon, resourceProvider.GetString_Licensing_OperationStatusCode_KeyExpiresSoon() }
				};
		}
	}
}
