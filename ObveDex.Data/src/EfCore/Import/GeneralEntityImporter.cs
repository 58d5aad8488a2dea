using ObveDex.Data.Entities;

namespace ObveDex.Data.EfCore.Import
{
    /// <summary>
    /// A general entity importer.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="P"></typeparam>
    public class GeneralEntityImporter<T, P>
        
    {
        /// <summary>
        /// Basic File importer
        /// </summary>
        ITordeniaFileImporter<P> Importer { get; set; }

        /// <summary>
        /// Genral entity import
        /// </summary>
        /// <param name="importer"></param>
        public GeneralEntityImporter(ITordeniaFileImporter<P> importer)
        {
            Importer = importer;
        }

        /// <summary>
        /// Confirm the import; nothing is saved by this importer.
        /// </summary>
        public void ConfirmImport()
        {
        }

        /// <summary>
        /// Nothing to clear for this importer.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Read the file; no entities are converted, so the returned list is empty.
        /// </summary>
        /// <param name="filePath"></param>
        public List<T> Import(string filePath)
        {
            // The file is read only to force parsing, so format errors still surface. The rows are
            // then discarded.
            Importer.ImportDataFromFile(filePath).ToList();
            // This is always empty because this importer converts nothing.
            return new List<T>();
        }
    }
}
