/*
 * Loads the view's paired XAML markup when it is constructed, so its layout and bindings exist
 * before the view is shown.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace  Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests
{
    public class DemandRegisterView : global::Avalonia.Controls.UserControl
    {
        public DemandRegisterView()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.InitializeComponent(true);
        }

        /// <summary>
        /// Passing false skips the XAML load and leaves the control empty.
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
