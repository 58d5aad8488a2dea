/*
 * Code-behind whose constructor loads the matching XAML layout into this control.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Analysis
{
    public class SiteNotificationCreationView : UserControl
    {
        public SiteNotificationCreationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With false, no XAML content or styles are applied.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
