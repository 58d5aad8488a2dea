/*
 * Binds a three-phase OxyPlot line chart to Avalonia's property system. Each property here reads
 * from and writes straight into an OxyPlot object, either the phase-3 line series or the
 * horizontal axis, so that object is the only store of the value. A setter captures the current
 * value, writes the new one into OxyPlot, and passes the captured value to SetAndRaise, which
 * raises the Avalonia change only when old and new differ. Point data arrives through the three
 * phase-result properties: class handlers registered by InitPhaseChangeHandlers route each change
 * to PhaseValuesChangedChanged with the matching phase index, which replaces that line's points
 * and redraws. The styling and axis setters never call RefreshView themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Input;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using ObveDex.Model;

#pragma warning disable CS1591

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    /// <summary>
    /// Vista del grafico
    /// </summary>
    public abstract partial class AccuracyParallelogram : GraphBase
        , IXYAxisGraph
    {
        #region LineSeriesPhase3
        /// <summary>
        /// Tamaño del marcador
        /// </summary>
        public double SeriesPhase3MarkerSize
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.MarkerSize;
            // There is no backing field: the series object holds the marker size, and this setter
            // only forwards the value and reports the change.
            set
            {
                // The old value must be read before the assignment below. SetAndRaise compares
                // this local with the new value, so reading it afterwards would make both equal
                // and no notification would fire. Example: changing size 3 to 5 reads 3 here,
                // stores 5 in the series, and SetAndRaise sees 3 ≠ 5 and raises.
                var old = Series.Phase3.MarkerSize;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.MarkerSize = value;
                // SetAndRaise writes the new value only into the local copy, which is then
                // discarded. It raises for SeriesPhase3MarkerSizeProperty only when the value
                // differs, so assigning 5 twice raises once.
                SetAndRaise(SeriesPhase3MarkerSizeProperty, ref old, value);
            }
        }

        /// <summary>
        /// Dibuja el trazo de color del dibujo(Marcadores)
        /// </summary>
        public OxyColor SeriesPhase3MarkerStroke
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.MarkerStroke;
            set
            {
                // OxyColor is a value type, so this is a snapshot that the assignment below cannot
                // alter; SetAndRaise compares it with the incoming colour.
                var old = Series.Phase3.MarkerStroke;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.MarkerStroke = value;
                // Colours are compared by value, so assigning an identical colour again from a
                // style or binding produces no notification.
                SetAndRaise(SeriesPhase3MarkerStrokeProperty, ref old, value);
            }
        }

        /// <summary>
        /// El grosor del trazo del marcador.
        /// </summary>
        public double SeriesPhase3MarkerStrokeThickness
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.MarkerStrokeThickness;
            set
            {
                // Same read, write, notify order as the other setters; this local is the only
                // record of the thickness before the change.
                var old = Series.Phase3.MarkerStrokeThickness;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.MarkerStrokeThickness = value;
                // The notification carries the value passed in, not a re-read of Series.Phase3, so
                // listeners see exactly what the caller assigned.
                SetAndRaise(SeriesPhase3MarkerStrokeThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        /// El tipo de marcador.
        /// </summary>
        public MarkerType SeriesPhase3MarkerType
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.MarkerType;
            set
            {
                // MarkerType is an enum, so SetAndRaise compares it by value: switching from one
                // marker kind to another raises, and setting the current kind again does not.
                var old = Series.Phase3.MarkerType;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.MarkerType = value;
                SetAndRaise(SeriesPhase3MarkerTypeProperty, ref old, value);
            }
        }

        /// <summary>
        /// generates a line, that visibly connecting a series of data points.
        /// el grosor de la línea..
        /// </summary>
        public double SeriesPhase3StrokeThickness
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.StrokeThickness;
            // This sets the thickness of the phase-3 curve itself, separate from the marker
            // outline thickness above. The new value appears only when the plot is next redrawn,
            // for example after a phase's points change.
            set
            {
                var old = Series.Phase3.StrokeThickness;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.StrokeThickness = value;
                SetAndRaise(SeriesPhase3StrokeThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        /// El margen de la etiqueta.
        /// </summary>
        public double SeriesPhase3LabelMargin
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.LabelMargin;
            set
            {
                // The previous label margin is captured before the write so SetAndRaise can detect
                // a real change.
                var old = Series.Phase3.LabelMargin;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.LabelMargin = value;
                SetAndRaise(SeriesPhase3LabelMarginProperty, ref old, value);
            }
        }

        /// <summary>
        /// El formato de cadena de la etiqueta.
        /// </summary>
        public string? SeriesPhase3LabelFormatString
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.LabelFormatString;
            set
            {
                // The getter can hand null back to bindings. The setter passes the value on with
                // the null-forgiving operator, which only silences the nullable warning and does
                // not turn null into anything else.
                var old = Series.Phase3.LabelFormatString;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.LabelFormatString = value!;
                // Strings are compared by value here, so an equal format string built elsewhere
                // raises nothing, while a change from null to text, or the reverse, raises.
                SetAndRaise(SeriesPhase3LabelFormatStringProperty, ref old, value);
            }
        }

        /// <summary>
        /// El grosor de las líneas para los puntos que están rotos.
        /// </summary>
        public double SeriesPhase3BrokenLineThickness
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.BrokenLineThickness;
            set
            {
                // This applies only to the broken-line drawing of Series.Phase3; the main stroke
                // thickness set earlier is a separate setting.
                var old = Series.Phase3.BrokenLineThickness;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.BrokenLineThickness = value;
                SetAndRaise(SeriesPhase3BrokenLineThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        ///El estilo de línea para líneas rotas.
        /// </summary>
        public LineStyle SeriesPhase3BrokenLineStyle
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.BrokenLineStyle;
            set
            {
                // LineStyle is an enum captured by value before the series is updated.
                var old = Series.Phase3.BrokenLineStyle;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.BrokenLineStyle = value;
                SetAndRaise(SeriesPhase3BrokenLineStyleProperty, ref old, value);
            }
        }

        /// <summary>
        /// El color para líneas rotas.
        /// </summary>
        public OxyColor SeriesPhase3BrokenLineColor
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.BrokenLineColor;
            set
            {
                // The broken-line colour is independent of SeriesPhase3Color, so changing the
                // series colour leaves this one as it was.
                var old = Series.Phase3.BrokenLineColor;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.BrokenLineColor = value;
                SetAndRaise(SeriesPhase3BrokenLineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// El color del elemento de serie.
        /// </summary>
        public OxyColor SeriesPhase3Color
        {
            // ReSharper disable once RedundantNameQualifier
            get => Series.Phase3.Color;
            set
            {
                // This is the main colour of the phase-3 line. Like every setter here it reads the
                // old value first, because the series is the only place the colour lives.
                var old = Series.Phase3.Color;
                // ReSharper disable once RedundantNameQualifier
                Series.Phase3.Color = value;
                // Reassigning the same colour raises nothing, since OxyColor values are compared
                // by value.
                SetAndRaise(SeriesPhase3ColorProperty, ref old, value);
            }
        }
        #endregion LineSeriesPhase3

        #region LineChangeEvents

        /// <summary>
        /// Rebuilds one phase line when a phase-result property changes. It looks up the series for
        /// pIdx, empties its point list, refills it from e.NewValue and asks the view to redraw.
        /// Clearing first makes each change a full replacement rather than an append: a new list of
        /// 4 points after a list of 10 leaves exactly 4 points drawn. The method is virtual, so a
        /// derived chart can add its own steps.
        /// </summary>
        protected virtual void PhaseValuesChangedChanged(PhaseIndex pIdx,
            AvaloniaPropertyChangedEventArgs e)
        {
            // The series is indexed by the phase that the class handler passed in; Phase1 to
            // Phase3 correspond to PhaseResults1 to PhaseResults3.
            var linePhase = Series[pIdx];
            // Old points are dropped even when the new value is null or not a sequence of
            // DataPoint, so such a value leaves the line empty rather than keeping stale data.
            linePhase.Points.Clear();
            // Any IEnumerable<DataPoint>, such as a list or an array, is accepted. AddRange
            // enumerates it once, so a lazy query runs at this moment. Points are added in
            // sequence order, and nothing here sorts them by X.
            if (e.NewValue is IEnumerable<DataPoint> enumerable)
                linePhase.Points.AddRange(enumerable);
            // The redraw runs for every change, including one that only emptied the line, so
            // clearing a phase also clears it on screen.
            RefreshView();
        }
            

        /// <summary>
        /// Registers one class handler per phase-result property. Class handlers fire for every
        /// AccuracyParallelogram instance, so one call covers them all. Each further call adds
        /// another set of handlers, and every change would then rebuild and redraw the same line
        /// more than once.
        /// </summary>
        private static void InitPhaseChangeHandlers()
        {
            // x is the instance whose property changed. The lambda forwards the phase index that
            // matches the property number, and that pairing decides which line receives the data.
            PhaseResults1Property.Changed.AddClassHandler<AccuracyParallelogram>(
                (x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase1, e));
            // PhaseResults2 feeds the Phase2 line through the same rebuild-and-redraw path.
            PhaseResults2Property.Changed.AddClassHandler<AccuracyParallelogram>(
                (x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase2, e));
            // PhaseResults3 feeds the Phase3 line, the only series whose styling is also exposed
            // by the properties in this class.
            PhaseResults3Property.Changed.AddClassHandler<AccuracyParallelogram>(
                (x, e) => x.PhaseValuesChangedChanged(PhaseIndex.Phase3, e));
        }
        #endregion LineChangeEvents

        #region Eje X
        /// <summary>
        /// Longitud minima de la separación entre lineas secundarias que deben considerarse visibles
        /// Este valor saltara una lista de posibles divisiones de acuerdo a
        /// los posibles calculos de la linea secundaria
        /// </summary>
        public double HorizontalAxisMinimumMinorStep
        {
            // Reads straight from the OxyPlot horizontal axis. A value changed on HorizontalAxis
            // directly is therefore seen here, but it raises no Avalonia notification.
            get => HorizontalAxis.MinimumMinorStep;
            set
            {
                // The old value is captured before the axis is changed, as in every setter of this
                // region, so SetAndRaise compares against the real previous value.
                var old = HorizontalAxis.MinimumMinorStep;
                HorizontalAxis.MinimumMinorStep = value;
                SetAndRaise(HorizontalAxisMinimumMinorStepProperty, ref old, value);
            }
        }

        /// <summary>
        /// This gives the minimum size (in pixels) there should be between major axis ticks. 
        /// </summary>

        public double HorizontalAxisMinimumMajorStep
        {
            // The getter reads the live axis setting; no separate copy is kept that could fall out
            // of step with it.
            get => HorizontalAxis.MinimumMajorStep;
            set
            {
                var old = HorizontalAxis.MinimumMajorStep;
                HorizontalAxis.MinimumMajorStep = value;
                SetAndRaise(HorizontalAxisMinimumMajorStepProperty, ref old, value);
            }
        }

        // min
        public double HorizontalAxisMinimum
        {
            // OxyPlot treats NaN as "no fixed minimum" and then scales from the data.
            get => HorizontalAxis.Minimum;
            set
            {
                // Because double equality counts NaN as equal to NaN, assigning NaN again when the
                // minimum is already NaN raises no notification.
                var old = HorizontalAxis.Minimum;
                HorizontalAxis.Minimum = value;
                SetAndRaise(HorizontalAxisMinimumProperty, ref old, value);
            }
        }

        // max
        public double HorizontalAxisMaximumRange
        {
            // This limits the width of the visible span (maximum minus minimum), not the upper
            // bound itself; HorizontalAxisMaximum below sets the bound.
            get => HorizontalAxis.MaximumRange;
            set
            {
                var old = HorizontalAxis.MaximumRange;
                HorizontalAxis.MaximumRange = value;
                SetAndRaise(HorizontalAxisMaximumRangeProperty, ref old, value);
            }
        }

        // max
        public double HorizontalAxisMaximumPadding
        {
            // This is the fraction of the data range added above the largest value when the axis
            // scales itself. Example: data from 0 to 100 with 0.1 extends the axis to 110. It has
            // no effect while Maximum is fixed.
            get => HorizontalAxis.MaximumPadding;
            set
            {
                var old = HorizontalAxis.MaximumPadding;
                HorizontalAxis.MaximumPadding = value;
                SetAndRaise(HorizontalAxisMaximumPaddingProperty, ref old, value);
            }
        }

        // max
        public double HorizontalAxisMaximum
        {
            // NaN lets OxyPlot take the upper end from the data plus padding. A number pins it
            // regardless of the points.
            get => HorizontalAxis.Maximum;
            set
            {
                var old = HorizontalAxis.Maximum;
                HorizontalAxis.Maximum = value;
                SetAndRaise(HorizontalAxisMaximumProperty, ref old, value);
            }
        }

        // long
        public double HorizontalAxisMajorTickSize
        {
            // The length of the major tick marks, read back from the axis so a binding always
            // shows the value in effect.
            get => HorizontalAxis.MajorTickSize;
            set
            {
                var old = HorizontalAxis.MajorTickSize;
                HorizontalAxis.MajorTickSize = value;
                SetAndRaise(HorizontalAxisMajorTickSizeProperty, ref old, value);
            }
        }

        // intervalo entre las líneas principales 
        public double HorizontalAxisMajorStep
        {
            // NaN leaves OxyPlot to choose the step from IntervalLength. A number fixes it: 10 on
            // a 0 to 100 axis gives major ticks at 0, 10, and so on up to 100.
            get => HorizontalAxis.MajorStep;
            set
            {
                var old = HorizontalAxis.MajorStep;
                HorizontalAxis.MajorStep = value;
                SetAndRaise(HorizontalAxisMajorStepProperty, ref old, value);
            }
        }

        public double HorizontalAxisMajorGridlineThickness
        {
            // The thickness of the vertical gridlines drawn at major ticks. They only show when
            // the gridline style is not None.
            get => HorizontalAxis.MajorGridlineThickness;
            set
            {
                var old = HorizontalAxis.MajorGridlineThickness;
                HorizontalAxis.MajorGridlineThickness = value;
                SetAndRaise(HorizontalAxisMajorGridlineThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        /// Estilo de la rejilla de la linea principal del horizontal
        /// </summary>
        public LineStyle HorizontalAxisMajorGridlineStyle
        {
            // LineStyle is an enum, so the captured old value is an independent copy.
            get => HorizontalAxis.MajorGridlineStyle;
            set
            {
                var old = HorizontalAxis.MajorGridlineStyle;
                HorizontalAxis.MajorGridlineStyle = value;
                SetAndRaise(HorizontalAxisMajorGridlineStyleProperty, ref old, value);
            }
        }

        /// <summary>
        /// The gridline colour is stored on the axis only; the Avalonia property just reports
        /// changes to it.
        /// </summary>
        public OxyColor HorizontalAxisMajorGridlineColor
        {
            get => HorizontalAxis.MajorGridlineColor;
            set
            {
                var old = HorizontalAxis.MajorGridlineColor;
                HorizontalAxis.MajorGridlineColor = value;
                SetAndRaise(HorizontalAxisMajorGridlineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Chooses whether the axis draws beneath or above the series.
        /// </summary>
        public AxisLayer HorizontalAxisLayer
        {
            get => HorizontalAxis.Layer;
            set
            {
                var old = HorizontalAxis.Layer;
                HorizontalAxis.Layer = value;
                SetAndRaise(HorizontalAxisLayerProperty, ref old, value);
            }
        }

        /// <summary>
        /// Series find this axis through its key, so a new key must also be set on any series that
        /// names the axis by key. Keys are compared as strings by value.
        /// </summary>
        public string HorizontalAxisKey
        {
            get => HorizontalAxis.Key;
            set
            {
                var old = HorizontalAxis.Key;
                HorizontalAxis.Key = value;
                SetAndRaise(HorizontalAxisKeyProperty, ref old, value);
            }
        }

        // mínimo de preenchimento
        public double HorizontalAxisMinimumPadding
        {
            // The low-end counterpart of MaximumPadding: data from 0 to 100 with 0.05 extends the
            // axis down to -5 while Minimum is NaN.
            get => HorizontalAxis.MinimumPadding;
            set
            {
                var old = HorizontalAxis.MinimumPadding;
                HorizontalAxis.MinimumPadding = value;
                SetAndRaise(HorizontalAxisMinimumPaddingProperty, ref old, value);
            }
        }

        

        /// <summary>
        /// Gets or sets a value indicating whether this axis is zoomable. 
        /// </summary>
        /// <value><c>true</c> if zoom is enabled; otherwise, <c>false</c>.</value>
        public bool HorizontalAxisIsZoomEnabled
        {
            // Only user zooming on this axis is gated. A bool is compared by value, so setting
            // true when it is already true raises nothing.
            get => HorizontalAxis.IsZoomEnabled;
            set
            {
                var old = HorizontalAxis.IsZoomEnabled;
                HorizontalAxis.IsZoomEnabled = value;
                SetAndRaise(HorizontalAxisIsZoomEnabledProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this axis is pannable. 
        /// </summary>
        /// <value><c>true</c> if pan is enabled; otherwise, <c>false</c>.</value>
        public bool HorizontalAxisIsPanEnabled
        {
            // This controls whether the user can drag the horizontal range, and it is independent
            // of the zoom flag.
            get => HorizontalAxis.IsPanEnabled;
            set
            {
                var old = HorizontalAxis.IsPanEnabled;
                HorizontalAxis.IsPanEnabled = value;
                SetAndRaise(HorizontalAxisIsPanEnabledProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis is visible. 
        /// </summary>
        /// <value><c>true</c> if axis is visible; otherwise, <c>false</c>.</value>
        public bool HorizontalAxisIsAxisVisible
        {
            // The axis flag is changed first and the notification follows, so listeners see the
            // new visibility already applied to the axis.
            get => HorizontalAxis.IsAxisVisible;
            set
            {
                var old = HorizontalAxis.IsAxisVisible;
                HorizontalAxis.IsAxisVisible = value;
                SetAndRaise(HorizontalAxisIsAxisVisibleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the length of the interval of the axis (used to calculate the number of ticks). 
        /// </summary>
        /// <value>The length of the interval.</value>
        public double HorizontalAxisIntervalLength
        {
            // OxyPlot uses this to choose how many major ticks fit: an axis about 600 pixels long
            // with a length of 60 aims for roughly 10 intervals, then rounds the step to a neat
            // value. It has no effect while MajorStep is fixed.
            get => HorizontalAxis.IntervalLength;
            set
            {
                var old = HorizontalAxis.IntervalLength;
                HorizontalAxis.IntervalLength = value;
                SetAndRaise(HorizontalAxisIntervalLengthProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the only minimum data value to include. 
        /// </summary>
        public double HorizontalAxisFilterMinValue
        {
            // The lower filter bound; points with X below it are left out of the values the axis
            // uses for its range.
            get => HorizontalAxis.FilterMinValue;
            set
            {
                var old = HorizontalAxis.FilterMinValue;
                HorizontalAxis.FilterMinValue = value;
                SetAndRaise(HorizontalAxisFilterMinValueProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the only mximum data value to include. 
        /// </summary>
        public double HorizontalAxisFilterMaxValue
        {
            // The upper filter bound, paired with FilterMinValue; together they keep only X values
            // inside the band.
            get => HorizontalAxis.FilterMaxValue;
            set
            {
                var old = HorizontalAxis.FilterMaxValue;
                HorizontalAxis.FilterMaxValue = value;
                SetAndRaise(HorizontalAxisFilterMaxValueProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a function that filter all values beyond the value indicated.
        /// Note that this may mean that the axis will under-represent the values in the graph
        /// </summary>
        /// <remarks>
        /// The function should return true if the value should be included.
        /// </remarks>
        public Func<double, bool>? HorizontalAxisFilterFunction
        {
            // Null means no extra filter. The getter returns whatever delegate the axis holds,
            // including one assigned to the axis directly.
            get => HorizontalAxis.FilterFunction;
            set
            {
                var old = HorizontalAxis.FilterFunction;
                HorizontalAxis.FilterFunction = value;
                SetAndRaise(HorizontalAxisFilterFunctionProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a collection of values where (extra) gridlines should be drawn.
        /// These gridlines are drawn outside the regular gridlines if there is room.
        /// </summary>
        public double[]? HorizontalAxisExtraGridlines
        {
            // Arrays are compared by reference. Assigning a fresh array with equal contents still
            // raises a change, while editing elements of the stored array in place raises nothing.
            get => HorizontalAxis.ExtraGridlines;
            set
            {
                var old = HorizontalAxis.ExtraGridlines;
                // The null-forgiving operator only silences the nullable warning; whatever the
                // caller passes, null included, is stored on the axis as is.
                HorizontalAxis.ExtraGridlines = value!;
                SetAndRaise(HorizontalAxisExtraGridlinesProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the extra gridlines.
        /// </summary>
        public double HorizontalAxisExtraGridlineThickness
        {
            // The thickness of the lines drawn at HorizontalAxisExtraGridlines positions, separate
            // from the major and minor gridline thickness.
            get => HorizontalAxis.ExtraGridlineThickness;
            set
            {
                var old = HorizontalAxis.ExtraGridlineThickness;
                HorizontalAxis.ExtraGridlineThickness = value;
                SetAndRaise(HorizontalAxisExtraGridlineThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the extra gridline style.
        /// </summary>
        public LineStyle HorizontalAxisExtraGridlineStyle
        {
            // The extra gridlines take their own style, so they can be dashed while the major
            // gridlines stay solid.
            get => HorizontalAxis.ExtraGridlineStyle;
            set
            {
                var old = HorizontalAxis.ExtraGridlineStyle;
                HorizontalAxis.ExtraGridlineStyle = value;
                SetAndRaise(HorizontalAxisExtraGridlineStyleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum range. Setting this value ensures that MinorStep &gt;
        /// MinimumRange.
        /// </summary>
        /// <remarks>
        /// The MinorStep gets overridden in a nonlinear scaling scheme like in
        /// <see cref="OxyPlot.Axes.Log10Axis" />. Therefore it is suggested that the MinimumRange defines when interval
        /// arithmetic is needed.
        /// </remarks>
        /// <value>The minimum range.</value>
        public double HorizontalAxisMinimumRange
        {
            // This sets the smallest span the axis may show. Example: a minimum range of 1 keeps
            // data lying between 5.0 and 5.2 from being stretched over the whole width.
            get => HorizontalAxis.MinimumRange;
            set
            {
                var old = HorizontalAxis.MinimumRange;
                HorizontalAxis.MinimumRange = value;
                SetAndRaise(HorizontalAxisMinimumRangeProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the minor gridline style.
        /// </summary>
        public LineStyle HorizontalAxisMinorGridlineStyle
        {
            // The minor gridline style is kept apart from the major one, so minor lines can be
            // dotted under solid major lines.
            get => HorizontalAxis.MinorGridlineStyle;
            set
            {
                var old = HorizontalAxis.MinorGridlineStyle;
                HorizontalAxis.MinorGridlineStyle = value;
                SetAndRaise(HorizontalAxisMinorGridlineStyleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the extra gridline color.
        /// </summary>
        public OxyColor HorizontalAxisExtraGridlineColor
        {
            // The extra gridline colour, captured by value before the axis is updated.
            get => HorizontalAxis.ExtraGridlineColor;
            set
            {
                var old = HorizontalAxis.ExtraGridlineColor;
                HorizontalAxis.ExtraGridlineColor = value;
                SetAndRaise(HorizontalAxisExtraGridlineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a super exponential format. 
        /// </summary>
        /// <value>
        /// If set to <c>true</c> the axis will use a super exponential format.
        /// </value>
        /// <remarks>
        /// The super exponential format is different in Axis implementations (e.g
        /// Log10Axis, MagnitudeAxis)
        /// </remarks>
        public bool HorizontalAxisUseSuperExponentialFormat
        {
            // This only changes how tick labels are formatted, not where ticks fall.
            get => HorizontalAxis.UseSuperExponentialFormat;
            set
            {
                var old = HorizontalAxis.UseSuperExponentialFormat;
                HorizontalAxis.UseSuperExponentialFormat = value;
                SetAndRaise(HorizontalAxisUseSuperExponentialFormatProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the unit of the axis. 
        /// </summary>
        /// <value>The unit of the axis.</value>
        public string? HorizontalAxisUnit
        {
            // The unit is one of the inputs to the shown title together with HorizontalAxisTitle
            // and the title format string.
            get => HorizontalAxis.Unit;
            set
            {
                var old = HorizontalAxis.Unit;
                HorizontalAxis.Unit = value;
                SetAndRaise(HorizontalAxisUnitProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the title (0 - 1). 
        /// </summary>
        /// <value>The title position.</value>
        public double HorizontalAxisTitlePosition
        {
            // 0.5 centres the title along the axis; 0 and 1 move it to either end.
            get => HorizontalAxis.TitlePosition;
            set
            {
                var old = HorizontalAxis.TitlePosition;
                HorizontalAxis.TitlePosition = value;
                SetAndRaise(HorizontalAxisTitlePositionProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the format string for the title. 
        /// </summary>
        /// <remarks>
        /// The format string will have the following format arguments:
        /// {0} = the title, {1} = the unit.
        /// </remarks>
        /// <value>The title format string.</value>
        public string? HorizontalAxisTitleFormatString
        {
            get => HorizontalAxis.TitleFormatString;
            set
            {
                // Example: title "Current", unit "A" and format "{0} [{1}]" show "Current [A]".
                var old = HorizontalAxis.TitleFormatString;
                HorizontalAxis.TitleFormatString = value;
                SetAndRaise(HorizontalAxisTitleFormatStringProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the font weight of the axis title.
        /// </summary>
        /// <value>The font weight.</value>
        public double HorizontalAxisTitleFontWeight
        {
            // Weights are numeric, as in OxyPlot's FontWeights: 400 is normal and 700 is bold.
            get => HorizontalAxis.TitleFontWeight;
            set
            {
                var old = HorizontalAxis.TitleFontWeight;
                HorizontalAxis.TitleFontWeight = value;
                SetAndRaise(HorizontalAxisTitleFontWeightProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the size of the font of the axis title.
        /// </summary>
        /// <value>The size of the font.</value>
        public double HorizontalAxisTitleFontSize
        {
            // The font size for the axis title only; tick labels are sized separately.
            get => HorizontalAxis.TitleFontSize;
            set
            {
                var old = HorizontalAxis.TitleFontSize;
                HorizontalAxis.TitleFontSize = value;
                SetAndRaise(HorizontalAxisTitleFontSizeProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the font family of the axis title. 
        /// </summary>
        /// <value>The font.</value>
        public string? HorizontalAxisTitleFont
        {
            // Null leaves the font family to the plot's default.
            get => HorizontalAxis.TitleFont;
            set
            {
                var old = HorizontalAxis.TitleFont;
                HorizontalAxis.TitleFont = value;
                SetAndRaise(HorizontalAxisTitleFontProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the axis title.
        /// </summary>
        /// <value>The color.</value>
        public OxyColor HorizontalAxisTitleColor
        {
            // The title colour, compared by value in SetAndRaise like every OxyColor property
            // here.
            get => HorizontalAxis.TitleColor;
            set
            {
                var old = HorizontalAxis.TitleColor;
                HorizontalAxis.TitleColor = value;
                SetAndRaise(HorizontalAxisTitleColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the clipping length of the axis title (per character). 
        /// </summary>
        /// <value>The clipping length (relative to the font size).</value>
        public double HorizontalAxisTitleClippingLength
        {
            // Long titles are cut to roughly this many character widths relative to the font size.
            get => HorizontalAxis.TitleClippingLength;
            set
            {
                var old = HorizontalAxis.TitleClippingLength;
                HorizontalAxis.TitleClippingLength = value;
                SetAndRaise(HorizontalAxisTitleClippingLengthProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the axis title. 
        /// </summary>
        /// <value>The title.</value>
        public string? HorizontalAxisTitle
        {
            // Together with HorizontalAxisUnit and the format string, this makes the title OxyPlot
            // renders; null shows none.
            get => HorizontalAxis.Title;
            set
            {
                var old = HorizontalAxis.Title;
                HorizontalAxis.Title = value;
                SetAndRaise(HorizontalAxisTitleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the tick lines. 
        /// </summary>
        public OxyColor HorizontalAxisTicklineColor
        {
            // The colour of the major tick marks, separate from the minor tick colour further
            // down.
            get => HorizontalAxis.TicklineColor;
            set
            {
                var old = HorizontalAxis.TicklineColor;
                HorizontalAxis.TicklineColor = value;
                SetAndRaise(HorizontalAxisTicklineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the minor gridline color. 
        /// </summary>
        public OxyColor HorizontalAxisMinorGridlineColor
        {
            // Minor gridlines use this colour only when their thickness and style make them
            // visible.
            get => HorizontalAxis.MinorGridlineColor;
            set
            {
                var old = HorizontalAxis.MinorGridlineColor;
                HorizontalAxis.MinorGridlineColor = value;
                SetAndRaise(HorizontalAxisMinorGridlineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the tick style.
        /// </summary>
        /// <value>The tick style.</value>
        public TickStyle HorizontalAxisTickStyle
        {
            // TickStyle sets whether ticks point inside, outside, both ways or are hidden.
            get => HorizontalAxis.TickStyle;
            set
            {
                var old = HorizontalAxis.TickStyle;
                HorizontalAxis.TickStyle = value;
                SetAndRaise(HorizontalAxisTickStyleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the relative start position of the axis. The value should be between 0 and 1. 
        /// </summary>
        public double HorizontalAxisStartPosition
        {
            // With StartPosition 0 and EndPosition 1 the axis spans the full plot width; 0.5 and 1
            // would confine it to the right half.
            get => HorizontalAxis.StartPosition;
            set
            {
                var old = HorizontalAxis.StartPosition;
                HorizontalAxis.StartPosition = value;
                SetAndRaise(HorizontalAxisStartPositionProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the position tier (used when there are multiple axes on the same side).
        /// </summary>
        public int HorizontalAxisPositionTier
        {
            // The tier orders several axes placed on the same side; tier 0 sits closest to the
            // plot area.
            get => HorizontalAxis.PositionTier;
            set
            {
                var old = HorizontalAxis.PositionTier;
                HorizontalAxis.PositionTier = value;
                SetAndRaise(HorizontalAxisPositionTierProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis should be positioned at the zero-crossing of the <c>OppositeAxis</c>.
        /// </summary>
        /// <value><c>true</c> if the axis should be positioned at the zero-crossing of the <c>OppositeAxis</c>; otherwise
        /// <c>false</c>.</value>
        public bool HorizontalAxisPositionAtZeroCrossing
        {
            // When true, the axis is drawn where the opposite axis passes zero, not at the plot
            // edge.
            get => HorizontalAxis.PositionAtZeroCrossing;
            set
            {
                var old = HorizontalAxis.PositionAtZeroCrossing;
                HorizontalAxis.PositionAtZeroCrossing = value;
                SetAndRaise(HorizontalAxisPositionAtZeroCrossingProperty, ref old, value);
            }
        }


        /// <summary>
        /// Gets or sets the axis position. 
        /// </summary>
        /// <value>The axis position.</value>
        public AxisPosition HorizontalAxisPosition
        {
            // For a horizontal axis the sensible values are Bottom and Top.
            get => HorizontalAxis.Position;
            set
            {
                var old = HorizontalAxis.Position;
                HorizontalAxis.Position = value;
                SetAndRaise(HorizontalAxisPositionProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the minor size of the tick. 
        /// </summary>
        public double HorizontalAxisMinorTickSize
        {
            // The minor tick length, independent of HorizontalAxisMajorTickSize.
            get => HorizontalAxis.MinorTickSize;
            set
            {
                var old = HorizontalAxis.MinorTickSize;
                HorizontalAxis.MinorTickSize = value;
                SetAndRaise(HorizontalAxisMinorTickSizeProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the minor ticks.
        /// </summary>
        public OxyColor HorizontalAxisMinorTicklineColor
        {
            // Minor ticks get their own colour, so they can be fainter than the major ones.
            get => HorizontalAxis.MinorTicklineColor;
            set
            {
                var old = HorizontalAxis.MinorTicklineColor;
                HorizontalAxis.MinorTicklineColor = value;
                SetAndRaise(HorizontalAxisMinorTicklineColorProperty, ref old, value);
            }
        }


        /// <summary>
        /// Gets or sets the interval between minor ticks. 
        /// </summary>
        public double HorizontalAxisMinorStep
        {
            // NaN lets OxyPlot derive the step from the major step. A value such as 2 with a major
            // step of 10 puts four minor ticks between each pair of major ticks.
            get => HorizontalAxis.MinorStep;
            set
            {
                var old = HorizontalAxis.MinorStep;
                HorizontalAxis.MinorStep = value;
                SetAndRaise(HorizontalAxisMinorStepProperty, ref old, value);
            }
        }


        /// <summary>
        /// Gets or sets the thickness of the gridlines. If the value is 0 (default), no gridlines will be drawn. 
        /// </summary>
        public double HorizontalAxisMinorGridlineThickness
        {
            // Zero suppresses minor gridlines entirely, whatever their style or colour.
            get => HorizontalAxis.MinorGridlineThickness;
            set
            {
                var old = HorizontalAxis.MinorGridlineThickness;
                HorizontalAxis.MinorGridlineThickness = value;
                SetAndRaise(HorizontalAxisMinorGridlineThicknessProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the string format for the labels. This will only be used if a LabelFormatter function is not set. 
        /// </summary>
        /// <value>The string format.</value>
        public string? HorizontalAxisStringFormat
        {
            // This takes a standard .NET numeric format: "0.00" shows 1.5 as 1.50.
            get => HorizontalAxis.StringFormat;
            set
            {
                var old = HorizontalAxis.StringFormat;
                HorizontalAxis.StringFormat = value;
                SetAndRaise(HorizontalAxisStringFormatProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the relative end position of the axis. The value should be between 0 and 1. 
        /// </summary>
        /// <value>The end position (relative to the full length of the axis).</value>
        public double HorizontalAxisEndPosition
        {
            // This pairs with HorizontalAxisStartPosition to set how much of the plot width the
            // axis covers.
            get => HorizontalAxis.EndPosition;
            set
            {
                var old = HorizontalAxis.EndPosition;
                HorizontalAxis.EndPosition = value;
                SetAndRaise(HorizontalAxisEndPositionProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether crop the gridlines outside the plot area. 
        /// </summary>
        public bool HorizontalAxisCropGridlines
        {
            // When set, gridlines are clipped to the plot area instead of running into the
            // margins.
            get => HorizontalAxis.CropGridlines;
            set
            {
                var old = HorizontalAxis.CropGridlines;
                HorizontalAxis.CropGridlines = value;
                SetAndRaise(HorizontalAxisCropGridlinesProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the absolute maximum. 
        /// </summary>
        public double HorizontalAxisAbsoluteMaximum
        {
            // This is a hard upper limit that panning and zooming cannot pass, unlike Maximum,
            // which only sets the view.
            get => HorizontalAxis.AbsoluteMaximum;
            set
            {
                var old = HorizontalAxis.AbsoluteMaximum;
                HorizontalAxis.AbsoluteMaximum = value;
                SetAndRaise(HorizontalAxisAbsoluteMaximumProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the absolute minimum. 
        /// </summary>
        public double HorizontalAxisAbsoluteMinimum
        {
            // This is a hard lower limit for panning and zooming, the counterpart of
            // HorizontalAxisAbsoluteMaximum.
            get => HorizontalAxis.AbsoluteMinimum;
            set
            {
                var old = HorizontalAxis.AbsoluteMinimum;
                HorizontalAxis.AbsoluteMinimum = value;
                SetAndRaise(HorizontalAxisAbsoluteMinimumProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the angle between tick labels and axis. 
        /// </summary>
        public double HorizontalAxisAngle
        {
            // The rotation of the tick labels in degrees; 45 slants them so long labels overlap
            // less.
            get => HorizontalAxis.Angle;
            set
            {
                var old = HorizontalAxis.Angle;
                HorizontalAxis.Angle = value;
                SetAndRaise(HorizontalAxisAngleProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the distance from tick labels to axis title.
        /// </summary>
        public double HorizontalAxisAxisTitleDistance
        {
            // The gap between the tick labels and the title, added on top of the distance from the
            // axis to the labels.
            get => HorizontalAxis.AxisTitleDistance;
            set
            {
                var old = HorizontalAxis.AxisTitleDistance;
                HorizontalAxis.AxisTitleDistance = value;
                SetAndRaise(HorizontalAxisAxisTitleDistanceProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the distance from tick labels to axis. 
        /// </summary>
        public double HorizontalAxisAxisDistance
        {
            // The gap between the axis line and its tick labels.
            get => HorizontalAxis.AxisDistance;
            set
            {
                var old = HorizontalAxis.AxisDistance;
                HorizontalAxis.AxisDistance = value;
                SetAndRaise(HorizontalAxisAxisDistanceProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the axis line color. 
        /// </summary>
        public OxyColor HorizontalAxisAxislineColor
        {
            // The axis line colour only shows when the axis line style is not None.
            get => HorizontalAxis.AxislineColor;
            set
            {
                var old = HorizontalAxis.AxislineColor;
                HorizontalAxis.AxislineColor = value;
                SetAndRaise(HorizontalAxisAxislineColorProperty, ref old, value);
            }
        }

        /// <summary>
        /// Gets or sets the style of the axis line.
        /// </summary>
        public LineStyle HorizontalAxisAxislineStyle
        {
            // The style of the axis line itself, separate from the gridline styles; an enum
            // compared by value like the others.
            get => HorizontalAxis.AxislineStyle;
            set
            {
                var old = HorizontalAxis.AxislineStyle;
                HorizontalAxis.AxislineStyle = value;
                SetAndRaise(HorizontalAxisAxislineStyleProperty, ref old, value);
            }
        }
        #endregion Eje X
    }
}
