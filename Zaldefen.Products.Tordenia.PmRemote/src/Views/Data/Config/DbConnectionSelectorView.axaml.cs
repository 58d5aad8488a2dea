/*
 * Builds the database selection panel by loading its XAML layout, whose bindings supply the
 * provider list, the selected connection's details and status, and the test, save, reset and
 * cancel commands.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Styling;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Button = Avalonia.Controls.Button;
using DataGrid = Avalonia.Controls.DataGrid;
using TabControl = Avalonia.Controls.TabControl;
using TextBlock = Avalonia.Controls.TextBlock;
using TextBox = Avalonia.Controls.TextBox;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config;

public class DbConnectionSelectorView : UserControl {
    public DbConnectionSelectorView() {
		// Without this load the control has no children or bindings.
		this.InitializeComponent();
	}
	private void InitializeComponent() {
		global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
	}
}
