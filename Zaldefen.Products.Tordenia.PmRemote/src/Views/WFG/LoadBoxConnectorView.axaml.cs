/*
 * Code-behind of the 335V device list; loads its markup (same as the LoadBox Configurator's view).
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.WFG
{
    public class LoadBoxConnectorView : UserControl
    {
        public LoadBoxConnectorView()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
