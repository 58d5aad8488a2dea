/*
 * Loads the editor's XAML layout when the control is built; all fields and commands come from data
 * bindings.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Setups {
    public class PhantomLoadSetupEditor:UserControl {
        public PhantomLoadSetupEditor() {
            this.InitializeComponent();

        }
        

        private void InitializeComponent() {
            AvaloniaXamlLoader.Load(this);
        }
        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true) {
            if (loadXaml) { AvaloniaXamlLoader.Load(this); }
        }
    }
}
