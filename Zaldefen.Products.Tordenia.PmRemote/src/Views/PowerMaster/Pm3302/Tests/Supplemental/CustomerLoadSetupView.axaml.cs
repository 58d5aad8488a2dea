/*
 * Builds the customer load setup screen by loading its Avalonia markup into the control, where all
 * layout and data bindings are declared.
 */
#pragma warning disable 1591

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental
{
    using global::System;
    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Markup.Xaml;
    
    
    /// <summary>
    /// A view that shows the settings of a customer load.
    /// </summary>
    public class CustomerLoadSetupView : global::Avalonia.Controls.UserControl
    {
        public CustomerLoadSetupView()
        {
            // C# binds this call to the private parameterless overload rather than the
            // optional-argument one.
            InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
#pragma warning restore 1591
