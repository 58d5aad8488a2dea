using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
	/// <summary>
	/// Its layout lives in markup loaded by AvaloniaXamlLoader, not in code.
	/// </summary>
	public class WfgControlView : UserControl
	{
		#region Construction

		/// <summary>
		/// This is the WfgControl view for the Configurator application.
		/// </summary>
		public WfgControlView()
		{
			// Always loads the markup layout through the parameterless overload; without this call
			// the view is created with no content.
			InitializeComponent();
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Performs transient initialization of this object.
		/// </summary>
		private void InitializeComponent()
		{
			this.InitializeComponent(true);
		}

		/// <summary>
		/// Performs initialization of this object.
		/// </summary>
		/// <param name="loadXaml">Indicates whether XAML is to be loaded.</param>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
				AvaloniaXamlLoader.Load(this);
		}

		#endregion
	}
}
