/*
 * Shows a test summary that can be saved as a PDF report. The print handler first asks for a
 * target file, then hides the grid named HotKeys. It renders the whole control to that file and
 * finally shows the grid again.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using AvaloniaUI.PrintToPDF;
using Zaldefen.Avalonia.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

/// <summary>
/// Interaction logic for IntegratedSiteTestSummaryView.xaml
/// </summary>
public partial class IntegratedSiteTestSummaryView : UserControl
{
    #region Private Fields

    /// <summary>
    /// Holds the grid looked up by name, so the print handler can hide it.
    /// </summary>
    private readonly Control hotkeys;

    #endregion

    #region Ctor

    /// <summary>
    /// Initializes a new instance of <see cref="IntegratedSiteTestSummaryView"/>.
    /// </summary>
    public IntegratedSiteTestSummaryView()
    {
        InitializeComponent();
        // Must run after InitializeComponent, because the named grid exists only once the markup
        // is loaded.
        hotkeys = this.Find<UniformGrid>("HotKeys");
    }
    #endregion

    /// <summary>
    /// Initializes the control.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
    #region Event Handler

    private async void OnBtnPrintClicked(object sender, RoutedEventArgs e)
    {
        // The suggested name uses UTC time with dashes in place of colons, which Windows file
        // names do not allow.
        var savefileDialog = new SaveFileDialog()
        {
            Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            DefaultExtension = "pdf",
            InitialFileName = $"Tordenia.{DateTime.UtcNow:yyyy-MM-dd'T'HH-mm-ss}.pdf",
        };
        savefileDialog.Filters.Add(new FileDialogFilter()
        {
            Name = Strings.FileType_PDF,
            Extensions = { "pdf" }
        });

        var fileName = await savefileDialog.ShowAsync();
        // A cancelled dialog yields no file name, so nothing is printed and the hotkeys stay
        // visible.
        if(String.IsNullOrWhiteSpace(fileName))
            return;

        try
        {
            // Hiding the grid before rendering keeps the buttons out of the report.
            hotkeys.IsVisible = false;

            Print.ToFile(fileName, this);
        }
        finally
        {
            // Runs in finally so the hotkeys come back even when Print.ToFile throws.
            hotkeys.IsVisible = true;
        }
    }
    #endregion
}
