/*
 * Keeps the phase two and three cable lengths and conductor diameters matching phase one while the
 * matching sync check box is ticked. The constructor looks up the named controls and wires the
 * handlers. Each handler copies phase one's value when it is edited or when its check box becomes
 * checked. Copying goes one way only, so edits to phases two and three are never pushed back.
 */
#nullable enable

using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;

using Zaldefen.Avalonia;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class BurdenMeasureSetupView : UserControl {

	private readonly CheckBox syncLen;

    private readonly TextBox p1Len;

    private readonly TextBox p2Len;

    private readonly TextBox p3Len;

    private readonly CheckBox syncD;

    private readonly ComboBox p1d;

    private readonly ComboBox p2d;

    private readonly ComboBox p3d;

	public BurdenMeasureSetupView() {
		InitializeComponent();
		// Lookups must come after InitializeComponent, because the named controls exist only once
		// the markup is loaded.
		this.syncLen = this.FindControl<CheckBox>("chkSyncLength");
		this.p1Len = this.FindControl<TextBox>("txtP1l");
		this.p2Len = this.FindControl<TextBox>("txtP2l");
		this.p3Len = this.FindControl<TextBox>("txtP3l");
		this.syncD = this.FindControl<CheckBox>("chkSyncDiameter");
		this.p1d = this.FindControl<ComboBox>("cmbP1d");
		this.p2d = this.FindControl<ComboBox>("cmbP2d");
		this.p3d = this.FindControl<ComboBox>("cmbP3d");
		// Checked fires only on a change to checked, so unchecking leaves the copied values in
		// place and later phase one edits stop propagating.
		this.syncLen.Checked += this.SyncLen_Checked;
		this.syncD.Checked += this.SyncD_Checked;
		this.p1Len.PropertyChanged += P1Len_PropertyChanged;
		this.p1d.SelectionChanged += P1d_SelectionChanged;
    }

    private void P1d_SelectionChanged(object? sender, SelectionChangedEventArgs e) {
        
		if (this.syncD.IsChecked.GetValueOrDefault()) {
			// The chained assignment gives both phases the same item phase one now holds, so
			// clearing phase one clears them too.
			this.p3d.SelectedItem = this.p2d.SelectedItem = this.p1d.SelectedItem;
		}
    }

    private void P1Len_PropertyChanged(object? sender, AvaloniaPropertyChangedEventArgs e) {
        
		if (e.Property == TextBox.TextProperty && this.syncLen.IsChecked.GetValueOrDefault()) {
			this.p2Len.Text = this.p1Len.Text;
			this.p3Len.Text = this.p1Len.Text;
		}
    }

    private void SyncD_Checked(object? sender, RoutedEventArgs e) {
         
		if(this.syncD.IsChecked.GetValueOrDefault())
			this.p3d.SelectedItem = this.p2d.SelectedItem = this.p1d.SelectedItem;
    }

    private void SyncLen_Checked(object? sender, RoutedEventArgs e) {
        
		if (this.syncLen.IsChecked.GetValueOrDefault()) {
			this.p2Len.Text = this.p1Len.Text;
			this.p3Len.Text = this.p1Len.Text;
		}
    }

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
