/*
 * Code-behind for a meter test results screen with a fixed English title. Its constructor loads
 * the paired XAML.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Lab
{
    public class NewLabAutoTestScreenView : UserControl
    {
        public NewLabAutoTestScreenView()
        {
            InitializeComponent(true);
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
