/*
 * Picks the fonts for dialogs and the result pane from the product culture, which is read from the
 * executing assembly's directory. For "zh-cn", compared case-insensitively, it also rebinds
 * application font resources to the SimsunFont resource. This means the factory has a side effect
 * and needs Application.Current with those resources defined. Other cultures use the BaseFont
 * resource and Segoe UI.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System.Drawing;
	using System.Windows;
	using System.Windows.Media;
	using Enterprise.Common;
	using Enterprise.Common.ExtensionAlgorithms;
	using Enterprise.Common.Helpers;
	using Enterprise.Common.Localizing;
	using FontFamily = System.Windows.Media.FontFamily;

	public sealed class FontStylesDescriber
	{
		/// <summary>
		/// Private, so instances come only from the factory methods, which fill the properties
		/// through object initializers.
		/// </summary>
		private FontStylesDescriber()
		{
		}

		public Font DialogFont { get; private set; }

		public FontFamily ResultPaneFontFamily { get; private set; }

		public double ResultPaneFontSize { get; private set; }

		public static FontStylesDescriber CreateProductCultureSpecificFontStylesProvider()
		{
			if (!IsChineseProductCulture())
			{
				return CreateCommonFontDescriber();
			}

			return CreateChineseFontDescriberAndOverrideFonts();
		}

		private static bool IsChineseProductCulture()
		{
			var cultureName = new ProductLocalizationProvider(PathHelper.GetExecutingAssemblyDirectoryFullPath()).CreateCultureInfo().Name;
			return CommonAlgorithms.EqualsIgnoreCase(cultureName, "zh-cn");
		}

		private static FontStylesDescriber CreateCommonFontDescriber()
		{
			var resultPaneFontFamily = (FontFamily)Application.Current.FindResource("BaseFont");
			return new FontStylesDescriber
				{
					DialogFont = new Font("Segoe UI", 9),
					ResultPaneFontFamily = resultPaneFontFamily,
					ResultPaneFontSize = 12.0
				};
		}

		private static FontStylesDescriber CreateChineseFontDescriberAndOverrideFonts()
		{
			var simsunFontFamily = (FontFamily)Application.Current.FindResource("SimsunFont");

			// Later merged dictionaries win in WPF resource lookup, so from here on "ArialFont",
			// "BaseFont" and "BaseFontBold" resolve to the Simsun family. Each call adds another
			// dictionary.
			Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
					{
						{ "ArialFont", simsunFontFamily },
						{ "BaseFont", simsunFontFamily },
						{ "BaseFontBold", simsunFontFamily },
					});

			return new FontStylesDescriber
				{
					DialogFont = new Font("Simsun", 9),
					ResultPaneFontFamily = simsunFontFamily,
					ResultPaneFontSize = 12.0
				};
		}
	}
}
