namespace ObveDex.Data.Legacy
{
    /// <summary>
    /// A subclass created to make working with the legacy database easier.
    /// </summary>
    public class PowerMasterDataSet : PmLegacyDataSet
    {
        /// <summary>
        /// Creates a new <see cref="PowerMasterDataSet"/>.
        /// </summary>
        public PowerMasterDataSet()
        {
            // Names the data set after this subclass rather than the generated base, so anything
            // keyed on DataSetName sees this name.
            DataSetName = nameof(PowerMasterDataSet);
        }
    }
}
