/*
 * Subclasses the legacy dataset and sets a fixed dataset name and XML namespace when it is
 * constructed.
 */
namespace ObveDex.Data.Legacy
{
    public class MsmDataset : PmLegacyDataSet
    {
        public MsmDataset()
        {
            this.DataSetName = "PowerMasterDataSet";
            this.Namespace = "http://tempuri.org/MsmDatabaseDataSet.xsd";
        }
    }
}
