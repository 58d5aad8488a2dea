namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
	using Avalonia.Controls;
	using Avalonia.Markup.Xaml;

	/// <summary>
	/// WfgCalibrationView.
	/// </summary>
	public class WfgCalibrationView : UserControl
	{
		/// <summary>
		/// WfgCalibrationView.
		/// </summary>
		public WfgCalibrationView()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		/// <param name="loadXaml">A value indicating whether the XAML should be loaded or not.</param>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
			{
				AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
