/*
 * Builds the report control by loading its paired XAML markup at construction; the markup's
 * bindings then read from whatever DataContext is assigned.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;

public class PhantomLoadMeterTestView : UserControl
{
    public PhantomLoadMeterTestView() { InitializeComponent(); }

    private void InitializeComponent() { AvaloniaXamlLoader.Load(this); }

    /// <summary>
    /// Passing false skips loading, so the control stays empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true) { if (loadXaml) { AvaloniaXamlLoader.Load(this); } }
}
