using System.Linq.Expressions;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites;

namespace ObveDex.Data.EntitySummary
{
    /// <summary>
    /// First level summary information found on each site.
    /// </summary>
    public class GeneralSiteSummary
	{
        /// <summary>
        /// Gets the site key.
        /// </summary>
        public long SiteKey { get; init; }

        /// <summary>
        /// Gets the route ID.
        /// </summary>
        public string RouteID { get; init; }

        /// <summary>
        /// Gets the site ID.
        /// </summary>
        public string SiteId { get; init; }

        /// <summary>
        /// Gets whether this site is enabled.
        /// </summary>
        public bool IsEnabled { get; init; }

        /// <summary>
        /// Gets the meter form.
        /// </summary>
        public long MeterForm { get; init; }

        /// <summary>
        /// Gets the service type.
        /// </summary>
        public string ServiceType { get; init; }

        /// <summary>
        /// Gets the service description.
        /// </summary>
        public string ServiceDescription { get; init; }

        /// <summary>
        /// Gets the next test date.
        /// </summary>
        public DateTimeOffset? NextTestDate { get; init; }

        /// <summary>
        /// Gets the last test date.
        /// </summary>
        public DateTimeOffset? LastTestDate { get; init; }

        /// <summary>
        /// Gets the account number.
        /// </summary>
        public string AccountNumber { get; init; }

        /// <summary>
        /// Gets the Customer name.
        /// </summary>
        public string Customer { get; init; }

        /// <summary>
        /// Gets the telephone.
        /// </summary>
        public string Telephone { get; init; }

        /// <summary>
        /// Gets the billing multiplier.
        /// </summary>
        public double BilingMultiplier { get; init; }

        /// <summary>
        /// Gets the meter manufacturer.
        /// </summary>
        public string MeterManufacturer { get; init; }

        /// <summary>
        /// Gets the meter serial.
        /// </summary>
        public string MeterSerial { get; init; }

        /// <summary>
        /// Gets the override Kt.
        /// </summary>
        public double? Kt { get; init; }

        /// <summary>
        /// Gets a constructor expression.
        /// </summary>
        public static Expression<Func<Site, GeneralSiteSummary>> Ctor { get; } = x => new GeneralSiteSummary()
        {
            SiteKey = x.Id,
            RouteID = x.RouteID,
            SiteId = x.Name,
            IsEnabled = x.IsEnabled,
            MeterForm = x.LatestVersion.MeterForm.Id,
            ServiceType = x.LatestVersion.ServiceType.LabelName,
            ServiceDescription = x.LatestVersion.ServiceDescription.LabelName,
            NextTestDate = x.NextTestDate,
            LastTestDate = x.LastTestDate,
            AccountNumber = x.LatestVersion.AccountNumber,
            Customer = x.LatestVersion.Customer,
            Telephone = x.LatestVersion.Telephone,
            BilingMultiplier = x.LatestVersion.BillingMultiplier,
            MeterManufacturer = x.LatestVersion.Meter.Asset.Component == null ? string.Empty : x.LatestVersion.Meter.Asset.Component.Manufacturer.Name ?? string.Empty,
            MeterSerial = x.LatestVersion.Meter.Serial,
            Kt = x.LatestVersion.ManualKt,
        };
        /// <summary>
        /// Converts a site into the smaller summary.
        /// </summary>
        /// <param name="x">Site to convert.</param>
        /// <returns>Site summary.</returns>
        public static GeneralSiteSummary Adapt(Site x) => new()
        {
            SiteKey = x.Id,
            RouteID = x.RouteID,
            SiteId = x.Name,
            IsEnabled = x.IsEnabled,
            MeterForm = x.LatestVersion.MeterForm.Id,
            ServiceType = x.LatestVersion.ServiceType.LabelName,
            ServiceDescription = x.LatestVersion.ServiceDescription.LabelName,
            NextTestDate = x.NextTestDate,
            LastTestDate = x.LastTestDate,
            AccountNumber = x.LatestVersion.AccountNumber,
            Customer = x.LatestVersion.Customer,
            Telephone = x.LatestVersion.Telephone,
            BilingMultiplier = x.LatestVersion.BillingMultiplier,
            MeterSerial = x.LatestVersion.Meter?.Serial,
            Kt = x.LatestVersion.ManualKt,
        };
    }
}
