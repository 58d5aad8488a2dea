/*
 * Code-behind for a user control that loads its XAML markup into itself when constructed.
 */
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public class BurdenControlView : global::Avalonia.Controls.UserControl
    {
        public BurdenControlView()
        {
            // C# resolves this to the parameterless overload, not the optional-argument one.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
