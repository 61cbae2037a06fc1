/*
 * Adapts a ResourceManager to IResourceProvider, fixing the culture at construction so every
 * lookup uses it.
 */
namespace Enterprise.Common.Localizing
{
	using System.Drawing;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Reads texts and icons from a <see cref="ResourceManager"/> in one culture.
	/// </summary>
	public sealed class ResourceManagerResourceProvider : IResourceProvider
	{
		private readonly ResourceManager _resourceManager;
		private readonly CultureInfo _culture;

		public ResourceManagerResourceProvider(ResourceManager resourceManager, CultureInfo culture)
		{
			_resourceManager = resourceManager;
			_culture = culture;
		}

		public string GetString(string key)
		{
			return _resourceManager.GetString(key, _culture);
		}

		public Icon GetIcon(string name)
		{
			// The as cast gives null for a resource that exists but is not an Icon, just as for a
			// missing one.
			return _resourceManager.GetObject(name, _culture) as Icon;
		}
	}
}
