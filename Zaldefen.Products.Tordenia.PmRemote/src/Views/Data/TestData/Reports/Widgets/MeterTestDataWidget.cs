/*
 * Shows one meter's test readings: the constructor loads the paired markup, whose bindings take
 * their values from the data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
    public class MeterTestDataWidget : UserControl
    {
        public MeterTestDataWidget()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Passing false skips loading, so the control shows none of its layout.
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
