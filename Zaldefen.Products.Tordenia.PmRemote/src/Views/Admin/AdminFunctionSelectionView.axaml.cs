/*
 * Code-behind for the admin start screen: construction loads the paired markup, whose four buttons
 * bind by reflection to commands on the data context's MainVM.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Views.Admin;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using global::Avalonia;
using global::Avalonia.Animation;
using global::Avalonia.Animation.Easings;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Metadata;
using global::Avalonia.Controls.Presenters;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Layout;
using global::Avalonia.Media;
using global::Avalonia.Media.Immutable;
using global::Avalonia.Metadata;
using global::Avalonia.Platform;
using global::Avalonia.Styling;
public class AdminFunctionSelectionView : UserControl
{
    public AdminFunctionSelectionView() => this.InitializeComponent();

    /// <summary>
    /// Passing false skips loading the markup, so the control is left with no buttons or styles.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);

    }
}
