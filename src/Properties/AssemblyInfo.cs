using System.Windows;

// Generic.xaml, in this assembly, holds the styles of the controls; there are no theme-specific dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
