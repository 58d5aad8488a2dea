/*
 * Backs the test export screen: it queries master test records and component test records from the
 * database through three filter sets and fills three checkable lists. On export it hands the
 * checked items of the chosen exporter to that exporter's async export method, along with
 * callbacks that open a save-file or folder picker. The selection-changed handlers keep exactly
 * one ShowConfigurable subscription per exporter list, so a configuration request from the current
 * exporter can take focus and later give it back. ShowExportConfig is shared by both exporter
 * lists, so whichever handler ran last decides it. Every reload rebuilds all three record lists
 * together.
 */
using System.Collections;
using System.Diagnostics;
using System.Windows.Input;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Services;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Json;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Xlsx;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore;
using Microsoft.EntityFrameworkCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export
{
    /// <summary>
    /// Relies on the inherited SetFocus, CheckFocus, ClearFocus, SafeInvoke and disposables members
    /// to move focus to an exporter's configuration and to own the database context.
    /// </summary>
    public class TestDataExportViewModel : NavigableViewModel
    {
        /// <summary>
        /// Tab index: 0 makes the bulk check commands act on master record selectors, and any other
        /// value makes them act on component record selectors.
        /// </summary>
        private int _selectedIndex;

        /// <summary>
        /// Backing value for the <see cref="ShowExportConfig"/> property
        /// </summary>
        private bool showExportConfig;

        /// <summary>
        /// Reference to the dialog service to use
        /// </summary>
        private readonly IDialogService dialogService;

        /// <summary>
        /// Reference to the data context to access data
        /// </summary>
        private readonly TordeniaDbContext dbCtx;

        /// <summary>
        /// Site filtering is switched on for master records only; the two component filters keep
        /// their defaults.
        /// </summary>
        public MasterTestRecordFilter Filters { get; } = new MasterTestRecordFilter() { EnableSiteFiltering = true };

        /// <summary>
        /// Applied to every component master test record, with no other restriction.
        /// </summary>
        public MeterComponantMasterTestRecordFilter MeterTestFilters { get; } = new MeterComponantMasterTestRecordFilter();

        /// <summary>
        /// Applied only after the query is narrowed to records whose CTComponenet is set.
        /// </summary>
        public CtComponantMasterTestRecordFilter CtTestFilters { get; } = new CtComponantMasterTestRecordFilter();

        /// <summary>
        /// Gets the list of avaialble test records to export
        /// </summary>
        public CheckEnableSelectionViewModel<MasterTestRecord, MasterTestRecordSelector> MasterTestRecords { get; } =
            new CheckEnableSelectionViewModel<MasterTestRecord, MasterTestRecordSelector>();

        /// <summary>
        /// Gets the list of avaialble meter test records to export
        /// </summary>
        public CheckEnableSelectionViewModel<PrmComponentMasterTestRecord, ComponenetTestRecordSelector> MeterComponantMasterTestRecords { get; } =
            new CheckEnableSelectionViewModel<PrmComponentMasterTestRecord, ComponenetTestRecordSelector>();

        /// <summary>
        /// Gets the list of avaialble ct test records to export
        /// </summary>
        public CheckEnableSelectionViewModel<PrmComponentMasterTestRecord, ComponenetTestRecordSelector> CtComponantMasterTestRecords { get; } =
            new CheckEnableSelectionViewModel<PrmComponentMasterTestRecord, ComponenetTestRecordSelector>();

        /// <summary>
        /// Gets the collection of <see cref="ITestDataExportService"/> that are available
        /// </summary>
        public ItemSelectViewModel<ITestDataExportService> Exporters { get; } =
            new ItemSelectViewModel<ITestDataExportService>();

        /// <summary>
        /// Gets the collection of <see cref="IComponantTestDataExportService"/> that are available
        /// </summary>
        public ItemSelectViewModel<IComponantTestDataExportService> MeterTestExporters { get; } =
            new ItemSelectViewModel<IComponantTestDataExportService>();

        /// <summary>
        /// Gets the collection of <see cref="IComponantTestDataExportService"/> that are available
        /// </summary>
        public ItemSelectViewModel<IComponantTestDataExportService> CtTestExporters { get; } =
            new ItemSelectViewModel<IComponantTestDataExportService>();

        /// <summary>
        /// Gets the command to export
        /// </summary>
        public ICommand ExportCommand { get; }

        /// <summary>
        /// Gets the command to export
        /// </summary>
        public ICommand ExportMeterTestCommand { get; }        
        /// <summary>
        /// Gets the command to export
        /// </summary>
        public ICommand ExportCtTestCommand { get; }

        /// <summary>
        /// Gets the command to go back
        /// </summary>
        public ICommand BackCommand { get; }

        /// <summary>
        /// Gets the command to apply the filters and search
        /// </summary>
        public ICommand ApplyFiltersCommand { get; }

        /// <summary>
        /// Gets the command to clear all filters
        /// </summary>
        public ICommand ClearFiltersCommand { get; }

        /// <summary>
        /// Both bulk commands take the grid's current selection list; items that are not the
        /// selector type for the current tab are skipped by OfType rather than failing a cast.
        /// </summary>
        public IRelayCommand<IList> SelectAllSelectedCommand { get; }
        public IRelayCommand<IList> DeselectAllSelectedCommand { get; }


        /// <summary>
        /// Gets or sets the index of the selected tab
        /// </summary>
        public int SelectedIndex { get => _selectedIndex; set => SetProperty(ref _selectedIndex, value); }

        /// <summary>
        /// Gets a value indicating whether to show the export configuration
        /// </summary>
        public bool ShowExportConfig { get => showExportConfig; private set => SetProperty(ref showExportConfig, value); }

        /// <summary>
        /// The test export service that is currently displaying configuration options
        /// </summary>
        private ITestDataExportService lastSvc;

        /// <summary>
        /// The test export service that is currently displaying configuration options
        /// </summary>
        private IComponantTestDataExportService lastCompSvc;

        /// <summary>
        /// Designer-only constructor that wires in the dummy database and dialog service so the
        /// view can be previewed.
        /// </summary>
        public TestDataExportViewModel()
            : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, new TestDataExportServiceLocator())
        {
            this.EnsureDesignMode();
        }

        /// <summary>
        /// Takes ownership of the context, which is disposed with this view model. The plug-in
        /// loader is queried only once, here, so exporters found later are not listed.
        /// </summary>
        public TestDataExportViewModel(TordeniaDbContext dbCtx, IDialogService dialogService, IPluginLoader<ITestDataExportService> pluginLocator)
        {
            // Dispose the DB Context
            this.dbCtx = disposables.Add(dbCtx);

            // Set the dialog service
            this.dialogService = dialogService;

            // Load the tests
            LoadTests();

            // Create the back command
            this.BackCommand = new RelayCommand(this.RaiseReleaseFocus);

            // Create an export command
            ExportCommand = new AsyncRelayCommand(ExportTestDataFile,
                () => Exporters.Selection is not null);
            
            // The meter export command can run only while some meter exporter is selected.
            ExportMeterTestCommand = new AsyncRelayCommand(ExportMeterTestDataFile,
                () => MeterTestExporters.Selection is not null);

            ExportCtTestCommand = new AsyncRelayCommand(ExportCtTestDataFile,
                () => CtTestExporters.Selection is not null);

            // Re-running the filters rebuilds all three record lists on a worker task.
            ApplyFiltersCommand = new AsyncRelayCommand(LoadTestsAsync);
            
            ClearFiltersCommand = new AsyncRelayCommand(ClearFilters);
            
            // Both wrap the synchronous bulk check helpers in Task.Run.
            SelectAllSelectedCommand = new AsyncRelayCommand<IList>(SelectAllSelected);
            DeselectAllSelectedCommand = new AsyncRelayCommand<IList>(DeselectAllSelected);

            // Prepare the test data export services
            Exporters.Add(new SingleFileCsvExportService());
            // Built-in exporters are listed in this fixed order, ahead of any plug-ins; the first
            // entry, the single-file CSV exporter, becomes the default.
            Exporters.Add(new DirectoryCsvExportService());
            Exporters.Add(new ArchiveCsvExportService());
            Exporters.Add(new IvueTestDataExportService());
            Exporters.Add(new SiteVisitTestDataExportService());
            Exporters.Add(new MasterTestRecordExportService());
            // Plug-in exporters are appended after the built-ins, so they are never the default
            // selection.
            Exporters.AddRange(pluginLocator.GetServices());

            // Select the first one
            Exporters.Selection = Exporters.First();

            // Watch for changes
            Exporters.SelectionChanged += Exporters_SelectionChanged;
            // The selection was set before the handler was attached, so the handler is called once
            // by hand to hook the default exporter's ShowConfigurable event and to set
            // ShowExportConfig.
            Exporters_SelectionChanged(Exporters, Exporters.Selection);

            // Prepare the test data export services
            MeterTestExporters.Add(new LabMeterTestExporterService());
            // The lab meter exporter is added first, so it becomes the default meter exporter.
            MeterTestExporters.Add(new IvueTestDataExportServiceMeterCmp());
            MeterTestExporters.Selection = MeterTestExporters.First();

            // Watch for changes
            MeterTestExporters.SelectionChanged += MeterTestExporters_SelectionChanged;
            // Same manual call as for the master list. It runs second, so its non-null selection
            // is what leaves ShowExportConfig set to true.
            MeterTestExporters_SelectionChanged(MeterTestExporters, MeterTestExporters.Selection);

            // The CT records go to the component exporter that is not meter-specific.
            CtTestExporters.Add(new ExcelTestExporterService());
            CtTestExporters.Selection = CtTestExporters.First();
        }

        /// <summary>
        /// Resets all three filter sets before a single reload, so no list keeps stale filtering.
        /// </summary>
        async Task ClearFilters()
        {
            // Clear the filters
            this.Filters.ClearFilter();
            this.MeterTestFilters.ClearFilter();
            this.CtTestFilters.ClearFilter();

            // Reload the tests
            await LoadTestsAsync();
        }

        /// <summary>
        /// Runs the check pass on a worker task so the command can be awaited.
        /// </summary>
        public Task SelectAllSelected(IList selectedObjects)
        {
            return Task.Run(() => DoSelectAllSelected(selectedObjects));
        }

        public Task DeselectAllSelected(IList selectedObjects)
        {
            return Task.Run(() => DoDeselectAllSelected(selectedObjects));
        }

        public void DoDeselectAllSelected(IList selectedObjects)
        {
            // Tab 0 holds master records, so only their selectors are touched; every other tab
            // uses component selectors.
            if(this.SelectedIndex == 0)
            {
                foreach (var item in selectedObjects.OfType<MasterTestRecordSelector>())
                    item.IsChecked = false;
            }
            else
            {
                foreach (var item in selectedObjects.OfType<ComponenetTestRecordSelector>())
                    item.IsChecked = false;
            }
        }

        public void DoSelectAllSelected(IList selectedObjects)
        {
            if (this.SelectedIndex == 0)
            {
                foreach (var item in selectedObjects.OfType<MasterTestRecordSelector>())
                    item.IsChecked = true;
            }
            else
            {
                foreach (var item in selectedObjects.OfType<ComponenetTestRecordSelector>())
                    item.IsChecked = true;
            }
        }

        /// <summary>
        /// Moves the ShowConfigurable subscription from the previously selected exporter to the new
        /// one and shows or hides the export configuration to match.
        /// </summary>
        private void Exporters_SelectionChanged(object sender, ITestDataExportService e)
        {
            // Tell the exporter command that it's executable state has changed
            if (this.ExportCommand is IRelayCommand c)
                ThreadingUtils.SafeInvoke(c.NotifyCanExecuteChanged);

            // Unhooking the previous exporter first stops it from reaching this view model and
            // stops a reselected exporter from being subscribed twice.
            if (lastSvc != null)
            {
                lastSvc.ShowConfigurable -= Editor_ShowConfigurable;
                lastSvc = null;
            }

            // A null selection has nothing to configure, so the config panel is hidden.
            if (e is not null)
            {
                // Shared the current service
                var svc = e;

                // Show the configurable stuff
                ShowExportConfig = true;

                // Watch for configurable show requests
                svc.ShowConfigurable += Editor_ShowConfigurable;

                // Set the last service
                lastSvc = svc;
            }
            // Hide the export config
            else ShowExportConfig = false;
        }

        /// <summary>
        /// Mirror of the master handler for the meter list, tracked through lastCompSvc. It writes
        /// the same ShowExportConfig flag, so the most recent change in either list wins.
        /// </summary>
        private void MeterTestExporters_SelectionChanged(object? sender, IComponantTestDataExportService? e)
        {
            // Tell the exporter command that it's executable state has changed
            if (this.ExportMeterTestCommand is IRelayCommand c)
                ThreadingUtils.SafeInvoke(c.NotifyCanExecuteChanged);

            if (lastCompSvc != null)
            {
                lastCompSvc.ShowConfigurable -= Editor_ShowConfigurable;
                lastCompSvc = null;
            }

            if (e is not null)
            {
                // Shared the current service
                var svc = e;

                // Show the configurable stuff
                ShowExportConfig = true;

                // Watch for configurable show requests
                svc.ShowConfigurable += Editor_ShowConfigurable;

                // Set the last service
                lastCompSvc = svc;
            }
            // Hide the export config
            else ShowExportConfig = false;
        }

        /// <summary>
        /// The sender check ignores requests from any exporter that is no longer the selected one.
        /// </summary>
        private void Editor_ShowConfigurable(object? sender, ITestDataExportService.IConfigurable e)
        {
            // Check to see if the sender is the current exporter
            if (sender != Exporters.Selection) return;

            // Navigate to the configurable service
            e.ReleaseFocusRequested += Editor_ReleaseFocusRequested;
            // The release handler is attached before focus moves, so the configurable can hand
            // focus back at any point after it is shown.
            SetFocus(e);
        }

        private void Editor_ShowConfigurable(object? sender, IComponantTestDataExportService.IConfigurable e)
        {
            // Check to see if the sender is the current exporter
            if (sender != MeterTestExporters.Selection) return;

            // Navigate to the configurable service
            e.ReleaseFocusRequested += Editor_ReleaseFocusRequested;
            // Same order as the master version: subscribe for release first, then focus the
            // configurable.
            SetFocus(e);
        }

        /// <summary>
        /// Ends a configuration session started by either ShowConfigurable handler.
        /// </summary>
        private void Editor_ReleaseFocusRequested(object? sender, EventArgs e)
        {
            // Check to see if the sender is a configurable service
            if (!CheckFocus(sender)) return;

            if(sender is ITestDataExportService.IConfigurable iface)
                iface.ReleaseFocusRequested -= Editor_ReleaseFocusRequested;
            // Focus is cleared for any sender that passed CheckFocus, whatever its interface type.
            ClearFocus();
        }

        /// <summary>
        /// Loads the test records
        /// </summary>
        public void LoadTests()
        {
            // Load the test records
            IQueryable<MasterTestRecord> records = dbCtx.MasterTestRecords
                .Include(x => x.Site);

            // Apply the filter to the records
            records = Filters.ApplyFilter(records);

            // Sort the tests (in memory: SQLite can't order by a DateTimeOffset)
            var sorted = records.AsEnumerable().OrderBy(x => x.Site.Name).ThenBy(x => x.Created);

            // Add the master test records
            ThreadingUtils.SafeInvoke(() =>
            {
                // Clear 
                MasterTestRecords.Clear();

                // Add items
                foreach (var t in sorted)
                    MasterTestRecords.Add(t);
            });

            // Load the componant test data
            LoadComponenetTests();
        }

        /// <summary>
        /// The two component lists come from separate queries on the same table, each filtered on
        /// its own, so a CT record can appear in both lists.
        /// </summary>
        private void LoadComponenetTests()
        {
            // Load the test records
            IQueryable<PrmComponentMasterTestRecord> records = dbCtx.ComponentMasterTestRecords;
            // The filter only composes the query; the database read happens when the loop
            // enumerates it inside SafeInvoke.
            records = MeterTestFilters.ApplyFilter(records);

            // Add the master test records
            ThreadingUtils.SafeInvoke(() =>
            {
                // Clear
                MeterComponantMasterTestRecords.Clear();

                // Hard code the filter to be able to find all the meters
                foreach (var t in records)
                    MeterComponantMasterTestRecords.Add(t);
            });


            // Load the test reocrds
            records = dbCtx.ComponentMasterTestRecords.Where(c => c.CTComponenet != null);
            // The CT filter narrows a query that already excludes records with no CTComponenet.
            records = CtTestFilters.ApplyFilter(records);

            // Add the master test records
            ThreadingUtils.SafeInvoke(() =>
            {
                // Clear
                CtComponantMasterTestRecords.Clear();

                // Add them
                foreach (var t in records)
                    CtComponantMasterTestRecords.Add(t);
            });
        }

        /// <summary>
        /// Loads the tests asynchronously via a task
        /// </summary>
        /// <returns>The task responsible for loading the tests</returns>
        public async Task LoadTestsAsync()
        {
            // Runs the synchronous loader on a worker task so the filter commands do not block
            // their caller while the queries run.
            await Task.Run(LoadTests);
        }

        /// <summary>
        /// Each tuple is a filter name and an extension without a leading dot. For example, ("CSV",
        /// "csv") gives a suggested name of the form yyyy-MM-ddTHH-mm.csv in UTC, which uses
        /// hyphens instead of colons. Returns null when the dialog yields no name.
        /// </summary>
        async Task<FileInfo?> SelectSaveFileAsync(Tuple<string, string> defaultType, params Tuple<string, string>[] fileTypes)
        {
            var dlg = new SaveFileDialog()
            {
                Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                DefaultExtension = defaultType.Item2,
                InitialFileName = $"{DateTime.UtcNow:yyyy-MM-dd'T'HH-mm}.{defaultType.Item2}"
            };

            // The default type is added first, so it is the first filter offered.
            dlg.Filters.Add(new FileDialogFilter()
            {
                Name = defaultType.Item1,
                Extensions = {defaultType.Item2}
            });

            foreach (var type in fileTypes)
            {
                dlg.Filters.Add(new FileDialogFilter()
                {
                    Name = type.Item1,
                    Extensions = { type.Item2 }
                });
            }

            // An empty or whitespace result is treated the same as a cancel.
            var nm = await dlg.ShowAsync();

            if (string.IsNullOrWhiteSpace(nm))
                return null;

            return new FileInfo(nm);
        }

        /// <summary>
        /// Folder counterpart of the file picker for exporters that write several files; returns
        /// null when no folder is chosen.
        /// </summary>
        async Task<DirectoryInfo?> SelectSaveDirAsync()
        {
            var dlg = new OpenFolderDialog()
            {
                Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
            };

            var nm = await dlg.ShowAsync();

            if (string.IsNullOrWhiteSpace(nm))
                return null;

            return new DirectoryInfo(nm);
        }

        /// <summary>
        /// Exports the selected test data to a file
        /// </summary>
        /// <returns>The task responsible for doing this</returns>
        public async Task ExportTestDataFile()
        {
            // Guards the case where no exporter is selected, since the command may still be
            // invoked.
            var exporter = Exporters.Selection;
            if (exporter == null) return;

            try
            {
                // The exporter decides whether it needs a file or a folder by calling one of the
                // two picker callbacks; only checked records are passed to it.
                var file = await exporter.ExportTestDataAsync(MasterTestRecords.SelectedItems, SelectSaveFileAsync, SelectSaveDirAsync);
                // A null result means nothing was written, so no success message is shown.
                if (file != null)
                {
                    await dialogService.ShowMessage(string.Format(FormatStrings.Status_TestExportSuccess, file), Strings.DlgTitle_Success);
                }
            }
            catch (Exception e)
            {
                // The error dialog is awaited before the exception is traced, so every export
                // failure is both shown to the user and logged.
                await dialogService.ShowError(e, Strings.DlgTitle_Error);
                Trace.TraceError(e.ToString());
            }
        }
        
        /// <summary>
        /// Exports the selected test data to a file
        /// </summary>
        /// <returns>The task responsible for doing this</returns>
        public async Task ExportCtTestDataFile()
        {
            var exporter = CtTestExporters.Selection;
            if (exporter == null) return;

            try
            {
                var file = await exporter.ExportTestDataAsync(CtComponantMasterTestRecords.SelectedItems, SelectSaveFileAsync, SelectSaveDirAsync);
                if (file != null)
                {
                    await dialogService.ShowMessage(string.Format(FormatStrings.Status_TestExportSuccess, file), Strings.DlgTitle_Success);
                }
            }
            catch (Exception e)
            {
                await dialogService.ShowError(e, Strings.DlgTitle_Error);
                Trace.TraceError(e.ToString());
            }
        }
        
        /// <summary>
        /// Exports the selected test data to a file
        /// </summary>
        /// <returns>The task responsible for doing this</returns>
        public async Task ExportMeterTestDataFile()
        {
            var exporter = MeterTestExporters.Selection;
            if (exporter == null) return;

            try
            {
                // Only checked meter component records are exported, through the selected meter
                // exporter and the same picker callbacks.
                var file = await exporter.ExportTestDataAsync(MeterComponantMasterTestRecords.SelectedItems, SelectSaveFileAsync, SelectSaveDirAsync);
                if (file != null)
                {
                    await dialogService.ShowMessage(string.Format(FormatStrings.Status_TestExportSuccess, file), Strings.DlgTitle_Success);
                }
            }
            catch (Exception e)
            {
                await dialogService.ShowError(e, Strings.DlgTitle_Error);
                Trace.TraceError(e.ToString());
            }
        }

        private void ExportOptions_ReleaseFocusRequested(object? sender, EventArgs e)
        {
            if (!CheckFocus(sender)) return;
            ClearFocus();
        }
    }
}
