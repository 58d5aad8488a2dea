/*
 * Base for importing a legacy dataset into the application database. A subclass supplies the
 * dataset, and ImportData copies it into a context opened from the provider factory at
 * construction, either plainly or inside an indeterminate progress indicator. Failures are traced,
 * shown as error dialogs and reported as false. The instance owns the context and disposes it.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Legacy;
using ObveDex.Data.Legacy.Exceptions;
using ObveDex.Data.MsSql;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Validation;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import
{
    public abstract class LegacyDataImporterService : IDisposable
    {
        protected readonly TordeniaDbContext dbCtx;
        protected readonly IDialogService dialogService;
        public bool ShowDialog { get; set; } = true;


        private bool disposedValue;

        public LegacyDataImporterService(IDialogService dialogService, IDbProivderFactory dbCtx)
        {
            this.dialogService = dialogService;
            // The context is opened immediately and held for the instance's lifetime; only Dispose
            // releases it.
            this.dbCtx = dbCtx.GetConnection();
        }

        protected abstract Task<PmLegacyDataSet> GetLegacyDataSetAsync();

        public Task<bool> ImportData()
        {
            // ShowDialog only controls the progress indicator; error dialogs in ImportDataSetAsync
            // appear either way.
            return ShowDialog ? DoImportWithDialog() : DoImportAsync();
        }

        protected async Task<bool> ImportDataSetAsync(PmLegacyDataSet pmDataset)
        {
            try
            {
                Trace.WriteLine("Importing Legacy Database...", nameof(LegacyDataImporterService));

                await pmDataset.CopyToAsync(dbCtx);

                Trace.WriteLine("Legacy Database Import Completed", nameof(LegacyDataImporterService));
                return true;
            }
            catch (MissingEntityException mEx)
            {
                Trace.WriteLine(mEx.Message);
                // A missing referenced entity gets a specific message built from its type and id;
                // every other exception falls to the generic handler below. Both paths end by
                // returning false.
                await dialogService.ShowError(string.Format(FormatStrings.Err_MsmImport_EntityNotFound, mEx.EntityType, mEx.EntityId), Strings.DlgTitle_Error);
            }
            catch (Exception ex)
            {
                //This is just a generic error-handler.
                Trace.WriteLine(ex.Message);
                await dialogService.ShowError(Strings.Status_MsmImportError_General, Strings.DlgTitle_Error);
            }
            return false;
        }

        private async Task<bool> DoImportAsync()
        {
            //That's it for getting the raw data
            PmLegacyDataSet? pmDataset = await GetLegacyDataSetAsync();
            // A null dataset imports nothing and yields false.
            if (pmDataset == null)
                return false;

            return await ImportDataSetAsync(pmDataset);
        }

        private async Task<bool> DoImportWithDialog()
        {
            // The indicator stays up for the whole awaited import and closes when the using block
            // exits, even on an exception.
            using (dialogService.ShowIndeterminateProgress(Strings.Status_DbImport))
            {
                return await DoImportAsync();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated Dispose calls harmless; the context is released only on
            // the explicit disposing path.
            if (!disposedValue)
            {
                if (disposing)
                {
                    dbCtx.Dispose();
                }

                disposedValue = true;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
