using Zaldefen.Common.Model;

namespace ObveDex.Data.Legacy
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Compares all six address fields with ordinal string equality, so case or whitespace
        /// differences count as a mismatch. A null field of the row reads as empty, as the import stores it.
        /// </summary>
        public static bool AreEqual(this Address address, PmLegacyDataSet.SiteDescriptionRow siteDescriptionRow)
            => (address.Line1 == (siteDescriptionRow.IsAddress1Null() ? string.Empty : siteDescriptionRow.Address1)
                && address.Line2 == (siteDescriptionRow.IsAddress2Null() ? string.Empty : siteDescriptionRow.Address2)
                && address.City == (siteDescriptionRow.IsCityNull() ? string.Empty : siteDescriptionRow.City)
                && address.State == (siteDescriptionRow.IsStateNull() ? string.Empty : siteDescriptionRow.State)
                && address.Zip == (siteDescriptionRow.IsZipNull() ? string.Empty : siteDescriptionRow.Zip)
                && address.Country == (siteDescriptionRow.IsCountryNull() ? string.Empty : siteDescriptionRow.Country));
    }
}
