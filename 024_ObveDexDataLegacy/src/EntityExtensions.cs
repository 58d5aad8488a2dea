using Zaldefen.Common.Model;

namespace ObveDex.Data.Legacy
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Compares all six address fields with ordinal string equality, so case or whitespace
        /// differences count as a mismatch.
        /// </summary>
        public static bool AreEqual(this Address address, PmLegacyDataSet.SiteDescriptionRow siteDescriptionRow)
            => (address.Line1 == siteDescriptionRow.Address1
                && address.Line2 == siteDescriptionRow.Address2
                && address.City == siteDescriptionRow.City
                && address.State == siteDescriptionRow.State
                && address.Zip == siteDescriptionRow.Zip
                && address.Country == siteDescriptionRow.Country);
    }
}
