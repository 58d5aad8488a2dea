/*
 * Imports legacy test data from a user-chosen XML file by reading it into an MsmDataset, which is
 * returned as the PmLegacyDataSet the base importer consumes. A cancelled dialog returns null
 * silently; read errors are shown through dialogService and also yield null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Controls;
using Zaldefen.Avalonia.Services;
using ObveDex.Data.Legacy;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Data.Services;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import {
	class XmlFileImporter : LegacyDataImporterService {

		/// <summary>
		/// Locate an MSM database .xml file via OpenFileDialog and then import to the Powermaster database.
		/// </summary>
		/// <returns>the loaded dataset</returns>
		protected override async Task<PmLegacyDataSet> GetLegacyDataSetAsync() {
			var fileSelectionDialog = new OpenFileDialog();
			fileSelectionDialog.Directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			fileSelectionDialog.Filters.Add(new FileDialogFilter() { Name = Strings.FileType_MsmDataXml, Extensions = new List<string>() { "xml" } });
			var paths = await fileSelectionDialog.ShowAsync();
			if ((paths?.Length ?? 0) < 1) { return null; }
			return await GetLegacyDataSetAsync(paths[0]);
		}
		/// <summary>
		/// Reads the chosen XML file (the open-file dialog's result).
		/// </summary>
		public async Task<PmLegacyDataSet> GetLegacyDataSetAsync(string path) {
			try {
				// FileMode.Open requires the file to exist, and the using block closes the stream
				// even when ReadXml throws.
				using (Stream fs = new FileStream(path, FileMode.Open)) {
					var res = new MsmDataset();
					res.ReadXml(fs);
					return res;
				}
			} catch (Exception err) {
				await dialogService.ShowError(err, Strings.DlgTitle_Error);
			}
			return null;
		}

		public XmlFileImporter(IDialogService dialogService, IDbProivderFactory dbCtx)
			: base(dialogService, dbCtx) { }
	}
}
