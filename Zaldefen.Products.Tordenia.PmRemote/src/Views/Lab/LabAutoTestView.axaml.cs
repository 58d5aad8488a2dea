/*
 * Code-behind whose constructor loads this control's paired XAML markup through
 * AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Lab
{
    public class LabAutoTestView : UserControl
    {
        public LabAutoTestView()
        {
            InitializeComponent(true);
        }

        /// <summary>
        /// Passing false skips loading the markup.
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
