/*
 * Importer contract: Import reads a file into entities, ConfirmImport commits them, and
 * RawImportData holds the parsed rows.
 */
using System;
using System.Collections.Generic;
using ObveDex.Data.Entities;

namespace ObveDex.Data.EfCore.Import
{
    public interface ITordeniaEntityImporter : IDisposable
    {
        List<ITordeniaEntity> Import(string filePath);
        List<EntityImportData> RawImportData { get; set; }
        void ConfirmImport();
    }
}
