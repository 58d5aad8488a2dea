/*
 * Lists and grids of the data and lab screens as the user sees them: each
 * screen's view is built as the ViewLocator pairs it and stays shown while the test reads it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;
using static Tests.DataScreens.DataScreensTests;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.DataScreens;

public class EditorListsTests
{
    /// <summary>The texts a control shows (a combo box: its selected item as its template draws it).</summary>
    static List<string?> Texts(Visual control) => control.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();

    static T Bound<T>(Window window, Func<T, bool> match) where T : Control => window.GetVisualDescendants().OfType<T>().Single(match);

    // The meter editor's manufacturer and accuracy-class boxes show the manufacturer's name
    // and the class's label.
    [AvaloniaFact]
    public async Task MeterEditor_ListsShowNames()
    {
        var main = StartProgram("meter-lists.db");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;
        await Run(dbm.ManageMetersCommand);
        var meters = (MeterManager)dbm.Focus;
        meters.CreateItemCommand.Execute(null);
        var meter = Assert.IsType<MeterEditor>(meters.Focus);
        (meter.Manufacturers.Selection, meter.AccuracyClass.Selection) = (meter.Manufacturers.First(), meter.AccuracyClass.First());
        var window = Open(meter);
        Assert.Contains(meter.Manufacturers.Selection.Name, Texts(Bound<ComboBox>(window, c => c.ItemsSource == meter.Manufacturers)));
        Assert.Contains(meter.AccuracyClass.Selection.Label, Texts(Bound<ComboBox>(window, c => c.ItemsSource == meter.AccuracyClass)));
        window.Close();
    }

    // A site selected in the site list is made a key site with the Key Sites Add button.
    [AvaloniaFact]
    public async Task SiteManager_AddOfASelectedSite_MakesItAKeySite()
    {
        var main = StartProgram("key-sites.db");
        SiteVisit(ResourceLocator.StaticResolve<TordeniaDbContext>(), "Key Yard");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;
        await Run(dbm.ManageSitesCommand);
        var sites = (SiteManager)dbm.Focus;
        var window = Open(sites);
        var grid = Bound<DataGrid>(window, g => g.ItemsSource == sites.Items);
        grid.SelectedItem = null;
        WaitFor(() => true);
        grid.SelectedItem = sites.Items.Single(x => x.SiteId == "Key Yard");
        WaitFor(() => true);
        Click(window, Bound<Button>(window, b => b.Command == sites.AddKeySiteCommand));
        Settings.Default.KeySites = null;
        window.Close();
        Assert.Equal("Key Yard", Assert.Single(sites.KeySites).SiteId);
    }

    // The export screen lists the lab exporter under its display name.
    [AvaloniaFact]
    public void ExportScreen_ListsExportersByDisplayName()
    {
        var main = StartProgram("exporter-names.db");
        main.ExportTestDataCommand.Execute(null);
        var export = Assert.IsType<TestDataExportViewModel>(main.Focus);
        export.SelectedIndex = 1;
        var window = Open(export);
        Assert.Contains("Lab Test Base .CSV", Texts(Bound<ComboBox>(window, c => c.ItemsSource == export.MeterTestExporters)));
        window.Close();
    }

    // The lab setup grid shows the rows of the setup picked last, and a row added with "+"; "-" follows the selection.
    [AvaloniaFact]
    public void LabSetupGrid_ShowsThePickedSetup_AndAnAddedRow()
    {
        var main = StartProgram("lab-grid.db");
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = Assert.IsType<LabAutoTestViewModel>(main.PmRemoteControl.Focus);
        var window = Open(lab);
        var grid = Bound<DataGrid>(window, g => g.Columns.Count > 0 && g.DataContext == lab);
        lab.PhantomLoadSetup = lab.PhantomLoadSetups.First(x => x != lab.PhantomLoadSetup);
        WaitFor(() => true);
        Click(window, Bound<Button>(window, b => b.Command == lab.AddSubtestCommand));
        var rows = grid.ItemsSource!.Cast<object>().ToList();
        // Selecting a row enables "-", which starts disabled with nothing selected.
        var remove = Bound<Button>(window, b => b.Command == lab.RemoveSubtestCommand);
        Assert.False(remove.IsEffectivelyEnabled);
        grid.SelectedItem = rows.Last();
        WaitFor(() => true);
        Assert.True(remove.IsEffectivelyEnabled);
        window.Close();
        Assert.Equal(lab.SubTests, rows);
        Assert.Equal(lab.PhantomLoadSetup.Tests.Count() + 1, rows.Count);
    }
}
