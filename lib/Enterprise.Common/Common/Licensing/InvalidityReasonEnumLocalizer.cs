/*
 * Maps license invalidity reasons to display texts taken from the resource provider.
 */
namespace Enterprise.Common.Licensing
{
	using System.Collections.Generic;
	using Enterprise.Common.Localizing;
	using Enterprise.Eka.Interfaces.Licensing;

	public sealed class InvalidityReasonEnumLocalizer : EnumLocalizer<InvalidityReason>
	{
		public override IDictionary<InvalidityReason, string> GetLocalizedValuesDictionary(IResourceProvider resourceProvider)
		{
			// Only LicensesCountMismatch has a text, and the dictionary is built anew on each
			// call.
			return new Dictionary<InvalidityReason, string>
				{
					{ InvalidityReason.LicensesCountMismatch, resourceProvider.GetString_Licensing_InvalidityReason_LicensesCountMismatch() }
				};
		}
	}
}
