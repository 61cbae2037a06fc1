using System.Windows;

// Default styles of the library's custom controls (ContentWithHeader, ResultPaneContentAdorner) are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
