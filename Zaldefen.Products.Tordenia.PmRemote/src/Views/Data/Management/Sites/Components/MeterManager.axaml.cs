/*
 * Code-behind whose constructor loads the meter-list XAML; all behaviour comes from bindings to
 * the data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
    public partial class MeterManager : UserControl
    {
        public MeterManager()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Without this load the control has no content.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
