namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    using Avalonia.Controls;

    /// <summary>
    /// Contains the logic for <see cref="BatteryInfoView"/>.
    /// </summary>
    public class BatteryInfoView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatteryInfoView"/> class.
        /// </summary>
        public BatteryInfoView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <param name="loadXaml">Whether to load the XAML.</param>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
