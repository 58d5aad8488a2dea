/*
 * Avalonia user control that loads its matching XAML markup into itself when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public class FpgaImageManagementView : UserControl
    {
        public FpgaImageManagementView()
        {
            // C# binds this call to the parameterless overload, not the optional-argument one.
            InitializeComponent();
        }

        void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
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
