using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites.Services;




using Microsoft.VisualBasic;
using CsvHelper.Configuration;
using System.Threading.Channels;

namespace ObveDex.Data.EfCore.Import
{
    /// <summary>
    /// Basic data structure for importing files
    /// </summary>
    public class EntityImportData
    {
    }


    /// <summary>
    /// Data Structure specifically for imports of ManufacturedEntities.
    /// </summary>
    public class ManufacturedEntityImportData : EntityImportData
    {
        /// <summary>
        /// The name of the Manufacturer for this meter.
        /// </summary>
        public string Manufacturer_Name { get; set; }
    }


}
