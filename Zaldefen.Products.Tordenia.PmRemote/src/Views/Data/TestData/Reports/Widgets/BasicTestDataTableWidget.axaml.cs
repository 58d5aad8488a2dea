namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
    using global::Avalonia.Controls;
    using global::Avalonia.Markup.Xaml;


    public class BasicTestDataTableWidget : UserControl
    {
        public BasicTestDataTableWidget()
        {
            this.InitializeComponent();
        }
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
