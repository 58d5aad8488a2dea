/*
 * Loads the viewer control's markup, then finds the grid named HotKeys and keeps it in the field.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public class IntegratedSiteTestReportViewerView : global::Avalonia.Controls.UserControl
    {
        internal global::Avalonia.Controls.Primitives.UniformGrid HotKeys;

        public IntegratedSiteTestReportViewerView()
        {
            this.InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            var NameScopeVar = this.FindNameScope();
            HotKeys = NameScopeVar?.Find<global::Avalonia.Controls.Primitives.UniformGrid>("HotKeys");
        }
    }
}
