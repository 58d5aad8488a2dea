/*
 * Constructing the view loads its XAML markup, which defines every control and binding.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    public class Page1 : UserControl
    {
        public Page1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// With false, nothing loads and the control stays empty.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
