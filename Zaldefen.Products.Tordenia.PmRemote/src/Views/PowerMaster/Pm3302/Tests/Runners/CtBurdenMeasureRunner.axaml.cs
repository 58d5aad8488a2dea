/*
 * Loads this control's XAML layout on construction, and a public overload lets callers skip that
 * load.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners
{
    public class CtBurdenMeasureRunner : global::Avalonia.Controls.UserControl
    {
        
        public CtBurdenMeasureRunner()
        {
            this.InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
        
        
        /// <summary>
        /// Passing false leaves the XAML unloaded.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if ( loadXaml )
            {
                this.InitializeComponent();
            }
        }
    }
}
