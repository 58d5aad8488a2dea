/*
 * Copies the site name, customer, ANSI service name and account number from a site description for
 * report headers.
 */
using ObveDex.Data.Entities.Sites;

namespace Tordenia.FastReport.ReportData.DataContainers;

public class SiteData {
    public string SiteID { get; set; }
    public string Customer { get; set; }
    public string Service { get; set; }
    public string AccountNumber { get; set; }

    /// <summary>
    /// Dereferences site.Site and site.ServiceType, so both must be non-null.
    /// </summary>
    public SiteData(SiteDescription site) {
        SiteID = site.Site.Name;
        Customer = site.Customer;
        Service = site.ServiceType.AnsiName;
        AccountNumber = site.AccountNumber;
    }
}
