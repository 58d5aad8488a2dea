/*
 * Declares a templated date-range control whose public surface is only styled properties: header
 * content and look, flags for day, month and year visibility, two filter flags, an item spacing
 * and the two nullable range dates. The class holds no logic of its own. Every value is stored and
 * read through Avalonia's property system, where it can be set locally, by a style or by a
 * binding, and change notifications come from that system rather than from this code.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using System;

namespace Zaldefen.Avalonia.Controls
{
    public class DateRangePicker : TemplatedControl
    {
        #region HeaderBrushProperty

        /// <summary>
        /// Each property is registered once, in a static readonly field, against this owner type.
        /// The nameof string becomes the registered name that XAML and bindings use, so renaming
        /// the CLR property also renames the registered one.
        /// </summary>
        public static readonly StyledProperty<IBrush?> HeaderBrushProperty =
            AvaloniaProperty.Register<DateRangePicker, IBrush?>(nameof(HeaderBrush));

        public IBrush? HeaderBrush
        {
            get => GetValue(HeaderBrushProperty);
            // SetValue stores a local value, which outranks values supplied by styles until it is
            // cleared.
            set => SetValue(HeaderBrushProperty, value);
        }

        #endregion
        #region HeaderProperty

        public static readonly StyledProperty<object?> HeaderProperty =
            AvaloniaProperty.Register<DateRangePicker, object?>(nameof(Header));

        public object? Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        #endregion
        #region HeaderMarginProperty

        /// <summary>
        /// The default margin is a uniform Thickness of 6, meaning 6 on each of the left, top,
        /// right and bottom edges.
        /// </summary>
        public static readonly StyledProperty<Thickness> HeaderMarginProperty =
            AvaloniaProperty.Register<DateRangePicker, Thickness>(nameof(HeaderMargin), defaultValue: new Thickness(6));

        public Thickness HeaderMargin
        {
            get => GetValue(HeaderMarginProperty);
            set => SetValue(HeaderMarginProperty, value);
        }

        #endregion
        #region HeaderTextProperty

        public static readonly StyledProperty<string?> HeaderTextProperty =
            AvaloniaProperty.Register<DateRangePicker, string?>(nameof(HeaderText));

        public string? HeaderText
        {
            get => GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        #endregion
        #region DayVisibleProperty

        /// <summary>
        /// Day, month and year visibility all default to true, so a fresh instance reports all
        /// three parts as visible until one is switched off.
        /// </summary>
        public static readonly StyledProperty<bool> DayVisibleProperty =
            AvaloniaProperty.Register<DateRangePicker, bool>(nameof(DayVisible), defaultValue: true);

        public bool DayVisible
        {
            get => GetValue(DayVisibleProperty);
            set => SetValue(DayVisibleProperty, value);
        }

        #endregion
        #region FilterStartDateProperty

        /// <summary>
        /// Both filter flags take the bool default of false, and nothing in this class ties either
        /// flag to StartDate or StopDate.
        /// </summary>
        public static readonly StyledProperty<bool> FilterStartDateProperty =
            AvaloniaProperty.Register<DateRangePicker, bool>(nameof(FilterStartDate));

        public bool FilterStartDate
        {
            get => GetValue(FilterStartDateProperty);
            set => SetValue(FilterStartDateProperty, value);
        }

        #endregion
        #region FilterStopDateProperty

        public static readonly StyledProperty<bool> FilterStopDateProperty =
            AvaloniaProperty.Register<DateRangePicker, bool>(nameof(FilterStopDate));

        public bool FilterStopDate
        {
            get => GetValue(FilterStopDateProperty);
            set => SetValue(FilterStopDateProperty, value);
        }

        #endregion
        #region ItemSpacingProperty

        /// <summary>
        /// Spacing is an int with default 4, so a fractional value such as 4.5 cannot be assigned.
        /// </summary>
        public static readonly StyledProperty<int> ItemSpacingProperty =
            AvaloniaProperty.Register<DateRangePicker, int>(nameof(ItemSpacing), defaultValue: 4);

        public int ItemSpacing
        {
            get => GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        #endregion
        #region MonthVisibleProperty

        public static readonly StyledProperty<bool> MonthVisibleProperty =
            AvaloniaProperty.Register<DateRangePicker, bool>(nameof(MonthVisible), defaultValue: true);

        public bool MonthVisible
        {
            get => GetValue(MonthVisibleProperty);
            set => SetValue(MonthVisibleProperty, value);
        }

        #endregion
        #region StartDateProperty

        /// <summary>
        /// Both dates start as null and are independent. Setting one neither changes nor checks the
        /// other, so a StartDate later than StopDate is accepted here.
        /// </summary>
        public static readonly StyledProperty<DateTimeOffset?> StartDateProperty =
            AvaloniaProperty.Register<DateRangePicker, DateTimeOffset?>(nameof(StartDate));

        public DateTimeOffset? StartDate
        {
            get => GetValue(StartDateProperty);
            set => SetValue(StartDateProperty, value);
        }

        #endregion
        #region StopDateProperty

        public static readonly StyledProperty<DateTimeOffset?> StopDateProperty =
            AvaloniaProperty.Register<DateRangePicker, DateTimeOffset?>(nameof(StopDate));

        public DateTimeOffset? StopDate
        {
            get => GetValue(StopDateProperty);
            set => SetValue(StopDateProperty, value);
        }

        #endregion
        #region YearVisibleProperty

        public static readonly StyledProperty<bool> YearVisibleProperty =
            AvaloniaProperty.Register<DateRangePicker, bool>(nameof(YearVisible), defaultValue: true);

        public bool YearVisible
        {
            get => GetValue(YearVisibleProperty);
            set => SetValue(YearVisibleProperty, value);
        }

        #endregion
    }
}
