/*
 * Code-behind for a settings page whose layout, measurement-mode combo boxes and their bindings,
 * is loaded from the paired XAML when the control is constructed.
 */
#pragma warning disable CS1591

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Data;
    using global::Avalonia.Markup.Xaml.MarkupExtensions;
    using global::Avalonia.Markup.Xaml.Styling;
    using global::Avalonia.Styling;

    public class Page2 : global::Avalonia.Controls.UserControl
    {
        public Page2()
        {
            // This resolves to the private parameterless overload, because C# prefers a candidate
            // that needs no default for an omitted optional parameter.
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
