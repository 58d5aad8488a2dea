/*
 * Loads the control's XAML markup into this Avalonia user control when it is constructed, which
 * builds its visual tree and bindings.
 */
#pragma warning disable 1591
#pragma warning disable 169

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
    /// <summary>
    /// CurrentTransformerEditor
    /// </summary>
    public partial class CurrentTransformerEditor: global::Avalonia.Controls.UserControl
    {
        /// <summary>
        /// CurrentTransformerEditor
        /// </summary>
        public CurrentTransformerEditor()
        {
            // Loads the markup at construction, so the bound fields exist before any data context
            // is set.
            InitializeComponent();
        }

        /// <summary>
        /// A call with no arguments resolves to this overload rather than the public one, because
        /// C# prefers a method that needs no default arguments.
        /// </summary>
        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <param name="loadXaml">Should the XAML be loaded.</param>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 169
