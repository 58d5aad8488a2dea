/*
 * Loads the view's markup into this control when it is constructed, via the private parameterless
 * InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Zaldefen.Avalonia.Controls;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners
{
    public class OverallTestRunner : UserControl
    {
        public OverallTestRunner()
        {
            InitializeComponent();
        }
        
        
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Loads the markup only when loadXaml is true; the constructor's call resolves to the
        /// parameterless overload instead.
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
