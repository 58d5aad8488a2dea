/*
 * Code-behind for the application settings (Options) screen; the constructor only loads the
 * markup, whose controls bind to ApplicationSettingsViewModel.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc
{
    public class ApplicationSettingsView : UserControl
    {
        public ApplicationSettingsView()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
