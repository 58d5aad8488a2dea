/*
 * Loads the license panel markup, which binds the key, the type and deactivation to the data
 * context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc
{
    public class LicenseKeyInfoView : UserControl
    {
        public LicenseKeyInfoView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With false, no markup is loaded and the control stays empty.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
