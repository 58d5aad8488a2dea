/*
 * Empty data container that has only a parameterless constructor.
 */
using ObveDex.Data.Entities.Componants;

namespace Tordenia.FastReport.ReportData.DataContainers
{
    public class BlockInterval_Data
    {
        public BlockInterval_Data() 
        {
            
        }

     
    }
}
