/*
 * Code-behind for the phantom-load results screen; the constructor only loads the paired markup,
 * whose list binds to TestResults.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
    public class PhantomLoadTestView : UserControl
    {
        public PhantomLoadTestView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
