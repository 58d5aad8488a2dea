/*
 * Holds an optional start and stop day for filtering test records, each with its own on/off flag,
 * plus the values Reset returns to. The bindable properties raise change notifications through
 * SetProperty. The Default* init setters write both the live field and the remembered default
 * directly, so an object initializer can replace the constructor's choices without firing
 * notifications. Copy takes only the live values from another instance.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;

public class DateRangeFilter : ObservableObject
{
    private DateTimeOffset startDate;
    private bool filterStartDate;

    private DateTimeOffset stopDate;
    private bool filterStopDate;

    public DateTimeOffset StartDate
    {
        get => startDate; set => SetProperty(ref startDate, value);
    }

    public bool FilterStartDate
    {
        get => filterStartDate; set => SetProperty(ref filterStartDate, value);
    }

    public DateTimeOffset StopDate
    {
        get => stopDate; set => SetProperty(ref stopDate, value);
    }

    public bool FilterStopDate
    {
        get => filterStopDate; set => SetProperty(ref filterStopDate, value);
    }

    private readonly DateTimeOffset defaultStartDate;
    private readonly bool defaultFilterStartDate;

    private readonly DateTimeOffset defaultStopDate;
    private readonly bool defaultFilterStopDate;

    /// <summary>
    /// An object initializer runs after the constructor, so setting this there overrides the
    /// three-year default for both StartDate and the value Reset restores.
    /// </summary>
    public DateTimeOffset DefaultStartDate
    {
        get => defaultStartDate;
        init
        {
            startDate = value;
            defaultStartDate = value;
        }
    }

    public bool DefaultFilterStartDate
    {
        get => defaultFilterStartDate;
        init
        {
            filterStartDate = value;
            defaultFilterStartDate = value;
        }
    }

    public DateTimeOffset DefaultStopDate
    {
        get => defaultStopDate;
        init
        {
            stopDate = value;
            defaultStopDate = value;
        }
    }

    public bool DefaultFilterStopDate
    {
        get => defaultFilterStopDate;
        init
        {
            filterStopDate = value;
            defaultFilterStopDate = value;
        }
    }

    /// <summary>
    /// The defaults run from three years before creation up to the moment of creation, with both
    /// bounds disabled, so a fresh filter passes every date.
    /// </summary>
    public DateRangeFilter()
    {
        DefaultStartDate = DefaultStartDate = DateTimeOffset.Now - TimeSpan.FromDays( 365 * 3 );
        DefaultFilterStartDate = false;

        DefaultStopDate = DefaultStopDate = DateTimeOffset.Now;
        DefaultFilterStopDate = false;
    }

    /// <summary>
    /// A null source leaves this instance unchanged. Defaults are not copied, so Reset still
    /// returns to this instance's own defaults.
    /// </summary>
    public void Copy( DateRangeFilter other )
    {
        if( other is null )
            return;

        StartDate = other.StartDate;
        FilterStartDate = other.FilterStartDate;
        StopDate = other.StopDate;
        FilterStopDate = other.FilterStopDate;
    }

    public void Reset()
    {
        StartDate = DefaultStartDate;
        FilterStartDate = DefaultFilterStartDate;
        StopDate = DefaultStopDate;
        FilterStopDate = DefaultFilterStopDate;
    }
}
