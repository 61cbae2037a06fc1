namespace Enterprise.Common.Localizing
{
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using Enterprise.Resources.Strings;

	/// <summary>
	/// Tells the language in which the product is installed: the culture whose satellite resources of the
	/// product's texts lie in the installation folder, English when there are none.
	/// </summary>
	public sealed class ProductLocalizationProvider
	{
		private const string DefaultCultureName = "en-US";

		private readonly string _installationPath;

		public ProductLocalizationProvider(string installationPath)
		{
			_installationPath = installationPath;
		}

		public CultureInfo CreateCultureInfo()
		{
			var satelliteFileName = typeof(EnterpriseResourcesProviderFactory).Assembly.GetName().Name + ".resources.dll";
			var installedCultureName = CultureInfo.GetCultures(CultureTypes.AllCultures)
				.Select(culture => culture.Name)
				.Where(name => name.Length > 0)
				.OrderBy(name => name)
				.FirstOrDefault(name => File.Exists(Path.Combine(_installationPath, name, satelliteFileName)));

			return CultureInfo.GetCultureInfo(installedCultureName ?? DefaultCultureName);
		}
	}
}
