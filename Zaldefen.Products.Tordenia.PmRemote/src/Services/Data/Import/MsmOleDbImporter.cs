/*
 * Lets the user pick a Meter Site Manager .sdf database, optionally validates and repairs a copy
 * of it, then loads it into a PmLegacyDataSet for the base importer service. GetLegacyDataSetAsync
 * drives the flow. The chosen path goes into the shared BasicTestDataRecordService.FilePath, and
 * ExecuteValidation may swap in the repaired copy. OpenAndUpgradeDatabase then hands back a
 * manager, which works on a temporary upgraded copy when the file's version is behind.
 * Cancellation and load errors are reported through dialogService and yield null rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Controls;
using Zaldefen.Avalonia.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Data.Integrity;
using ObveDex.Data.Legacy;
using ObveDex.Data.Services;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import {
	
	/// <summary>
	/// Concrete implementation for updating the Powermaster database by directly opening the  Meter Site Manager's database via Ole connection.
	/// </summary>
	class MsmOleDbImporter : LegacyDataImporterService {

		public bool DoValidation { get; set; } = true;

		/// <summary>
		/// Locate and then import a Meter Site Manager database to the current essential Powermaster database.
		/// </summary>
		protected override async Task<PmLegacyDataSet> GetLegacyDataSetAsync() {
			var fileSelectionDialog = new OpenFileDialog();
			fileSelectionDialog.Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			fileSelectionDialog.Filters.Add(new FileDialogFilter() { Name = "MSM2 Database", Extensions = new List<string>() { "sdf" } });
			var paths = await fileSelectionDialog.ShowAsync();
			var fname = paths?.FirstOrDefault();
			return await GetLegacyDataSetAsync(fname);
		}
		/// <summary>
		/// Validates and loads the chosen .sdf (the open-file dialog's result); null or empty means cancelled.
		/// </summary>
		public async Task<PmLegacyDataSet> GetLegacyDataSetAsync(string fname) {
			// The path is stored before the cancel check, so a cancelled dialog leaves the shared
			// FilePath null or empty.
			ObveDex.Data.Services.BasicTestDataRecordService.FilePath = fname;

			if (string.IsNullOrWhiteSpace(fname)) {
				await dialogService.ShowMessage(Strings.Dlg_MsmImportCancel, Strings.DlgTitle_Info);
				return null;
			}
			var backupFile = fname;
			// Validation is gated by DoValidation and the application setting; when either is off,
			// the original file is opened directly.
			if (DoValidation && Settings.Default.Do_Database_Validation_On_Import) {
				backupFile = await ExecuteValidation(backupFile);
			}
			try {
				PmLegacyDataSet data;
				// The using block disposes the manager once loading finishes, which also deletes
				// any temporary upgrade copy made by OpenAndUpgradeDatabase.
				using (var dsManager = OpenAndUpgradeDatabase(backupFile)) {
					dsManager.UpgradeDatabase();
					data = new PmLegacyDataSet();
					await dsManager.LoadAsync(data);
				}
				return data;
			} catch (Exception err) {

				await dialogService.ShowError(err, Strings.DlgTitle_Error);
			}
			return null;
		}
		/// <summary>
		/// Execute the Validation  of the MSM Database 
		/// </summary>
		/// <param name="fileName"> fileName is the fullpath of the MSM Database </param>
		/// <returns>a Task<string> of the new filename path of the clean database or the original file path if the file can't be validated</returns>
		private async Task<string> ExecuteValidation(string fileName) {

			// Validation works on a same-named copy in a PRM folder under the roaming application
			// data folder, overwriting any earlier copy, so repairs do not touch the user's
			// original file.
			var appdatPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRM");
			var newPath = Path.Combine(appdatPath, (new FileInfo(fileName)).Name);
			try {
				bool rval = await Task.Run(()=>{
					File.Copy(fileName, newPath, true);
					var databaseValidator = new SdfDatabaseDataIntegrityValidator();
					var schemaValidator = new SdfDatbaseSchemaIntegrityValidator();
					var fileInfo = new FileInfo(newPath);
					var schemaResult = schemaValidator.Validate(fileInfo);
					var dataResult = databaseValidator.Validate(fileInfo);
					// Schema and data issue counts are summed; for example, 2 schema issues and 3
					// data issues give a prompt reporting 5.
					int totalIssues = schemaResult.SchemaIssues.Count + dataResult.DataIssues.Count;

					// if there are issues - notify the user
					if (totalIssues > 0) {
						// Both prompts are asked before any fix is applied, and their answers are
						// waited on synchronously because this code runs inside Task.Run.
						var fixIssues = dialogService.ShowMessage($"{totalIssues} {Strings.DatabaseValidation_IssueMessage}", Strings.DatabaseValidation_FixIssues, Strings.Btn_Yes, Strings.Btn_No).Result;
						var printIssues = dialogService.ShowMessage(Strings.DatabaseValidation_WouldYouLikeToPrintIssuesToFile, Strings.DatabaseValidation_FixIssues, Strings.Btn_Yes, Strings.Btn_No).Result;

						// if user selects "yes" to the prompt - fix the issues
						if (fixIssues) {
							schemaValidator.FixIssueRange(schemaResult.SchemaIssues, fileInfo);
							databaseValidator.FixIssueRange(dataResult.DataIssues, fileInfo);

							// if the user also selected "yes", the log is created and saved to the selected directory
							if (printIssues) {
								var logDirectory = FileSelectionService.GetDirectory().Result;
								var validationLog = new Zaldefen.Products.Tordenia.PmRemote.Services.Data.Validation.SDFValidationLogFileService(schemaResult.SchemaIssues, dataResult.DataIssues, logDirectory);
								// A log that can't be written is reported, and the repaired copy is still used.
								try {
									var logPaths = validationLog.PrintIssues();
									dialogService.ShowMessage(Strings.DatabaseValidation_IssuesWereLoggedTo + " " + logPaths.FullName, Strings.DatabaseValidation_FixIssues);
								} catch (Exception err) {
									dialogService.ShowError(err, Strings.DlgTitle_Error);
								}
							}
							// Returns true only when the user chose to fix the issues; declining,
							// or having no issues, returns false so the caller keeps the original
							// path.
							return true;
						}
					}
					return false;
				});
				return (rval) ? newPath : fileName;
			} catch (Exception) {
				return fileName;
			}
		}

		/// <summary>
		/// Opens and upgrades, if necessary, the legacy MSM database provided
		/// </summary>
		/// <param name="fname">the filename of the database</param>
		/// <returns>the dataset manager of the opened database</returns>
		private PmLegacyDataSetManager OpenAndUpgradeDatabase(string fname) {
			// When the file is older than CurrentVersion, the original is released and a copy in a
			// new temp file is upgraded instead, leaving the source unchanged. The Disposed
			// handler deletes that temp file and ignores any deletion error. Otherwise the manager
			// opens the given file in place.
			var dsManager = new PmLegacyDataSetManager(fname);
			if (dsManager.GetDatabaseVersion() < PmLegacyDataSetManager.CurrentVersion) {
				dsManager.Dispose();
				string tmpFile = Path.GetTempFileName();
				File.Copy(fname, tmpFile, true);
				dsManager = new PmLegacyDataSetManager(tmpFile);
				dsManager.Disposed += (_, __) => {
					try { File.Delete(tmpFile); } catch (Exception) { }
				};
				try {
					dsManager.UpgradeDatabase();
				} catch (Exception) {
					dsManager.Dispose();
					throw;
				}
			}
			return dsManager;
		}

		public MsmOleDbImporter(IDialogService dialogService, IDbProivderFactory dbCtx)
			: base(dialogService, dbCtx) { }
	}
}
