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
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Metadata;
using Avalonia.Platform;
using Avalonia.Styling;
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
