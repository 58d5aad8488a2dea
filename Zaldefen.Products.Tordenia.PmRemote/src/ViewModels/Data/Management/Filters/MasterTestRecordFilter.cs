/*
 * Builds a database query over field test records from bindable filter text, test dates and a list
 * of service type names. ApplyFilter keeps working on IQueryable, so each condition, including
 * EF.Functions.Like, becomes part of the SQL that Entity Framework sends, and the conditions
 * combine with AND. Text fields pass through FilterUtils.TranslateGlobToSql, so each one acts as a
 * contains match with * and ? wildcards. The site, route, meter form, service and Kt conditions
 * apply only when EnableSiteFiltering was set at construction.
 */
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Filters;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;

public class MasterTestRecordFilter : ObservableObject, IDbSetFilter<MasterTestRecord, MasterTestRecord>
{
    private string siteId = string.Empty;
    private string routeID = string.Empty;
    private bool showHidden;

    private string technician = string.Empty;
    private string analyzer = string.Empty;
    private string meterForm = string.Empty;
    private string service = string.Empty;
    private string meterKt = string.Empty;

    /// <summary>
    /// This is init-only, so whether the site-related fields count is fixed for the life of the
    /// filter.
    /// </summary>
    public bool EnableSiteFiltering { get; init; }

    public bool ShowHidden {
        get => showHidden;
        set => SetProperty( ref showHidden, value );
    }

    public string SiteId {
        get => siteId;
        set => SetProperty( ref siteId, value );
    }

    public string RouteID {
        get => routeID;
        set => SetProperty( ref routeID, value );
    }

    public string Technician {
        get => technician;
        set => SetProperty( ref technician, value );
    }

    public string Analyzer {
        get => analyzer;
        set => SetProperty( ref analyzer, value );
    }

    public string MeterForm {
        get => meterForm;
        set => SetProperty( ref meterForm, value );
    }

    public string Service {
        get => service;
        set => SetProperty( ref service, value );
    }

    public string MeterKt {
        get => meterKt;
        set => SetProperty( ref meterKt, value );
    }

    /// <summary>
    /// These are the choices for the Service picker. The leading empty string lets the user pick no
    /// service, which ApplyFilter then skips.
    /// </summary>
    public List<string> ServiceTypes {
        get; set;
    }

    public DateRangeFilter TestDate { get; init; } = new DateRangeFilter();

    /// <summary>
    /// Reads every AnsiName through a context resolved for this call, which is disposed when the
    /// constructor returns. Duplicates are removed in memory before the empty choice is added.
    /// </summary>
    public MasterTestRecordFilter()
    {
        using TordeniaDbContext db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var values = db.Set<ServiceType>( ).Select( c => c.AnsiName ).ToList();
        values = values.Distinct( ).ToList();
        values.Insert( 0, string.Empty );
        ServiceTypes = values;
    }

    public IQueryable<MasterTestRecord> ApplyFilter( IQueryable<MasterTestRecord> dbSet )
    {
        IQueryable<MasterTestRecord> ret = dbSet;

        ret = ret.Include( x => x.Site );

        if( EnableSiteFiltering )
        {
            if( !string.IsNullOrWhiteSpace( SiteId ) )
            {
                // A SiteId of "A*7" becomes "%A%7%", which matches any site name containing A
                // followed somewhere later by 7.
                string srch = FilterUtils.TranslateGlobToSql( SiteId );
                ret = ret.Where( x => EF.Functions.Like( x.Site.Name, srch ) );
            }

            if( !string.IsNullOrWhiteSpace( routeID ) )
            {
                string srch = FilterUtils.TranslateGlobToSql( routeID );
                ret = ret.Where( x => EF.Functions.Like( x.Site.RouteID, srch ) );
            }

            if( !string.IsNullOrWhiteSpace( MeterForm ) )
            {
                string srch = FilterUtils.TranslateGlobToSql( MeterForm );
                // The meter form's Id is converted to text so it can be pattern matched like the
                // other fields.
                ret = ret.Where( x => EF.Functions.Like( x.SiteVersion.MeterForm.Id.ToString(), srch ) );
            }
            if( !string.IsNullOrWhiteSpace( Service ) )
            {
                string srch = FilterUtils.TranslateGlobToSql( Service );
                ret = ret.Where( x => EF.Functions.Like( x.SiteVersion.ServiceType.AnsiName, srch ) );
            }
            if( !string.IsNullOrWhiteSpace( MeterKt ) )
            {
                string srch = FilterUtils.TranslateGlobToSql( MeterKt );
                ret = ret.Where( x => EF.Functions.Like( x.SiteVersion.Meter.Asset.Kt.ToString( ), srch ) );
            }
        }

        if( !string.IsNullOrWhiteSpace( Technician ) )
        {
            string srch = FilterUtils.TranslateGlobToSql( Technician );
            // A record passes if either technician slot matches the pattern.
            ret = ret.Where( x => EF.Functions.Like( x.Technician1, srch ) ||  EF.Functions.Like( x.Technician2, srch ) );
        }

        if( !string.IsNullOrWhiteSpace( Analyzer ) )
        {
            string srch = FilterUtils.TranslateGlobToSql( Analyzer );
            ret = ret.Where( x => EF.Functions.Like( x.AnalyzerSerial, srch ) );
        }

        // Only the calendar day parts are compared, so both bounds are inclusive: a record made
        // late on the stop day still passes. SQLite translates no DateTimeOffset comparison, so
        // Created is compared as its text, which starts with the day as yyyy-MM-dd on SQLite and
        // on SQL Server alike: from the start day on, and before the day after the stop day.
        if( TestDate.FilterStartDate )
            ret = ret.Where( x => x.Created.ToString( ).CompareTo( TestDate.StartDate.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ) ) >= 0 );

        if( TestDate.FilterStopDate )
            ret = ret.Where( x => x.Created.ToString( ).CompareTo( TestDate.StopDate.AddDays( 1 ).ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ) ) < 0 );

        return ret;
    }

    /// <summary>
    /// Text fields become null, which ApplyFilter treats like empty because it tests them with
    /// IsNullOrWhiteSpace. The dates go back to their defaults with both bounds off, and ShowHidden
    /// keeps its value.
    /// </summary>
    public void ClearFilter()
    {
        SiteId = null;
        RouteID = null;
        TestDate.StartDate = TestDate.DefaultStartDate;
        TestDate.StopDate = TestDate.DefaultStopDate;
        TestDate.FilterStartDate = false;
        TestDate.FilterStopDate = false;
        Technician = null;
        Analyzer = null;
        MeterForm = null;
        Service = null;
        MeterKt = null;
    }
}
