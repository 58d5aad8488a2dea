/*
 * Imports Meter Site Manager data by running its executable as a child process that writes the
 * data to a temporary XML file, then reading that XML into a PmLegacyDataSet.
 * GetLegacyDataSetAsync looks for the executable in order: the saved manual location, the Program
 * Files folder, the x86 Program Files folder, and finally a file dialog. It rejects any assembly
 * older than the configured minimum version. The working path is saved back to settings only after
 * a successful read, and the temporary file is deleted on every exit from the try block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia.Controls;
using System.Diagnostics;
using Zaldefen.Avalonia.Services;
using ObveDex.Data.Legacy;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Data.Services;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import {

	/// <summary>
	/// Concrete implementation for updating the Powermaster database by calling the Meter Site Manager executable as a subprocess.
	/// </summary>
	class MsmSubprocessImporter : LegacyDataImporterService {

		public static Version MinMsmVersion = Version.Parse(MsmImport.Default.MinimumMsmVersion);

		// the oldest version of MSM that this will be compatible with
		private static readonly Version minMsmVersion = Version.Parse(MsmImport.Default.MinimumMsmVersion);

		/// <summary>
		/// Locate and invoke the Meter Site Manager data export command.
		/// </summary>
		protected override async Task<PmLegacyDataSet> GetLegacyDataSetAsync() {
			string masmPath = MsmImport.Default.MsmManualLocation;

			// if the user has not set a manual path in settings...
			if (string.IsNullOrWhiteSpace(masmPath) || !File.Exists(masmPath)) {

				// check the default program files path
				masmPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), MsmImport.Default.MsmSubdirDefault, MsmImport.Default.MsmExecutableDefault);
			}

			// if it's not installed to the off-chance that it's the 64-bit version of windows...
			if (!File.Exists(masmPath)) {

				// check the x86 program files path
				masmPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), MsmImport.Default.MsmSubdirDefault, MsmImport.Default.MsmExecutableDefault);
			}

			// if it still isn't in either possible location...
			if (!File.Exists(masmPath)) {  // prompt the user

				await dialogService.ShowMessage(Strings.Str_CannotFindMsm, Strings.DlgTitle_Alert);
				var fileSelectionDialog = new OpenFileDialog();
				fileSelectionDialog.Directory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				fileSelectionDialog.Filters.Add(new FileDialogFilter() { Name = Strings.FileType_MsmExecutable, Extensions = new List<string>() { "exe" } });
				var paths = await fileSelectionDialog.ShowAsync();
				if ((paths?.Length ?? 0) < 1) {
					await dialogService.ShowMessage(Strings.Dlg_MsmImportCancel, Strings.DlgTitle_Info);
					return null;
				}
				masmPath = paths[0];
			} else if (!File.Exists(masmPath)) { // user provided path cannot be found
				return null;
			}

			// if the file exists, check to see if it's the right version
			var masmVersion = AssemblyName.GetAssemblyName(masmPath);
			Trace.WriteLine($"Located Meter Site Manager:  '{masmVersion.FullName}' {masmVersion.Version}");

			// alert the user if it's not and abort
			if (masmVersion.Version < minMsmVersion) {
				await dialogService.ShowError(string.Format(FormatStrings.Dlg_UpdateMsm, masmVersion.Version, minMsmVersion), Strings.DlgTitle_Error);
				return null;
			}
			// Answering No inserts the quoted path of the chosen .sdf after r, so the arguments
			// become r, the source path and the temp file. Answering Yes leaves only r and the
			// temp file.
			string argString = "r";
			var dlgResult = await dialogService.ShowMessage(Strings.Str_ImportDefaultSdf, string.Empty, Strings.Btn_Yes, Strings.Btn_No);

			// if the user doesn't want to use ActiveSync...
			if (!dlgResult) { // prompt for another sdf
				var fileSelectionDialog = new OpenFileDialog();
				fileSelectionDialog.Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				fileSelectionDialog.Filters.Add(new FileDialogFilter() { Name = Strings.FileType_MsmDb, Extensions = new List<string>() { "sdf" } });
				var paths = await fileSelectionDialog.ShowAsync();
				if ((paths?.Length ?? 0) < 1) {
					return null;
				}
				argString += " \"" + paths[0] + "\"";
			}

			// get a temporary file to write to
			string tmpFile = Path.GetTempFileName();
			argString += " \"" + tmpFile + "\"";
			// call MSM to export the database to xml (by default the one on the ActiveSync device)
			var startInfo = new ProcessStartInfo(masmPath, argString);
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = false;
			startInfo.RedirectStandardError = false;

			try {
				// The wait runs on a worker thread so the UI stays responsive; success is judged
				// only by whether the XML that follows can be read.
				await Task.Run(() => {
					using (var meterSiteManager = Process.Start(startInfo)) {
						meterSiteManager.WaitForExit();
					}
				});
				var tempFileInfo = new FileInfo(tmpFile);
				PmLegacyDataSet data = new PmLegacyDataSet();
				// The name and namespace are set before ReadXml so this dataset lines up with the
				// names used in the exported XML.
				data.DataSetName = "PowerMasterDataSet";
				data.Namespace = "http://tempuri.org/MsmDatabaseDataSet.xsd";

				await Task.Run(() => {
					using (Stream fs = tempFileInfo.OpenRead()) {
						data.ReadXml(fs);
					}
				});

				// Because the path is saved only here, an executable is remembered only after a
				// successful import, and the next run checks it first.
				MsmImport.Default.MsmManualLocation = masmPath;
				MsmImport.Default.Save();
				return data;

			} finally { // dispose
				File.Delete(tmpFile);
			}
		}

		public MsmSubprocessImporter(IDialogService dialogService, IDbProivderFactory dbCtx)
			: base(dialogService, dbCtx) { }
	}
}
