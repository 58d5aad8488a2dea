/*
 * Code-behind for the meter test results screen; its constructor loads the paired XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Lab
{
    public class LabAutoTestScreenView : UserControl
    {
        public LabAutoTestScreenView()
        {
            InitializeComponent(true);
        }

        /// <summary>
        /// Passing false skips loading and leaves the control empty.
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
