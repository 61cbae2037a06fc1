/*
 * Returns the default resource provider at run time. In a designer it builds one for the "ru-RU"
 * culture instead.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System.ComponentModel;
	using System.Windows;
	using Enterprise.Common.Localizing;
	using Enterprise.Resources.Strings;

	public static class ResourceProviderForUiFactory
	{
		public static IResourceProvider Create()
		{
			if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
			{
				return ResourceProvider.Default;
			}

			return new EnterpriseResourcesProviderFactory().CreateResourceProvider("ru-RU");
		}
	}
}
