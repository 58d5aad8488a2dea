/*
 * Loads the markup for the current transformer list view and exposes its grid, named dgCts, to
 * code.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components;

/// <summary>
/// View for managing stored instances of CT's in the catalog.
/// </summary>
public class CurrentTransformerManager : UserControl
{
    /// <summary>
    /// Assigned only by InitializeComponent(bool), through a name-scope lookup; null if no such
    /// grid is found.
    /// </summary>
    internal DataGrid dgCts;

    /// <inheritdoc />
    public CurrentTransformerManager() { InitializeComponent(); }

    /// <summary>
    /// Used by the constructor; loads the markup without assigning dgCts.
    /// </summary>
    private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    /// <summary>
    /// Initializes the view with an option to load the XAML file.
    /// </summary>
    /// <param name="loadXaml">A value that indicates whether or not to load the XAML file.</param>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
#pragma warning disable CS8632
        dgCts = this.FindNameScope()?.Find<DataGrid>("dgCts");
#pragma warning restore CS8632
    }
}
