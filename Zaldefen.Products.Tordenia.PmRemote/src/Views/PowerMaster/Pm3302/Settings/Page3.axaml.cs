/*
 * Code-behind for a settings page whose layout comes from the markup of the same name, loaded once
 * when the control is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings
{
    /// <summary>
    /// Page 3 of the Pm3302 Settings.
    /// </summary>
    public class Page3 : UserControl
    {
        /// <summary>
        /// Create and initialize a new instance.
        /// </summary>
        public Page3()
        {
            // This argument-free call binds to the private parameterless overload, since C#
            // overload resolution prefers it over one that needs a default filled in.
            this.InitializeComponent();
        }

        /// <summary>
        /// Always loads the markup into this instance, with no option to skip it.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Perform initialization for this user control.
        /// Normally, this method is called automatically upon construction.
        /// </summary>
        /// <param name="loadXaml">
        /// Allows performing initialization without loading XAML.
        /// For example, when using documents.
        /// </param>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
