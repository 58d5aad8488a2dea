/*
 * Loads markup for a view whose single image shows the data context's Report.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData
{
    public class FastReportView : UserControl
    {
        public FastReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With false, nothing is loaded.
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
