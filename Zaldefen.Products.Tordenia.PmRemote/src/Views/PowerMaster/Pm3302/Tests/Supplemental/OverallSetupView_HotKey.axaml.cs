/*
 * Loads the hot-key row whose Back and Continue buttons run CancelCommand and ConfirmCommand from
 * the DataContext.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental {
    
    
    public class OverallSetupView_HotKey : UserControl {
        public OverallSetupView_HotKey() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Without this load the control stays empty.
        /// </summary>
        private void InitializeComponent() {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
