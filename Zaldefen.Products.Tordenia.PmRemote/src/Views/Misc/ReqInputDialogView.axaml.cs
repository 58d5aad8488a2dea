/*
 * Loads the input dialog markup, which binds the prompt, the typed input, the button label and the
 * submit command to the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc
{
    public class ReqInputDialogView : UserControl
    {
        public ReqInputDialogView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With false, no markup is loaded and the control stays empty.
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
