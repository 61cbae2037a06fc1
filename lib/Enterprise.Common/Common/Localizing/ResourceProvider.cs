namespace Enterprise.Common.Localizing
{
	using System.Globalization;
	using Enterprise.Resources.Strings;

	/// <summary>
	/// Holds the process-wide resource provider; until a snap-in sets its own, it reads the product's texts
	/// in the current UI culture.
	/// </summary>
	public static class ResourceProvider
	{
		private static volatile IResourceProvider _default =
			new EnterpriseResourcesProviderFactory().CreateResourceProvider(CultureInfo.CurrentUICulture);

		public static IResourceProvider Default
		{
			get
			{
				return _default;
			}

			set
			{
				_default = value;
			}
		}
	}
}
