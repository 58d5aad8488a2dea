/*
 * Code-behind for a user control whose only logic is loading its markup-defined layout when
 * constructed.
 */
using System.ComponentModel.DataAnnotations;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Zaldefen.Avalonia;
using Zaldefen.Mvvm;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites;

public partial class SiteEditor : UserControl
{
    public SiteEditor()
    {
        // Loads the paired markup, so named controls are only available after this call returns.
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
