using System.Globalization;

namespace ObveDex.Data.EfCore.Import
{
    /// <summary>
    /// Basic file importer for Tordenia Data files
    /// </summary>
    /// <typeparam name="T">The Data Types to import to</typeparam>
    public class TordeniaCsvFileImporter<T> : ITordeniaFileImporter<T>
              where T : EntityImportData
    {
        private List<T> Data { get; set; }

        /// <summary>
        /// Import the data from a csv file using CsvHelper.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public List<T> Import(string filePath)
        {
            List<T> toReturn = new List<T>();
            using (var file = new StreamReader(filePath))
            {
                // With the invariant culture, numbers are read with '.' as the decimal separator
                // whatever the machine locale is. Header names must match the property names of T.
                using (var reader = new CsvHelper.CsvReader(file, new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)))
                {
                    var records = reader.GetRecords<T>();
                    // ToList reads all records while the reader is still open, because GetRecords
                    // is lazy and fails once the stream is disposed.
                    Data = records.ToList();
                    // toReturn is a separate list, so callers cannot change the Data list that is
                    // kept.
                    foreach (var item in Data)
                    {
                        toReturn.Add(item);
                    }
                }
            }

            return toReturn;
        }


        IEnumerable<T> ITordeniaFileImporter<T>.ImportDataFromFile(string filePath)
        {
            return Import(filePath);
        }
    }
}
