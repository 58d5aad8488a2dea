/*
 * Code-behind that loads the transfer screen's markup when built; its three buttons bind to pull,
 * push and sync commands on the data context's MainVM.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Threading;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Transfer
{
    public class DataTransferSelectionView : UserControl
    {
        
        public DataTransferSelectionView()
        {
            InitializeComponent();        
        }

        /// <summary>
        /// With loadXaml false this does nothing.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
			    return;
            }
        }
        
    }
}
