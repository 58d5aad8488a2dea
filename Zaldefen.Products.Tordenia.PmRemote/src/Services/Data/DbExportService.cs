/*
 * Exports the whole application database to one JSON file the user picks: an object with one
 * array per table (root entity type), each row holding the entity's stored column values, derived
 * types' columns included. Rows are read without tracking; navigations are not followed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public static class DbExportService
    {
        public static async Task ExportDatabase(TordeniaDbContext db, IDialogService dialogService)
        {
            var path = await FileSelectionService.GetFilePath("json", new List<string> { "json" }, "PRM_Database");
            if (string.IsNullOrWhiteSpace(path))
                return;

            try
            {
                using (dialogService.ShowIndeterminateProgress("Exporting Database"))
                    await Task.Run(() => File.WriteAllText(path, JsonConvert.SerializeObject(ReadTables(db), Formatting.Indented)));
                await dialogService.ShowMessage("Database exported to " + path, "Export Result");
            }
            catch (System.Exception e)
            {
                await dialogService.ShowMessage("ERROR: " + e.Message, "Export Result");
            }
        }

        private static Dictionary<string, List<Dictionary<string, object>>> ReadTables(TordeniaDbContext db)
        {
            var tables = new Dictionary<string, List<Dictionary<string, object>>>();
            foreach (var type in db.Model.GetEntityTypes().Where(t => t.BaseType == null && !t.IsOwned() && t.ClrType != typeof(Dictionary<string, object>)))
            {
                var set = (IQueryable<object>)typeof(DbContext).GetMethod(nameof(DbContext.Set), System.Type.EmptyTypes)!
                    .MakeGenericMethod(type.ClrType).Invoke(db, null)!;
                tables[type.GetTableName() ?? type.ShortName()] = set.AsNoTracking().AsEnumerable()
                    .Select(row => db.Entry(row).Properties.ToDictionary(p => p.Metadata.Name, p => p.CurrentValue))
                    .ToList();
            }
            return tables;
        }
    }
}
