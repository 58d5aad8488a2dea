/*
 * Narrows current-transformer component test records by test day range, manufacturer name and
 * latest catalog number. ApplyFilter treats the incoming query as an in-memory sequence, so every
 * condition runs as LINQ to Objects over rows already read. The result is then wrapped back into
 * an IQueryable for the IEntityFilter contract. The date bounds and their on/off flags come from
 * the DateRangeFilter held in TestDate.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Data.Entities.Componants;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Filters;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;

public class CtComponantMasterTestRecordFilter : ObservableObject, IDbSetFilter<PrmComponentMasterTestRecord, PrmComponentMasterTestRecord>
{
    private string catalogNumber = "";
    private string manufacturer = "";
    private bool showHidden;

    public string CatalogNumber {
        get => catalogNumber;
        set => SetProperty( ref catalogNumber, value );
    }

    public string Manufacturer {
        get => manufacturer;
        set => SetProperty( ref manufacturer, value );
    }

    public bool ShowHidden {
        get => showHidden;
        set => SetProperty( ref showHidden, value );
    }


    public DateRangeFilter TestDate { get; init; } = new DateRangeFilter();

    public IQueryable<PrmComponentMasterTestRecord> ApplyFilter( IQueryable<PrmComponentMasterTestRecord> dbSet )
    {
        // Typing the set as IEnumerable makes the Where calls below take delegates rather than
        // expression trees, so none of these conditions reach the database.
        IEnumerable<PrmComponentMasterTestRecord> ret = dbSet;

        if( TestDate.FilterStartDate )
            ret = ret.Where( x => x.Created.Date.CompareTo( TestDate.StartDate.Date ) >= 0 );
        if( TestDate.FilterStopDate )
            ret = ret.Where( x => x.Created.Date.CompareTo( TestDate.StopDate.Date ) <= 0 );

        if( !string.IsNullOrEmpty( Manufacturer ) )
            ret = ret.Where( x => x.CTComponenet.Manufacturer.Name.Contains( Manufacturer ) );

        if( !string.IsNullOrEmpty( CatalogNumber ) )
            ret = ret.Where( x => x.CTComponenet.LatestVersion.CatalogNumber.Contains( CatalogNumber ) );

        return ret.AsQueryable();
    }

    public void ClearFilter()
    {
    }
}
