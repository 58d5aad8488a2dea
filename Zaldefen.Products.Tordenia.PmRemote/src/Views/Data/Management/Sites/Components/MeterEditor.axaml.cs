/*
 * Code-behind for the meter editor view: the constructor loads its XAML layout, whose controls
 * take their values from data-context bindings.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
    public class MeterEditor : UserControl
    {
        public MeterEditor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
