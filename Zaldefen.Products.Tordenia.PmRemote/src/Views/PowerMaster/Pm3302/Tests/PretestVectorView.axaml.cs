/*
 * Code-behind for the pretest vector screen; the constructor only loads the paired markup through
 * AvaloniaXamlLoader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
    public class PretestVectorView : UserControl
    {
        public PretestVectorView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
