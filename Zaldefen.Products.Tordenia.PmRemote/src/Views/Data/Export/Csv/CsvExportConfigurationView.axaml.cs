/*
 * Creates the user control and loads its paired XAML markup when it is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Export.Csv {
	/// <summary>
	/// Interaction logic for CsvExportConfigurationView.axaml
	/// </summary>
	public partial class CsvExportConfigurationView : UserControl {
		public CsvExportConfigurationView() {
			// Without this load, the control shows no content or bindings.
			InitializeComponent();
		}

		private void InitializeComponent() {
			AvaloniaXamlLoader.Load(this);
		}
	}
}
