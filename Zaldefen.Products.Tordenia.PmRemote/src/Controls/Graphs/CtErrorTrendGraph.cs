/*
 * Plots current transformer error trend data for three phases as OxyPlot series and exposes their
 * styling as Avalonia properties. Each styling property is a proxy with no backing field: the
 * getter reads the live OxyPlot series or axis object, and the setter writes to that object first,
 * then calls SetAndRaise so bindings and listeners hear about real changes. Phase data takes a
 * separate route: static class handlers send any change of PhaseResults1, 2 or 3 to
 * PhaseValuesChangedChanged with the matching PhaseIndex. That method replaces the phase's points,
 * then calls CalcScale and then RefreshView. The styling setters never call RefreshView
 * themselves.
 */
using Avalonia;
using OxyPlot;
using OxyPlot.Avalonia;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.Generic;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    /// <summary>
    /// A Current Transformer error trend graph
    /// </summary>
    public partial class CtErrorTrendGraph : GraphBase, IXYAxisGraph
    {

        #region Properties
        #region SeriesPhase3MarkerType
        /// <summary>
        /// Marker drawn at each point of the third phase's series. The getter reads Series.Phase3,
        /// so the series is the only store of the value, and a change made directly on the series
        /// by other code shows through here as well.
        /// </summary>
        public MarkerType SeriesPhase3MarkerType
        {
            get { return Series.Phase3.MarkerType; }
            set
            {
                // The current value is copied to a local before the series changes because
                // SetAndRaise needs a ref to compare against and write to; the local is then
                // discarded, so the series, not a field, keeps the value.
                var oldValue = Series.Phase3.MarkerType;
                // The series is written every time, even when the value is unchanged; only the
                // notification below depends on a difference.
                Series.Phase3.MarkerType = value;
                // SetAndRaise uses the default equality comparer: setting Circle over Circle
                // raises nothing, while Circle to Square raises PropertyChanged with old Circle
                // and new Square.
                SetAndRaise(SeriesPhase3MarkerTypeProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3MarkerType

        #region SeriesPhase3StrokeThickness
        /// <summary>
        /// Line width of the third phase, same proxy pattern. Double equality treats NaN as equal
        /// to NaN, so setting NaN over NaN raises no notification.
        /// </summary>
        public double SeriesPhase3StrokeThickness
        {
            get { return Series.Phase3.StrokeThickness; }
            set
            {
                var oldValue = Series.Phase3.StrokeThickness;
                Series.Phase3.StrokeThickness = value;
                SetAndRaise(SeriesPhase3StrokeThicknessProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3StrokeThickness

        #region SeriesPhase3LabelMargin
        /// <summary>
        /// Label margin of the third phase's point labels, read and written directly on
        /// Series.Phase3.
        /// </summary>
        public double SeriesPhase3LabelMargin
        {
            get { return Series.Phase3.LabelMargin; }
            set
            {
                var oldValue = Series.Phase3.LabelMargin;
                Series.Phase3.LabelMargin = value;
                SetAndRaise(SeriesPhase3LabelMarginProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3LabelMargin

        #region SeriesPhase3LabelFormatString
        /// <summary>
        /// Strings compare by value, so assigning an equal string built separately raises nothing;
        /// null over null also raises nothing. The string goes to the series unchanged, and the
        /// series formats point labels with it.
        /// </summary>
        public string SeriesPhase3LabelFormatString
        {
            get { return Series.Phase3.LabelFormatString; }
            set
            {
                var oldValue = Series.Phase3.LabelFormatString;
                Series.Phase3.LabelFormatString = value;
                SetAndRaise(SeriesPhase3LabelFormatStringProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3LabelFormatString

        #region SeriesPhase3BrokenLineThickness
        /// <summary>
        /// Thickness of the line the series draws across gaps in the third phase's data; same proxy
        /// pattern as the properties above.
        /// </summary>
        public double SeriesPhase3BrokenLineThickness
        {
            get { return Series.Phase3.BrokenLineThickness; }
            set
            {
                var oldValue = Series.Phase3.BrokenLineThickness;
                Series.Phase3.BrokenLineThickness = value;
                SetAndRaise(SeriesPhase3BrokenLineThicknessProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3BrokenLineThickness

        #region SeriesPhase3BrokenLineStyle
        /// <summary>
        /// Dash style of that gap line; LineStyle is an enum, so any differing member raises a
        /// change.
        /// </summary>
        public LineStyle SeriesPhase3BrokenLineStyle
        {
            get { return Series.Phase3.BrokenLineStyle; }
            set
            {
                var oldValue = Series.Phase3.BrokenLineStyle;
                Series.Phase3.BrokenLineStyle = value;
                SetAndRaise(SeriesPhase3BrokenLineStyleProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3BrokenLineStyle

        #region SeriesPhase3BrokenLineColor
        /// <summary>
        /// OxyColor is a struct compared by its colour components, so a separately built colour
        /// with the same components counts as unchanged.
        /// </summary>
        public OxyColor SeriesPhase3BrokenLineColor
        {
            get { return Series.Phase3.BrokenLineColor; }
            set
            {
                var oldValue = Series.Phase3.BrokenLineColor;
                Series.Phase3.BrokenLineColor = value;
                SetAndRaise(SeriesPhase3BrokenLineColorProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3BrokenLineColor

        #region SeriesPhase3Color
        /// <summary>
        /// Main line colour of the third phase; unlike the broken line colour above, this one
        /// styles the segments between valid points.
        /// </summary>
        public OxyColor SeriesPhase3Color
        {
            get { return Series.Phase3.Color; }
            set
            {
                var oldValue = Series.Phase3.Color;
                Series.Phase3.Color = value;
                SetAndRaise(SeriesPhase3ColorProperty, ref oldValue, value);
            }
        }
        #endregion SeriesPhase3Color
        #endregion Properties

        /// <summary>
        /// Replaces the phase's points rather than appending. If Phase2 held 10 points and the new
        /// value holds 4, Clear followed by AddRange leaves exactly 4. If the new value is null or
        /// not an IEnumerable&lt;DataPoint&gt;, for example a list of doubles, the series stays
        /// empty, but rescaling and refreshing still run, so the phase vanishes from the chart. An
        /// override that skips the base call also skips the rescale and refresh.
        /// </summary>
        protected virtual void PhaseValuesChangedChanged(PhaseIndex pIdx, AvaloniaPropertyChangedEventArgs e)
        {
            // pIdx is fixed by the class handler that invoked this method, so each PhaseResults
            // property only ever touches its own series.
            var series = Series[pIdx];
            // Clearing happens before the type test, so an unusable new value empties the phase
            // instead of leaving stale points on screen.
            series.Points.Clear();
            if (e.NewValue is IEnumerable<DataPoint> dp)
            {
                // The elements are added to the series' own list. Items added later to the source
                // collection do not reach the plot; only a property change runs this handler
                // again, and Avalonia raises no change when the same instance is assigned again.
                series.Points.AddRange(dp);
            }
            // Scaling runs only after the points are replaced, so it reflects the new data; run in
            // the other order, it would scale to the old points.
            CalcScale();
            // The view refreshes last, after both the data and the scale are updated.
            RefreshView();
        }

        /// <summary>
        /// Class handlers apply to every CtErrorTrendGraph instance, and x is the instance whose
        /// property changed, so one registration serves all graphs. Each call adds another set of
        /// handlers, so calling it twice would run PhaseValuesChangedChanged twice per change.
        /// </summary>
        static void InitPhaseChangeHandlers()
        {
            // PhaseResults1 always feeds Phase1, and the next two lines map 2 and 3 the same way;
            // a mismatch here would draw one phase's data on another phase's line.
            PhaseResults1Property.Changed.AddClassHandler<CtErrorTrendGraph>((x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase1, e));
            PhaseResults2Property.Changed.AddClassHandler<CtErrorTrendGraph>((x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase2, e));
            PhaseResults3Property.Changed.AddClassHandler<CtErrorTrendGraph>((x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase3, e));
        }

        #region Horizontal Axis Properties

        /// <summary>
        /// Every horizontal axis property from here on follows the same pattern: it reads
        /// HorizontalAxis directly, writes it unconditionally, and raises a change only when the
        /// value differs. This one sets a lower limit on the automatically chosen minor step.
        /// </summary>
        public double HorizontalAxisMinimumMinorStep
        {
            get { return HorizontalAxis.MinimumMinorStep; }
            set
            {
                var oldValue = HorizontalAxis.MinimumMinorStep;
                HorizontalAxis.MinimumMinorStep = value;
                SetAndRaise(HorizontalAxisMinimumMinorStepProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Lower limit on the automatically chosen major step.
        /// </summary>
        public double HorizontalAxisMinimumMajorStep
        {
            get { return HorizontalAxis.MinimumMajorStep; }
            set
            {
                var oldValue = HorizontalAxis.MinimumMajorStep;
                HorizontalAxis.MinimumMajorStep = value;
                SetAndRaise(HorizontalAxisMinimumMajorStepProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Min property
        /// </summary>
        public double HorizontalAxisMinimum
        {
            // OxyPlot treats NaN as automatic, choosing the minimum from the data; a number fixes
            // the lower end of the axis.
            get { return HorizontalAxis.Minimum; }
            set
            {
                var oldValue = HorizontalAxis.Minimum;
                HorizontalAxis.Minimum = value;
                SetAndRaise(HorizontalAxisMinimumProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Largest span the axis may show when zoomed out.
        /// </summary>
        public double HorizontalAxisMaximumRange
        {
            get { return HorizontalAxis.MaximumRange; }
            set
            {
                var oldValue = HorizontalAxis.MaximumRange;
                HorizontalAxis.MaximumRange = value;
                SetAndRaise(HorizontalAxisMaximumRangeProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Fraction of the data range added above the maximum when it is automatic. For example,
        /// 0.1 on data spanning 0 to 100 puts the top near 110.
        /// </summary>
        public double HorizontalAxisMaximumPadding
        {
            get { return HorizontalAxis.MaximumPadding; }
            set
            {
                var oldValue = HorizontalAxis.MaximumPadding;
                HorizontalAxis.MaximumPadding = value;
                SetAndRaise(HorizontalAxisMaximumPaddingProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Max property
        /// </summary>
        public double HorizontalAxisMaximum
        {
            // NaN lets the axis choose its maximum from the data, like the minimum above.
            get { return HorizontalAxis.Maximum; }
            set
            {
                var oldValue = HorizontalAxis.Maximum;
                HorizontalAxis.Maximum = value;
                SetAndRaise(HorizontalAxisMaximumProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Length of the major tick marks.
        /// </summary>
        public double HorizontalAxisMajorTickSize
        {
            get { return HorizontalAxis.MajorTickSize; }
            set
            {
                var oldValue = HorizontalAxis.MajorTickSize;
                HorizontalAxis.MajorTickSize = value;
                SetAndRaise(HorizontalAxisMajorTickSizeProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// NaN lets the axis pick the major step itself, guided by IntervalLength and the minimum
        /// major step.
        /// </summary>
        public double HorizontalAxisMajorStep
        {
            get { return HorizontalAxis.MajorStep; }
            set
            {
                var oldValue = HorizontalAxis.MajorStep;
                HorizontalAxis.MajorStep = value;
                SetAndRaise(HorizontalAxisMajorStepProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Width of the major gridlines; the gridline style below decides whether they are drawn at
        /// all.
        /// </summary>
        public double HorizontalAxisMajorGridlineThickness
        {
            get { return HorizontalAxis.MajorGridlineThickness; }
            set
            {
                var oldValue = HorizontalAxis.MajorGridlineThickness;
                HorizontalAxis.MajorGridlineThickness = value;
                SetAndRaise(HorizontalAxisMajorGridlineThicknessProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// LineStyle.None hides the major gridlines whatever their thickness and colour.
        /// </summary>
        public LineStyle HorizontalAxisMajorGridlineStyle
        {
            get { return HorizontalAxis.MajorGridlineStyle; }
            set
            {
                var oldValue = HorizontalAxis.MajorGridlineStyle;
                HorizontalAxis.MajorGridlineStyle = value;
                SetAndRaise(HorizontalAxisMajorGridlineStyleProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisMajorGridlineColor
        {
            get { return HorizontalAxis.MajorGridlineColor; }
            set
            {
                var oldValue = HorizontalAxis.MajorGridlineColor;
                HorizontalAxis.MajorGridlineColor = value;
                SetAndRaise(HorizontalAxisMajorGridlineColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Decides whether the axis is drawn below or above the series.
        /// </summary>
        public AxisLayer HorizontalAxisLayer
        {
            get { return HorizontalAxis.Layer; }
            set
            {
                var oldValue = HorizontalAxis.Layer;
                HorizontalAxis.Layer = value;
                SetAndRaise(HorizontalAxisLayerProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Series that pick their horizontal axis by key must use the same string, so changing it
        /// alone can detach them from this axis.
        /// </summary>
        public string HorizontalAxisKey
        {
            get { return HorizontalAxis.Key; }
            set
            {
                var oldValue = HorizontalAxis.Key;
                HorizontalAxis.Key = value;
                SetAndRaise(HorizontalAxisKeyProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Fraction of the data range added below the minimum when it is automatic, the counterpart
        /// of the maximum padding.
        /// </summary>
        public double HorizontalAxisMinimumPadding
        {
            get { return HorizontalAxis.MinimumPadding; }
            set
            {
                var oldValue = HorizontalAxis.MinimumPadding;
                HorizontalAxis.MinimumPadding = value;
                SetAndRaise(HorizontalAxisMinimumPaddingProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// When false, user zooming leaves this axis unchanged.
        /// </summary>
        public bool HorizontalAxisIsZoomEnabled
        {
            get { return HorizontalAxis.IsZoomEnabled; }
            set
            {
                var oldValue = HorizontalAxis.IsZoomEnabled;
                HorizontalAxis.IsZoomEnabled = value;
                SetAndRaise(HorizontalAxisIsZoomEnabledProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// When false, user panning leaves this axis unchanged.
        /// </summary>
        public bool HorizontalAxisIsPanEnabled
        {
            get { return HorizontalAxis.IsPanEnabled; }
            set
            {
                var oldValue = HorizontalAxis.IsPanEnabled;
                HorizontalAxis.IsPanEnabled = value;
                SetAndRaise(HorizontalAxisIsPanEnabledProperty, ref oldValue, value);
            }
        }

        public bool HorizontalAxisIsAxisVisible
        {
            get { return HorizontalAxis.IsAxisVisible; }
            set
            {
                var oldValue = HorizontalAxis.IsAxisVisible;
                HorizontalAxis.IsAxisVisible = value;
                SetAndRaise(HorizontalAxisIsAxisVisibleProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Target spacing between major ticks in screen units, used when MajorStep is automatic.
        /// </summary>
        public double HorizontalAxisIntervalLength
        {
            get { return HorizontalAxis.IntervalLength; }
            set
            {
                var oldValue = HorizontalAxis.IntervalLength;
                HorizontalAxis.IntervalLength = value;
                SetAndRaise(HorizontalAxisIntervalLengthProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Points with a horizontal value below this are left out of drawing.
        /// </summary>
        public double HorizontalAxisFilterMinValue
        {
            get { return HorizontalAxis.FilterMinValue; }
            set
            {
                var oldValue = HorizontalAxis.FilterMinValue;
                HorizontalAxis.FilterMinValue = value;
                SetAndRaise(HorizontalAxisFilterMinValueProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Points with a horizontal value above this are left out of drawing.
        /// </summary>
        public double HorizontalAxisFilterMaxValue
        {
            get { return HorizontalAxis.FilterMaxValue; }
            set
            {
                var oldValue = HorizontalAxis.FilterMaxValue;
                HorizontalAxis.FilterMaxValue = value;
                SetAndRaise(HorizontalAxisFilterMaxValueProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Delegate that can reject individual horizontal values; null means no function filter. It
        /// is compared by delegate equality.
        /// </summary>
        public Func<double, bool> HorizontalAxisFilterFunction
        {
            get { return HorizontalAxis.FilterFunction; }
            set
            {
                var oldValue = HorizontalAxis.FilterFunction;
                HorizontalAxis.FilterFunction = value;
                SetAndRaise(HorizontalAxisFilterFunctionProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Arrays compare by reference: changing elements of the current array and assigning the
        /// same instance raises no notification, although the axis already holds that instance and
        /// sees the new elements.
        /// </summary>
        public double[] HorizontalAxisExtraGridlines
        {
            get { return HorizontalAxis.ExtraGridlines; }
            set
            {
                var oldValue = HorizontalAxis.ExtraGridlines;
                HorizontalAxis.ExtraGridlines = value;
                SetAndRaise(HorizontalAxisExtraGridlinesProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Width of the lines drawn at the ExtraGridlines values.
        /// </summary>
        public double HorizontalAxisExtraGridlineThickness
        {
            get { return HorizontalAxis.ExtraGridlineThickness; }
            set
            {
                var oldValue = HorizontalAxis.ExtraGridlineThickness;
                HorizontalAxis.ExtraGridlineThickness = value;
                SetAndRaise(HorizontalAxisExtraGridlineThicknessProperty, ref oldValue, value);
            }
        }

        public LineStyle HorizontalAxisExtraGridlineStyle
        {
            get { return HorizontalAxis.ExtraGridlineStyle; }
            set
            {
                var oldValue = HorizontalAxis.ExtraGridlineStyle;
                HorizontalAxis.ExtraGridlineStyle = value;
                SetAndRaise(HorizontalAxisExtraGridlineStyleProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Smallest span the axis may show when zoomed in.
        /// </summary>
        public double HorizontalAxisMinimumRange
        {
            get { return HorizontalAxis.MinimumRange; }
            set
            {
                var oldValue = HorizontalAxis.MinimumRange;
                HorizontalAxis.MinimumRange = value;
                SetAndRaise(HorizontalAxisMinimumRangeProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// LineStyle.None hides the minor gridlines.
        /// </summary>
        public LineStyle HorizontalAxisMinorGridlineStyle
        {
            get { return HorizontalAxis.MinorGridlineStyle; }
            set
            {
                var oldValue = HorizontalAxis.MinorGridlineStyle;
                HorizontalAxis.MinorGridlineStyle = value;
                SetAndRaise(HorizontalAxisMinorGridlineStyleProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisExtraGridlineColor
        {
            get { return HorizontalAxis.ExtraGridlineColor; }
            set
            {
                var oldValue = HorizontalAxis.ExtraGridlineColor;
                HorizontalAxis.ExtraGridlineColor = value;
                SetAndRaise(HorizontalAxisExtraGridlineColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Switches how exponential tick label values are written.
        /// </summary>
        public bool HorizontalAxisUseSuperExponentialFormat
        {
            get { return HorizontalAxis.UseSuperExponentialFormat; }
            set
            {
                var oldValue = HorizontalAxis.UseSuperExponentialFormat;
                HorizontalAxis.UseSuperExponentialFormat = value;
                SetAndRaise(HorizontalAxisUseSuperExponentialFormatProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Unit text combined with the title through TitleFormatString.
        /// </summary>
        public string HorizontalAxisUnit
        {
            get { return HorizontalAxis.Unit; }
            set
            {
                var oldValue = HorizontalAxis.Unit;
                HorizontalAxis.Unit = value;
                SetAndRaise(HorizontalAxisUnitProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Position of the title along the axis as a fraction; 0.5 centres it.
        /// </summary>
        public double HorizontalAxisTitlePosition
        {
            get { return HorizontalAxis.TitlePosition; }
            set
            {
                var oldValue = HorizontalAxis.TitlePosition;
                HorizontalAxis.TitlePosition = value;
                SetAndRaise(HorizontalAxisTitlePositionProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Composite format with the title as {0} and the unit as {1}, for example "{0} [{1}]".
        /// </summary>
        public string HorizontalAxisTitleFormatString
        {
            get { return HorizontalAxis.TitleFormatString; }
            set
            {
                var oldValue = HorizontalAxis.TitleFormatString;
                HorizontalAxis.TitleFormatString = value;
                SetAndRaise(HorizontalAxisTitleFormatStringProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Numeric font weight, for example 400 for normal and 700 for bold.
        /// </summary>
        public double HorizontalAxisTitleFontWeight
        {
            get { return HorizontalAxis.TitleFontWeight; }
            set
            {
                var oldValue = HorizontalAxis.TitleFontWeight;
                HorizontalAxis.TitleFontWeight = value;
                SetAndRaise(HorizontalAxisTitleFontWeightProperty, ref oldValue, value);
            }
        }

        public double HorizontalAxisTitleFontSize
        {
            get { return HorizontalAxis.TitleFontSize; }
            set
            {
                var oldValue = HorizontalAxis.TitleFontSize;
                HorizontalAxis.TitleFontSize = value;
                SetAndRaise(HorizontalAxisTitleFontSizeProperty, ref oldValue, value);
            }
        }

        public string HorizontalAxisTitleFont
        {
            get { return HorizontalAxis.TitleFont; }
            set
            {
                var oldValue = HorizontalAxis.TitleFont;
                HorizontalAxis.TitleFont = value;
                SetAndRaise(HorizontalAxisTitleFontProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisTitleColor
        {
            get { return HorizontalAxis.TitleColor; }
            set
            {
                var oldValue = HorizontalAxis.TitleColor;
                HorizontalAxis.TitleColor = value;
                SetAndRaise(HorizontalAxisTitleColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Limit used when the title is clipped, which depends on ClipTitle below.
        /// </summary>
        public double HorizontalAxisTitleClippingLength
        {
            get { return HorizontalAxis.TitleClippingLength; }
            set
            {
                var oldValue = HorizontalAxis.TitleClippingLength;
                HorizontalAxis.TitleClippingLength = value;
                SetAndRaise(HorizontalAxisTitleClippingLengthProperty, ref oldValue, value);
            }
        }

        public string HorizontalAxisTitle
        {
            get { return HorizontalAxis.Title; }
            set
            {
                var oldValue = HorizontalAxis.Title;
                HorizontalAxis.Title = value;
                SetAndRaise(HorizontalAxisTitleProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisTicklineColor
        {
            get { return HorizontalAxis.TicklineColor; }
            set
            {
                var oldValue = HorizontalAxis.TicklineColor;
                HorizontalAxis.TicklineColor = value;
                SetAndRaise(HorizontalAxisTicklineColorProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisMinorGridlineColor
        {
            get { return HorizontalAxis.MinorGridlineColor; }
            set
            {
                var oldValue = HorizontalAxis.MinorGridlineColor;
                HorizontalAxis.MinorGridlineColor = value;
                SetAndRaise(HorizontalAxisMinorGridlineColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Decides whether ticks are drawn inside, outside, across or not at all.
        /// </summary>
        public TickStyle HorizontalAxisTickStyle
        {
            get { return HorizontalAxis.TickStyle; }
            set
            {
                var oldValue = HorizontalAxis.TickStyle;
                HorizontalAxis.TickStyle = value;
                SetAndRaise(HorizontalAxisTickStyleProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Fraction of the plot area where the axis starts. With EndPosition, swapping 0 and 1
        /// reverses the axis direction.
        /// </summary>
        public double HorizontalAxisStartPosition
        {
            get { return HorizontalAxis.StartPosition; }
            set
            {
                var oldValue = HorizontalAxis.StartPosition;
                HorizontalAxis.StartPosition = value;
                SetAndRaise(HorizontalAxisStartPositionProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Axes on the same side are stacked by tier, with tier 0 nearest the plot.
        /// </summary>
        public int HorizontalAxisPositionTier
        {
            get { return HorizontalAxis.PositionTier; }
            set
            {
                var oldValue = HorizontalAxis.PositionTier;
                HorizontalAxis.PositionTier = value;
                SetAndRaise(HorizontalAxisPositionTierProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// When true, the axis is drawn where the other axis crosses zero instead of at the plot
        /// edge.
        /// </summary>
        public bool HorizontalAxisPositionAtZeroCrossing
        {
            get { return HorizontalAxis.PositionAtZeroCrossing; }
            set
            {
                var oldValue = HorizontalAxis.PositionAtZeroCrossing;
                HorizontalAxis.PositionAtZeroCrossing = value;
                SetAndRaise(HorizontalAxisPositionAtZeroCrossingProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Changing the side may also require matching the tier and distance settings of other axes
        /// on that side.
        /// </summary>
        public AxisPosition HorizontalAxisPosition
        {
            get { return HorizontalAxis.Position; }
            set
            {
                var oldValue = HorizontalAxis.Position;
                HorizontalAxis.Position = value;
                SetAndRaise(HorizontalAxisPositionProperty, ref oldValue, value);
            }
        }

        public double HorizontalAxisMinorTickSize
        {
            get { return HorizontalAxis.MinorTickSize; }
            set
            {
                var oldValue = HorizontalAxis.MinorTickSize;
                HorizontalAxis.MinorTickSize = value;
                SetAndRaise(HorizontalAxisMinorTickSizeProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisMinorTicklineColor
        {
            get { return HorizontalAxis.MinorTicklineColor; }
            set
            {
                var oldValue = HorizontalAxis.MinorTicklineColor;
                HorizontalAxis.MinorTicklineColor = value;
                SetAndRaise(HorizontalAxisMinorTicklineColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// NaN lets the axis choose the minor step, bounded below by the minimum minor step.
        /// </summary>
        public double HorizontalAxisMinorStep
        {
            get { return HorizontalAxis.MinorStep; }
            set
            {
                var oldValue = HorizontalAxis.MinorStep;
                HorizontalAxis.MinorStep = value;
                SetAndRaise(HorizontalAxisMinorStepProperty, ref oldValue, value);
            }
        }

        public double HorizontalAxisMinorGridlineThickness
        {
            get { return HorizontalAxis.MinorGridlineThickness; }
            set
            {
                var oldValue = HorizontalAxis.MinorGridlineThickness;
                HorizontalAxis.MinorGridlineThickness = value;
                SetAndRaise(HorizontalAxisMinorGridlineThicknessProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Format string applied to tick label values.
        /// </summary>
        public string HorizontalAxisStringFormat
        {
            get { return HorizontalAxis.StringFormat; }
            set
            {
                var oldValue = HorizontalAxis.StringFormat;
                HorizontalAxis.StringFormat = value;
                SetAndRaise(HorizontalAxisStringFormatProperty, ref oldValue, value);
            }
        }

        public double HorizontalAxisEndPosition
        {
            get { return HorizontalAxis.EndPosition; }
            set
            {
                var oldValue = HorizontalAxis.EndPosition;
                HorizontalAxis.EndPosition = value;
                SetAndRaise(HorizontalAxisEndPositionProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// When true, gridlines stop at the other axes instead of spanning the whole plot.
        /// </summary>
        public bool HorizontalAxisCropGridlines
        {
            get { return HorizontalAxis.CropGridlines; }
            set
            {
                var oldValue = HorizontalAxis.CropGridlines;
                HorizontalAxis.CropGridlines = value;
                SetAndRaise(HorizontalAxisCropGridlinesProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Hard upper limit that panning and zooming cannot pass, unlike Maximum, which only sets
        /// the current view.
        /// </summary>
        public double HorizontalAxisAbsoluteMaximum
        {
            get { return HorizontalAxis.AbsoluteMaximum; }
            set
            {
                var oldValue = HorizontalAxis.AbsoluteMaximum;
                HorizontalAxis.AbsoluteMaximum = value;
                SetAndRaise(HorizontalAxisAbsoluteMaximumProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Hard lower limit that panning and zooming cannot pass.
        /// </summary>
        public double HorizontalAxisAbsoluteMinimum
        {
            get { return HorizontalAxis.AbsoluteMinimum; }
            set
            {
                var oldValue = HorizontalAxis.AbsoluteMinimum;
                HorizontalAxis.AbsoluteMinimum = value;
                SetAndRaise(HorizontalAxisAbsoluteMinimumProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Rotation of the tick labels in degrees.
        /// </summary>
        public double HorizontalAxisAngle
        {
            get { return HorizontalAxis.Angle; }
            set
            {
                var oldValue = HorizontalAxis.Angle;
                HorizontalAxis.Angle = value;
                SetAndRaise(HorizontalAxisAngleProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Gap between the tick labels and the axis title.
        /// </summary>
        public double HorizontalAxisAxisTitleDistance
        {
            get { return HorizontalAxis.AxisTitleDistance; }
            set
            {
                var oldValue = HorizontalAxis.AxisTitleDistance;
                HorizontalAxis.AxisTitleDistance = value;
                SetAndRaise(HorizontalAxisAxisTitleDistanceProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Gap between the axis and the plot edge or the neighbouring tier.
        /// </summary>
        public double HorizontalAxisAxisDistance
        {
            get { return HorizontalAxis.AxisDistance; }
            set
            {
                var oldValue = HorizontalAxis.AxisDistance;
                HorizontalAxis.AxisDistance = value;
                SetAndRaise(HorizontalAxisAxisDistanceProperty, ref oldValue, value);
            }
        }

        public OxyColor HorizontalAxisAxislineColor
        {
            get { return HorizontalAxis.AxislineColor; }
            set
            {
                var oldValue = HorizontalAxis.AxislineColor;
                HorizontalAxis.AxislineColor = value;
                SetAndRaise(HorizontalAxisAxislineColorProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// LineStyle.None leaves the axis line undrawn while its ticks and labels remain.
        /// </summary>
        public LineStyle HorizontalAxisAxislineStyle
        {
            get { return HorizontalAxis.AxislineStyle; }
            set
            {
                var oldValue = HorizontalAxis.AxislineStyle;
                HorizontalAxis.AxislineStyle = value;
                SetAndRaise(HorizontalAxisAxislineStyleProperty, ref oldValue, value);
            }
        }

        public double HorizontalAxisAxislineThickness
        {
            get { return HorizontalAxis.AxislineThickness; }
            set
            {
                var oldValue = HorizontalAxis.AxislineThickness;
                HorizontalAxis.AxislineThickness = value;
                SetAndRaise(HorizontalAxisAxislineThicknessProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// When true, a title longer than the space allowed by TitleClippingLength is cut off.
        /// </summary>
        public bool HorizontalAxisClipTitle
        {
            get { return HorizontalAxis.ClipTitle; }
            set
            {
                var oldValue = HorizontalAxis.ClipTitle;
                HorizontalAxis.ClipTitle = value;
                SetAndRaise(HorizontalAxisClipTitleProperty, ref oldValue, value);
            }
        }

        /// <summary>
        /// Gap between the tick marks and their labels; this is the last property that forwards to
        /// HorizontalAxis.
        /// </summary>
        public double HorizontalAxisAxisTickToLabelDistance
        {
            get { return HorizontalAxis.AxisTickToLabelDistance; }
            set
            {
                var oldValue = HorizontalAxis.AxisTickToLabelDistance;
                HorizontalAxis.AxisTickToLabelDistance = value;
                SetAndRaise(HorizontalAxisAxisTickToLabelDistanceProperty, ref oldValue, value);
            }
        }

        #endregion Horizontal Axis Properties
    }
}
