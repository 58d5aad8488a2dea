/*
 * Holds the bindable settings of a templated control for picking a date range: a nullable start
 * and stop date, each paired with a bool flag, plus a header, item spacing and flags for showing
 * the day, month and year parts. Each CLR property only reads or writes its registered styled
 * property, so values live in Avalonia's property store and can come from styles, bindings or the
 * template. Every registration here defaults to two-way binding, so a change made through the
 * template flows back to a bound source without an explicit Mode.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;

namespace Zaldefen.Avalonia.Controls;

public class DateRangePicker : TemplatedControl
{
	/// <summary>
	/// The filter flags start as false and the dates as null, because their registrations give no
	/// default value.
	/// </summary>
	public bool FilterStartDate { get => GetValue( FilterStartDateProperty ); set => SetValue( FilterStartDateProperty, value ); }
	public DateTimeOffset? StartDate { get => GetValue( StartDateProperty ); set => SetValue( StartDateProperty, value ); }
	public bool FilterStopDate { get => GetValue( FilterStopDateProperty ); set => SetValue( FilterStopDateProperty, value ); }
	public DateTimeOffset? StopDate { get => GetValue( StopDateProperty ); set => SetValue( StopDateProperty, value ); }
	public object Header { get => GetValue( HeaderProperty ); set => SetValue( HeaderProperty, value ); }
	public Thickness ItemSpacing { get => GetValue( ItemSpacingProperty ); set => SetValue( ItemSpacingProperty, value ); }
	public bool DayVisible { get => GetValue( DayVisibleProperty ); set => SetValue( DayVisibleProperty, value ); }
	public bool MonthVisible { get => GetValue( MonthVisibleProperty ); set => SetValue( MonthVisibleProperty, value ); }
	public bool YearVisible { get => GetValue( YearVisibleProperty ); set => SetValue( YearVisibleProperty, value ); }

	public DateRangePicker ()
	{
	}


	public static readonly new StyledProperty<bool> FilterStartDateProperty = AvaloniaProperty.Register<DateRangePicker, bool>( nameof( FilterStartDate ), defaultBindingMode: BindingMode.TwoWay );
	/// <summary>
	/// Nullable so that a binding can clear the date; with no default registered, the value starts
	/// as null.
	/// </summary>
	public static readonly StyledProperty<DateTimeOffset?> StartDateProperty = AvaloniaProperty.Register<DateRangePicker, DateTimeOffset?>( nameof( StartDate ), defaultBindingMode: BindingMode.TwoWay );
	public static readonly new StyledProperty<bool> FilterStopDateProperty = AvaloniaProperty.Register<DateRangePicker, bool>( nameof( FilterStopDate ), defaultBindingMode: BindingMode.TwoWay );
	public static readonly StyledProperty<DateTimeOffset?> StopDateProperty = AvaloniaProperty.Register<DateRangePicker, DateTimeOffset?>( nameof( StopDate ), defaultBindingMode: BindingMode.TwoWay );
	public static readonly StyledProperty<object?> HeaderProperty = AvaloniaProperty.Register<DateRangePicker, object?>( nameof( Header ), defaultBindingMode: BindingMode.TwoWay );
	/// <summary>
	/// Defaults to a uniform Thickness of 3.0, which is 3 on the left, top, right and bottom.
	/// </summary>
	public static readonly StyledProperty<Thickness> ItemSpacingProperty = AvaloniaProperty.Register<DateRangePicker, Thickness>( nameof( ItemSpacing ), new Thickness( 3.0 ), defaultBindingMode: BindingMode.TwoWay );
	/// <summary>
	/// The three visibility flags default to true, so the day, month and year parts all show unless
	/// a style or binding sets one to false.
	/// </summary>
	public static readonly StyledProperty<bool> DayVisibleProperty = AvaloniaProperty.Register<DateRangePicker, bool>( nameof( DayVisible ), true, defaultBindingMode: BindingMode.TwoWay );
	public static readonly StyledProperty<bool> MonthVisibleProperty = AvaloniaProperty.Register<DateRangePicker, bool>( nameof( MonthVisible ), true, defaultBindingMode: BindingMode.TwoWay );
	public static readonly StyledProperty<bool> YearVisibleProperty = AvaloniaProperty.Register<DateRangePicker, bool>( nameof( YearVisible ), true, defaultBindingMode: BindingMode.TwoWay );
}
