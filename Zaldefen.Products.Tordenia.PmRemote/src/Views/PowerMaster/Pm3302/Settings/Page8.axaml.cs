/*
 * Code-behind whose constructor loads the page's XAML markup, building its labelled, bound text
 * boxes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    public partial class Page8 : UserControl
    {
        public Page8()
        {
            InitializeComponent();
        }

 
        /// <summary>
        /// Without this load the control has no child controls.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
