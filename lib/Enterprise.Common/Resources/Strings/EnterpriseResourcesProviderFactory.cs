/*
 * Hands out resource providers that all share one static ResourceManager and differ only in the
 * culture they are bound to.
 */
namespace Enterprise.Resources.Strings
{
	using System.Globalization;
	using System.Resources;
	using Enterprise.Common.Localizing;

	/// <summary>
	/// Creates resource providers over the product's texts (EnterpriseResources.resx beside this file).
	/// </summary>
	public sealed class EnterpriseResourcesProviderFactory : IResourceProviderFactory
	{
		private const string ResourcesBaseName = "Enterprise.Resources.Strings.EnterpriseResources";

		/// <summary>
		/// Created once and shared by every provider, so the resource sets it caches are reused
		/// across providers.
		/// </summary>
		private static readonly ResourceManager ResourceManager =
			new ResourceManager(ResourcesBaseName, typeof(EnterpriseResourcesProviderFactory).Assembly);

		public IResourceProvider CreateResourceProvider(CultureInfo culture)
		{
			return new ResourceManagerResourceProvider(ResourceManager, culture);
		}

		public IResourceProvider CreateResourceProvider(string cultureName)
		{
			// CultureInfo.GetCultureInfo throws CultureNotFoundException for a culture name it
			// does not know.
			return CreateResourceProvider(CultureInfo.GetCultureInfo(cultureName));
		}
	}
}
