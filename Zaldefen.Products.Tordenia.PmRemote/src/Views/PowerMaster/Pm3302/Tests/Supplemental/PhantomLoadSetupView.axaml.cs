/*
 * Code-behind for the phantom load setup screen; construction loads the markup, whose bindings
 * supply every shown value.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental {
    using global::Avalonia.Markup.Xaml;

    public class PhantomLoadSetupView : global::Avalonia.Controls.UserControl {
        public PhantomLoadSetupView() {
            // C# picks the parameterless overload here over the optional-argument one.
            InitializeComponent();
        }
        void InitializeComponent() {
            AvaloniaXamlLoader.Load(this);
        }
        public void InitializeComponent(bool loadXaml = true) {
            if (loadXaml) {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
