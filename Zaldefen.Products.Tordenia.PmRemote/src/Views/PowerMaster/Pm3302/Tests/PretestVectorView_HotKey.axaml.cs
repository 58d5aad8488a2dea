/*
 * Code-behind for the pretest hotkey bar, whose Back and Continue buttons bind to
 * NavigateCancelCommand and NavigateForwardCommand.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
    public class PretestVectorView_HotKey : UserControl
    {
        public PretestVectorView_HotKey()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
