/*
 * Code-behind for a user control that loads its markup on construction; InitializeComponent(false)
 * skips the load.
 */
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public class IntegratedSiteTestReportView : global::Avalonia.Controls.UserControl
    {
        public IntegratedSiteTestReportView()
        {
            this.InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
