/*
 * Creates a resource provider that reads texts and icons in the given culture.
 */
namespace Enterprise.Common.Localizing
{
	using System.Globalization;

	public interface IResourceProviderFactory
	{
		IResourceProvider CreateResourceProvider(CultureInfo culture);
	}
}
