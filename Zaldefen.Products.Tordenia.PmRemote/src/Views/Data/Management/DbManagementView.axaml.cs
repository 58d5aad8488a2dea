/*
 * Only loads the paired markup; every button binds to commands on whatever DataContext the view
 * receives.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using OxyPlot;
using OxyPlot.Series;
using Zaldefen.Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management;

public partial class DbManagementView : global::Avalonia.Controls.UserControl {
	public DbManagementView( ) {
		// Without this call the view shows no child controls.
		this.InitializeComponent( );
	}

	private void InitializeComponent( ) {
		AvaloniaXamlLoader.Load( this );
	}
}
