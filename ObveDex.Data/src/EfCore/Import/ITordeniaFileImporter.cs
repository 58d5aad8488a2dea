/*
 * Contract for parsing the file at a given path into a sequence of T.
 */
using System.Collections.Generic;

namespace ObveDex.Data.EfCore.Import;
public interface ITordeniaFileImporter<T>
{
    IEnumerable<T> ImportDataFromFile(string filePath);
}
