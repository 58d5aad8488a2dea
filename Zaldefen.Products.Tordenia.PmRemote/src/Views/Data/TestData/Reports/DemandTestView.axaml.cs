/*
 * Code-behind that loads this report control's XAML markup when the control is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public class DemandTestView : UserControl
    {
        public DemandTestView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Skips loading when loadXaml is false; the constructor calls the parameterless overload
        /// instead.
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
