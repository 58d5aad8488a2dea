/*
 * Code-behind that builds the settings page from its XAML markup when constructed; the text-box
 * bindings then resolve against whatever DataContext the page is given.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    public class Page9 : UserControl
    {
        // --------------------------------------------------------------------------------------- 
        // --------------------------------------------------------------------------------------- 
        #region constructors
        // --------------------------------------------------------------------------------------- 
        public Page9()
        {
            // Without this call the page has no child controls and shows nothing.
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Load builds the controls from the markup whose x:Class names this type.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
