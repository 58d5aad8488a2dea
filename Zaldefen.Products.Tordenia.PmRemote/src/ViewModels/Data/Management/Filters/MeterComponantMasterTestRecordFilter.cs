/*
 * Filters meter component test records by meter form, Kt, analyzer serial, meter serial and test
 * day range. Both ApplyFilter overloads end in the IEnumerable one, so the IQueryable path reads
 * the source rows first and applies every condition in memory. Text matches here are plain .NET
 * comparisons rather than LIKE patterns, so * and ? are taken literally.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Filters;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;

public class MeterComponantMasterTestRecordFilter : ObservableObject, IDbSetFilter<PrmComponentMasterTestRecord, PrmComponentMasterTestRecord>
{
    private string siteId = string.Empty;
    private string routeID = string.Empty;
    private bool showHidden;

    private string technician = string.Empty;
    private string analyzer = string.Empty;
    private string meterForm = string.Empty;
    private string service = string.Empty;
    private string meterKt = string.Empty;
    private string _meterSN = string.Empty;

    public bool ShowHidden {
        get => showHidden;
        set => SetProperty( ref showHidden, value );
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

    public string MeterSN {
        get => _meterSN;
        set => SetProperty( ref _meterSN, value );
    }

    public List<string> ServiceTypes {
        get; set;
    }

    public DateRangeFilter TestDate { get; init; } = new DateRangeFilter();

    /// <summary>
    /// This builds the same service type list as the site filter: all distinct AnsiName values,
    /// read once at construction, with an empty first entry.
    /// </summary>
    public MeterComponantMasterTestRecordFilter()
    {
        using TordeniaDbContext db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var values = db.Set<ServiceType>( ).Select( c => c.AnsiName ).ToList();
        values = values.Distinct( ).ToList();
        values.Insert( 0, string.Empty );
        ServiceTypes = values;
    }

    public IEnumerable<PrmComponentMasterTestRecord> ApplyFilter( IEnumerable<PrmComponentMasterTestRecord> dbSet )
    {
        IEnumerable<PrmComponentMasterTestRecord> ret = dbSet;

        if( !string.IsNullOrWhiteSpace( MeterForm ) )
        {
            FilterUtils.TranslateGlobToSql( MeterForm );
            // This is exact, case-sensitive equality with the form label text, so a partial form
            // name matches nothing.
            ret = ret.Where( x => x.MeterComponent.LatestVersion.MeterForm.LabelName.ToString( ) == MeterForm  );
        }
        if( !string.IsNullOrWhiteSpace( MeterKt ) )
        {
            // The Kt value is compared as text, so MeterKt must equal the default ToString output
            // of OverallKt exactly.
            ret = ret.Where( x => x.OverallKt.ToString() == MeterKt );
        }

        if( !string.IsNullOrWhiteSpace( Analyzer ) )
        {
            // String.Contains is ordinal, so the analyzer and meter serial searches are
            // case-sensitive substring matches.
            ret = ret.Where( x => x.AnalyzerSN.Contains( Analyzer ) );
        }

        if( !string.IsNullOrWhiteSpace( MeterSN ) )
        {
            ret = ret.Where( x => x.ComponentSN.Contains( MeterSN ) );
        }

        // This compares days only and is inclusive at both ends, as in the other filters.
        if( TestDate.FilterStartDate )
            ret = ret.Where( x => x.Created.Date.CompareTo( TestDate.StartDate.Date ) >= 0 );

        if( TestDate.FilterStopDate )
            ret = ret.Where( x => x.Created.Date.CompareTo( TestDate.StopDate.Date ) <= 0 );

        return ret;
    }

    /// <summary>
    /// AsEnumerable ends database composition here, so the whole source is read before filtering.
    /// AsQueryable only wraps the in-memory result to satisfy IEntityFilter.
    /// </summary>
    public IQueryable<PrmComponentMasterTestRecord> ApplyFilter( IQueryable<PrmComponentMasterTestRecord> source )
    {
        return ApplyFilter( source.AsEnumerable( ) ).AsQueryable( );
    }

    /// <summary>
    /// ApplyFilter treats null text as no filter. The dates return to their defaults with both
    /// bounds disabled.
    /// </summary>
    public void ClearFilter()
    {
        TestDate.StartDate = TestDate.DefaultStartDate;
        TestDate.StopDate = TestDate.DefaultStopDate;
        TestDate.FilterStartDate = false;
        TestDate.FilterStopDate = false;
        Technician = null;
        Analyzer = null;
        MeterForm = null;
        Service = null;
        MeterKt = null;
        MeterSN = null;
    }
}
