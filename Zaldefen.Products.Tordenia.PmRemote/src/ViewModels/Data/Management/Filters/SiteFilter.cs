/*
 * Builds the site query behind the site list from the user's text, date and visibility settings.
 * The constructor fills ServiceTypes from the database once. ApplyFilter then adds a Where clause
 * for each criterion that is set, and the clauses combine with AND. Text criteria go through
 * FilterUtils.TranslateGlobToSql and then EF.Functions.Like. ClearFilter resets every criterion
 * except ShowHidden. The bound properties raise change notifications, so the view can re-run the
 * filter when they change.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Filters;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters
{
    public class SiteFilter : ObservableObject, IDbSetFilter<Site, Site>
    {
        public SiteFilter() : this(false)
        {

        }

        /// <summary>
        /// enableShowHidden decides, for the life of the object, whether ShowHidden can ever read
        /// true. The context is resolved only to read the service names and is disposed before the
        /// constructor returns.
        /// </summary>
        public SiteFilter(bool enableShowHidden)
        {
            AllowHidden = enableShowHidden;
            using (var ctx = ResourceLocator.StaticResolve<TordeniaDbContext>())
            {
                List<string> serviceTypes = ctx.Set<ServiceType>().Select(c => c.AnsiName).ToList();
                // Distinct is applied in memory after ToList, so duplicate AnsiName values show
                // once in the list.
                serviceTypes = serviceTypes.Distinct().ToList();
                // A blank first entry lets the user pick "no service", because ApplyFilter skips a
                // whitespace-only Service.
                serviceTypes.Insert(0, "");
                ServiceTypes = serviceTypes;
            }
        }

        /// <summary>
        /// Only builds the query and does not run it; the caller's enumeration sends it to the
        /// database. Any number of clauses may be added, and a criterion left null, empty or
        /// whitespace adds no clause.
        /// </summary>
        public IQueryable<Site> ApplyFilter(IQueryable<Site> dbSet)
        {
            IQueryable<Site> tables = dbSet;

            // Returned sites carry their LatestVersion loaded, whichever filters were applied.
            tables = tables.Include(x => x.LatestVersion);

            // Siteid Filter
            if (!string.IsNullOrWhiteSpace(SiteId))
            {
                var srch = FilterUtils.TranslateGlobToSql(SiteId);
                tables = tables.Where(x => EF.Functions.Like(x.Name, srch));
            }
            // Reads the backing fields directly, which hold the same values the bound properties
            // expose.
            if (!string.IsNullOrWhiteSpace(routeID))
            {
                var srch = FilterUtils.TranslateGlobToSql(routeID);
                tables = tables.Where(x => EF.Functions.Like(x.RouteID, srch));
            }
            if (!string.IsNullOrWhiteSpace(meterForm))
            {
                var srch = FilterUtils.TranslateGlobToSql(meterForm);
                // Matches against the text form of the form Id, so the pattern is compared with
                // its digits rather than with a number.
                tables = tables.Where(x => EF.Functions.Like(x.LatestVersion.MeterForm.Id.ToString(), srch));
            }
            if (!string.IsNullOrWhiteSpace(service))
            {
                var srch = FilterUtils.TranslateGlobToSql(service);
                tables = tables.Where(x => EF.Functions.Like(x.LatestVersion.ServiceType.AnsiName, srch));
            }
            if (!string.IsNullOrWhiteSpace(meterKt))
            {
                var srch = FilterUtils.TranslateGlobToSql(meterKt);
                tables = tables.Where(x => EF.Functions.Like(x.LatestVersion.Meter.Asset.Kt.ToString(), srch));
            }

            // Each bound applies on its own and includes the boundary date. With only
            // FilterStartDate set, every site on or after StartDate passes, however late.
            if (LastTestDate.FilterStartDate)
            {
                tables = tables.Where(x => x.LastTestDate >= LastTestDate.StartDate);
            }
            if (LastTestDate.FilterStopDate)
            {
                tables = tables.Where(x => x.LastTestDate <= LastTestDate.StopDate);
            }

            if (NextTestDate.FilterStartDate)
            {
                tables = tables.Where(x => x.NextTestDate >= NextTestDate.StartDate);
            }
            if (NextTestDate.FilterStopDate)
            {
                tables = tables.Where(x => x.NextTestDate <= NextTestDate.StopDate);
            }
            // Because ShowHidden also needs AllowHidden, a filter built without enableShowHidden
            // always limits results to enabled sites.
            if (!ShowHidden)
            {
                tables = tables.Where(x => x.IsEnabled == true);
            }

            return tables;
        }
        /// <summary>
        /// Null is treated like empty by ApplyFilter, so the cleared text fields add no clauses.
        /// ShowHidden keeps its current value.
        /// </summary>
        public void ClearFilter()
        {
            SiteId = null;
            RouteID = null;
            LastTestDate.StartDate = LastTestDate.DefaultStartDate;
            LastTestDate.StopDate = LastTestDate.DefaultStopDate;
            LastTestDate.FilterStartDate = false;
            LastTestDate.FilterStopDate = false;
            NextTestDate.StartDate = NextTestDate.DefaultStartDate;
            NextTestDate.StopDate = NextTestDate.DefaultStopDate;
            NextTestDate.FilterStartDate = false;
            NextTestDate.FilterStopDate = false;
            MeterForm = null;
            Service = null;
            MeterKt = null;
        }

        private string siteId = string.Empty;

        public string SiteId
        {
            get => siteId;
            set => SetProperty(ref siteId, value);
        }

        private string routeID = string.Empty;

        public string RouteID
        {
            get => routeID;
            set => SetProperty(ref routeID, value);
        }

        private string meterForm = string.Empty;

        public string MeterForm
        {
            get => meterForm;
            set => SetProperty(ref meterForm, value);
        }

        private string service = string.Empty;

        public string Service
        {
            get => service;
            set => SetProperty(ref service, value);
        }

        private string meterKt = string.Empty;

        public string MeterKt
        {
            get => meterKt;
            set => SetProperty(ref meterKt, value);
        }

        public List<string> ServiceTypes
        {
            get; set;
        }

        private bool showHidden = false;

        /// <summary>
        /// Setting this to true allows the hidden option to show.
        /// </summary>
        public bool ShowHidden
        {
            get
            {
                // The stored flag is kept even when AllowHidden is false. It simply reads false,
                // and SetProperty compares against the stored field, not this getter.
                return AllowHidden && showHidden;
            }
            set => SetProperty(ref showHidden, value);
        }

        /// <summary>
        /// Each SiteFilter gets its own range objects, so clearing or editing one filter never
        /// touches another.
        /// </summary>
        public DateRangeFilter LastTestDate { get; init; } = new DateRangeFilter();
        public DateRangeFilter NextTestDate { get; init; } = new DateRangeFilter();
        public bool AllowHidden { get; init; } 
    }
}
