/*
 * Checks and repairs a compact database file and shows the schema and data issues found.
 * LoadIssuesAsync asks for a .sdf file, creates fresh validators and stores their issue lists and
 * the chosen file. FixIssuesAsync depends on that state and passes the same lists back to those
 * validators, so a load must come first. Both commands run on a background task behind a progress
 * indicator and report failures through the dialog service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Validation;
using ObveDex.Data.Integrity;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Integrity
{
    public class SqlCompactEditionDataIntegrityViewModel : SelectionViewModel
    {
        readonly IDialogService dialogService;
        private IEnumerable<SchemaIssue> _schemaIssues;
        private IEnumerable<DataIssue> _dataIssues;
        private string LogFileLocation { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        IDataIntegrityValidator DataValidator { get; set; }
        ISchemaIntegrityValidator SchemaValidator { get; set; }

        public SqlCompactEditionDataIntegrityViewModel(IDialogService dService)
        {
            LoadSDFCommand = new AsyncRelayCommand(LoadIssuesAsync);
            FixSDFCommand = new AsyncRelayCommand(FixIssuesAsync);
            this.dialogService = dService;
        }

        public SqlCompactEditionDataIntegrityViewModel()
        {
            LoadSDFCommand = new AsyncRelayCommand(LoadIssuesAsync);
            FixSDFCommand = new AsyncRelayCommand(FixIssuesAsync);
        }

        public ICommand LoadSDFCommand { get; }
        public ICommand FixSDFCommand { get; }
        FileInfo SelectedFile { get; set; }

        private bool recursiveFix = true;
        public bool RecursiveFix
        {
            get => recursiveFix;
            set => SetProperty(ref recursiveFix, value);
        }

        public IEnumerable<SchemaIssue> SchemaIssues
        {
            get => _schemaIssues; private set => SetProperty(ref _schemaIssues, value);
        }

        public IEnumerable<DataIssue> DataIssues
        {
            get => _dataIssues; private set => SetProperty(ref _dataIssues, value);
        }

        private bool _writeLogFile = true;
        public bool WriteLogFile
        {
            get => _writeLogFile;
            set => SetProperty(ref _writeLogFile, value);
        }

        /// <summary>
        /// Replaces both validators and both issue lists each time, so a later fix always works on
        /// the latest scan of this file.
        /// </summary>
        void LoadIssues(FileInfo toCheck)
        {
            SelectedFile = toCheck;
            DataValidator = new SdfDatabaseDataIntegrityValidator();
            SchemaValidator = new SdfDatbaseSchemaIntegrityValidator();
            SchemaIntegrityData SchemaData = SchemaValidator.Validate(toCheck);
            DataIntegrityData DataData = DataValidator.Validate(toCheck);
            SchemaIssues = SchemaData.SchemaIssues;
            DataIssues = DataData.DataIssues;
        }

        /// <summary>
        /// Applies data fixes before schema fixes, then may re-scan and call itself. One log
        /// service is created on the first call and passed down, so every pass writes to the same
        /// log.
        /// </summary>
        void FixIssues(int depth = 0, SDFValidationLogFileService logServ = null)
        {
            if (logServ == null)
            {
                logServ = new SDFValidationLogFileService(SchemaIssues, DataIssues);
            }
            DataValidator.FixIssueRange(DataIssues, SelectedFile);
            SchemaValidator.FixIssueRange(SchemaIssues, SelectedFile);
            try
            {
                if (WriteLogFile)
                {
                    // Logging errors are swallowed so that a failed log write never stops the
                    // repair.
                    logServ.PrintIssues();
                }
            }
            catch (Exception)
            {
            }

            // For example, if the first pass leaves two data issues, the re-scan finds them and a
            // second pass runs with depth 1. Passes repeat until a scan comes back empty or finds
            // no fewer issues than the scan before it.
            if (recursiveFix)
            {
                int issuesBefore = SchemaIssues.Count() + DataIssues.Count();
                LoadIssues(SelectedFile);
                int issuesAfter = SchemaIssues.Count() + DataIssues.Count();
                if (issuesAfter > 0 && issuesAfter < issuesBefore)
                {
                    FixIssues(depth + 1, logServ);
                }
            }
        }

        public async Task LoadIssuesAsync()
        {
            await Task.Run(async () =>
            {
                // The file picker is awaited outside the try block, so only the validation step is
                // covered by the error message.
                string open = await FileSelectionService.OpenFilePath(new List<string> { "sdf" });

                try
                {
                    using (dialogService.ShowIndeterminateProgress("Validating Database..."))
                    {
                        LoadIssues(new FileInfo(open));
                    }
                }
                catch (Exception e)
                {
                    await dialogService.ShowMessage("Issues occured while validating the database: " + e.Message, "Checking Data.");
                }
            });
        }

        public async Task FixIssuesAsync()
        {
            await Task.Run(async () =>
            {
                try
                {
                    using (dialogService.ShowIndeterminateProgress("Fixing Database..."))
                    {
                        FixIssues();
                    }
                    await dialogService.ShowMessage("Database was fixed!", "Fixing Data");
                    // Runs only after a successful fix, so the lists empty and the view no longer
                    // shows issues that were repaired.
                    ClearIssues();
                }
                catch (Exception)
                {
                    await dialogService.ShowMessage("Issues Fixing Data.", "Checking Data.");
                }
            });
        }
        private void ClearIssues()
        {
            SchemaIssues = new List<SchemaIssue>();
            DataIssues = new List<DataIssue>();
        }

    }
}
