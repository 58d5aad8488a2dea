/*
 * Registers every bindable option of a three-phase trend chart as Avalonia direct properties, once
 * per type, inside a static constructor. Each registration pairs a property name with a getter and
 * a setter lambda that forward to the instance's CLR property of the same name, so bindings and
 * SetValue calls land in ordinary instance state. The options fall into parallel blocks: one data
 * feed of OxyPlot points per phase, one block of line, marker, label and tracker styling per
 * phase, and one block of layout, range, gridline and title settings per axis. A shared step table
 * is filled first, and the phase change handlers are wired last, only after every property field
 * holds its registered object.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Avalonia;
using OxyPlot.Series;
using System;
using System.Collections.Generic;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    public partial class CtErrorTrendGraph : GraphBase, IXYAxisGraph
    {


        /// <summary>
        /// Runs once per type, before the first instance is built or any static member is read. If
        /// any registration here throws, the runtime wraps it in a TypeInitializationException and
        /// the type stays unusable for the rest of the process, so every graph instance fails, not
        /// just one. Keeping all assignments in one body makes their order explicit, which the
        /// final handler setup depends on.
        /// </summary>
        static CtErrorTrendGraph()
        {
            // Six values in strictly descending order, from 10 down to 0.25. Neighbouring values
            // differ by a factor of 2, except 2.5 to 1, which is a factor of 2.5, so the whole
            // table spans a factor of 40. The array is static, so every graph instance shares it
            // and a change to one element is seen by all of them.
            ScalePoints = new double[] { 10, 5, 2.5, 1, 0.5, 0.25 };

            // A sequence of OxyPlot DataPoint values, each an X and a Y double, for the first
            // phase. Typing it as IEnumerable lets a caller bind any sequence, such as an array, a
            // list or an AvaloniaList. Because a setter lambda is passed, the property is
            // read-write; leaving the setter out would make it read-only to bindings.
            PhaseResults1Property = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>("PhaseResults1", o => o.PhaseResults1, (o, v) => o.PhaseResults1 = v);
            // The string name is what bindings and XAML look up, while the lambdas decide which
            // CLR property is actually read and written. The compiler cannot check one against the
            // other, so pairing this name with another phase's getter would silently route data to
            // the wrong line.
            PhaseResults2Property = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>("PhaseResults2", o => o.PhaseResults2, (o, v) => o.PhaseResults2 = v);
            // Each phase has its own property rather than one shared collection, so a binding can
            // replace one phase's points without touching the other two.
            PhaseResults3Property = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>("PhaseResults3", o => o.PhaseResults3, (o, v) => o.PhaseResults3 = v);

            // First of 22 styling options for phase one's series. Phases two and three repeat the
            // same names, types and order with only the digit changed, so a new option has to be
            // added to all three blocks to keep the phases configurable alike. This flag controls
            // whether the series gets a legend entry.
            SeriesPhase1RenderInLegendProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase1RenderInLegend", o => o.SeriesPhase1RenderInLegend, (o, val) => o.SeriesPhase1RenderInLegend = val);
            // Series title as a string; in OxyPlot it is the text shown in the legend and the
            // value of the {0} placeholder in tracker text.
            SeriesPhase1TitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase1Title", o => o.SeriesPhase1Title, (o, val) => o.SeriesPhase1Title = val);
            SeriesPhase1IsVisibleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase1IsVisible", o => o.SeriesPhase1IsVisible, (o, val) => o.SeriesPhase1IsVisible = val);
            // An OxyColor, OxyPlot's own ARGB colour type, not an Avalonia brush, so bound values
            // must already be OxyColor.
            SeriesPhase1BackgroundProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase1Background", o => o.SeriesPhase1Background, (o, val) => o.SeriesPhase1Background = val);
            // OxyPlot tracker text for this series. For a line series, {0} is the title, {2} the X
            // value and {4} the Y value; with title "L1" and Y 0.1234, the format "{0}: {4:0.00}"
            // shows "L1: 0.12".
            SeriesPhase1TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase1TrackerFormatString", o => o.SeriesPhase1TrackerFormatString, (o, val) => o.SeriesPhase1TrackerFormatString = val);
            // In OxyPlot, a tracker key picks one of several tracker templates defined on the plot
            // view by matching key text.
            SeriesPhase1TrackerKeyProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase1TrackerKey", o => o.SeriesPhase1TrackerKey, (o, val) => o.SeriesPhase1TrackerKey = val);
            // OxyPlot LineJoin value choosing how segments meet at each point: mitred, rounded or
            // bevelled.
            SeriesPhase1LineJoinProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>("SeriesPhase1LineJoin", o => o.SeriesPhase1LineJoin, (o, val) => o.SeriesPhase1LineJoin = val);
            // OxyPlot LineStyle for the series line itself. Values include Solid, Dash and Dot,
            // plus Automatic, which lets OxyPlot choose.
            SeriesPhase1LineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase1LineStyle", o => o.SeriesPhase1LineStyle, (o, val) => o.SeriesPhase1LineStyle = val);
            // OxyPlot LineLegendPosition: None, Start or End, placing a text label at the first or
            // last point of the line instead of only in the legend box.
            SeriesPhase1LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>("SeriesPhase1LineLegendPosition", o => o.SeriesPhase1LineLegendPosition, (o, val) => o.SeriesPhase1LineLegendPosition = val);
            SeriesPhase1MarkerFillProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase1MarkerFill", o => o.SeriesPhase1MarkerFill, (o, val) => o.SeriesPhase1MarkerFill = val);
            // An int, unlike the other marker options. In OxyPlot it is the number of points used
            // to approximate round marker outlines, so higher values give smoother circles at more
            // drawing cost.
            SeriesPhase1MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, int>("SeriesPhase1MarkerResolution", o => o.SeriesPhase1MarkerResolution, (o, val) => o.SeriesPhase1MarkerResolution = val);
            // Marker size in OxyPlot's device-independent units; it only shows when the marker
            // type is something other than None.
            SeriesPhase1MarkerSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase1MarkerSize", o => o.SeriesPhase1MarkerSize, (o, val) => o.SeriesPhase1MarkerSize = val);
            SeriesPhase1MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase1MarkerStroke", o => o.SeriesPhase1MarkerStroke, (o, val) => o.SeriesPhase1MarkerStroke = val);
            SeriesPhase1MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase1MarkerStrokeThickness", o => o.SeriesPhase1MarkerStrokeThickness, (o, val) => o.SeriesPhase1MarkerStrokeThickness = val);
            // OxyPlot MarkerType such as None, Circle, Square, Diamond or Triangle.
            SeriesPhase1MarkerTypeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>("SeriesPhase1MarkerType", o => o.SeriesPhase1MarkerType, (o, val) => o.SeriesPhase1MarkerType = val);
            // Thickness of the series line, separate from the marker outline thickness set just
            // above.
            SeriesPhase1StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase1StrokeThickness", o => o.SeriesPhase1StrokeThickness, (o, val) => o.SeriesPhase1StrokeThickness = val);
            SeriesPhase1LabelMarginProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase1LabelMargin", o => o.SeriesPhase1LabelMargin, (o, val) => o.SeriesPhase1LabelMargin = val);
            // OxyPlot point label text. For a line series {0} is X and {1} is Y, so "{1:0.00}"
            // turns a Y of 0.1234 into the label "0.12".
            SeriesPhase1LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase1LabelFormatString", o => o.SeriesPhase1LabelFormatString, (o, val) => o.SeriesPhase1LabelFormatString = val);
            // In OxyPlot a broken line bridges gaps where points are undefined or NaN. These three
            // options set its thickness, style and colour, and at thickness 0 no bridging line is
            // drawn.
            SeriesPhase1BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase1BrokenLineThickness", o => o.SeriesPhase1BrokenLineThickness, (o, val) => o.SeriesPhase1BrokenLineThickness = val);
            SeriesPhase1BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase1BrokenLineStyle", o => o.SeriesPhase1BrokenLineStyle, (o, val) => o.SeriesPhase1BrokenLineStyle = val);
            SeriesPhase1BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase1BrokenLineColor", o => o.SeriesPhase1BrokenLineColor, (o, val) => o.SeriesPhase1BrokenLineColor = val);
            // Main colour of the phase one line; the last of the 22 options in this block.
            SeriesPhase1ColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase1Color", o => o.SeriesPhase1Color, (o, val) => o.SeriesPhase1Color = val);

            // Phase two block: the same 22 options as phase one, in the same order, so the two
            // blocks can be compared line by line and a missing or mistyped option stands out.
            SeriesPhase2RenderInLegendProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase2RenderInLegend", o => o.SeriesPhase2RenderInLegend, (o, val) => o.SeriesPhase2RenderInLegend = val);
            // Title of the phase two series, the text shown for it in the legend and in tracker
            // {0} placeholders.
            SeriesPhase2TitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase2Title", o => o.SeriesPhase2Title, (o, val) => o.SeriesPhase2Title = val);
            SeriesPhase2IsVisibleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase2IsVisible", o => o.SeriesPhase2IsVisible, (o, val) => o.SeriesPhase2IsVisible = val);
            SeriesPhase2BackgroundProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase2Background", o => o.SeriesPhase2Background, (o, val) => o.SeriesPhase2Background = val);
            SeriesPhase2TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase2TrackerFormatString", o => o.SeriesPhase2TrackerFormatString, (o, val) => o.SeriesPhase2TrackerFormatString = val);
            SeriesPhase2TrackerKeyProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase2TrackerKey", o => o.SeriesPhase2TrackerKey, (o, val) => o.SeriesPhase2TrackerKey = val);
            SeriesPhase2LineJoinProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>("SeriesPhase2LineJoin", o => o.SeriesPhase2LineJoin, (o, val) => o.SeriesPhase2LineJoin = val);
            SeriesPhase2LineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase2LineStyle", o => o.SeriesPhase2LineStyle, (o, val) => o.SeriesPhase2LineStyle = val);
            SeriesPhase2LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>("SeriesPhase2LineLegendPosition", o => o.SeriesPhase2LineLegendPosition, (o, val) => o.SeriesPhase2LineLegendPosition = val);
            // Marker fill for phase two, an OxyColor like the other colour options here.
            SeriesPhase2MarkerFillProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase2MarkerFill", o => o.SeriesPhase2MarkerFill, (o, val) => o.SeriesPhase2MarkerFill = val);
            SeriesPhase2MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, int>("SeriesPhase2MarkerResolution", o => o.SeriesPhase2MarkerResolution, (o, val) => o.SeriesPhase2MarkerResolution = val);
            SeriesPhase2MarkerSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase2MarkerSize", o => o.SeriesPhase2MarkerSize, (o, val) => o.SeriesPhase2MarkerSize = val);
            SeriesPhase2MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase2MarkerStroke", o => o.SeriesPhase2MarkerStroke, (o, val) => o.SeriesPhase2MarkerStroke = val);
            SeriesPhase2MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase2MarkerStrokeThickness", o => o.SeriesPhase2MarkerStrokeThickness, (o, val) => o.SeriesPhase2MarkerStrokeThickness = val);
            SeriesPhase2MarkerTypeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>("SeriesPhase2MarkerType", o => o.SeriesPhase2MarkerType, (o, val) => o.SeriesPhase2MarkerType = val);
            SeriesPhase2StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase2StrokeThickness", o => o.SeriesPhase2StrokeThickness, (o, val) => o.SeriesPhase2StrokeThickness = val);
            SeriesPhase2LabelMarginProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase2LabelMargin", o => o.SeriesPhase2LabelMargin, (o, val) => o.SeriesPhase2LabelMargin = val);
            SeriesPhase2LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase2LabelFormatString", o => o.SeriesPhase2LabelFormatString, (o, val) => o.SeriesPhase2LabelFormatString = val);
            SeriesPhase2BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase2BrokenLineThickness", o => o.SeriesPhase2BrokenLineThickness, (o, val) => o.SeriesPhase2BrokenLineThickness = val);
            SeriesPhase2BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase2BrokenLineStyle", o => o.SeriesPhase2BrokenLineStyle, (o, val) => o.SeriesPhase2BrokenLineStyle = val);
            SeriesPhase2BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase2BrokenLineColor", o => o.SeriesPhase2BrokenLineColor, (o, val) => o.SeriesPhase2BrokenLineColor = val);
            // Main colour of the phase two line; closes the phase two block.
            SeriesPhase2ColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase2Color", o => o.SeriesPhase2Color, (o, val) => o.SeriesPhase2Color = val);

            // Phase three block, again mirroring phase one option for option and in the same
            // order.
            SeriesPhase3RenderInLegendProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase3RenderInLegend", o => o.SeriesPhase3RenderInLegend, (o, val) => o.SeriesPhase3RenderInLegend = val);
            SeriesPhase3TitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase3Title", o => o.SeriesPhase3Title, (o, val) => o.SeriesPhase3Title = val);
            SeriesPhase3IsVisibleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("SeriesPhase3IsVisible", o => o.SeriesPhase3IsVisible, (o, val) => o.SeriesPhase3IsVisible = val);
            SeriesPhase3BackgroundProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase3Background", o => o.SeriesPhase3Background, (o, val) => o.SeriesPhase3Background = val);
            SeriesPhase3TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase3TrackerFormatString", o => o.SeriesPhase3TrackerFormatString, (o, val) => o.SeriesPhase3TrackerFormatString = val);
            SeriesPhase3TrackerKeyProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase3TrackerKey", o => o.SeriesPhase3TrackerKey, (o, val) => o.SeriesPhase3TrackerKey = val);
            SeriesPhase3LineJoinProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>("SeriesPhase3LineJoin", o => o.SeriesPhase3LineJoin, (o, val) => o.SeriesPhase3LineJoin = val);
            // Phase three line dash pattern, independent of its broken line style set a few lines
            // below.
            SeriesPhase3LineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase3LineStyle", o => o.SeriesPhase3LineStyle, (o, val) => o.SeriesPhase3LineStyle = val);
            SeriesPhase3LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>("SeriesPhase3LineLegendPosition", o => o.SeriesPhase3LineLegendPosition, (o, val) => o.SeriesPhase3LineLegendPosition = val);
            SeriesPhase3MarkerFillProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase3MarkerFill", o => o.SeriesPhase3MarkerFill, (o, val) => o.SeriesPhase3MarkerFill = val);
            SeriesPhase3MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, int>("SeriesPhase3MarkerResolution", o => o.SeriesPhase3MarkerResolution, (o, val) => o.SeriesPhase3MarkerResolution = val);
            SeriesPhase3MarkerSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase3MarkerSize", o => o.SeriesPhase3MarkerSize, (o, val) => o.SeriesPhase3MarkerSize = val);
            SeriesPhase3MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase3MarkerStroke", o => o.SeriesPhase3MarkerStroke, (o, val) => o.SeriesPhase3MarkerStroke = val);
            SeriesPhase3MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase3MarkerStrokeThickness", o => o.SeriesPhase3MarkerStrokeThickness, (o, val) => o.SeriesPhase3MarkerStrokeThickness = val);
            SeriesPhase3MarkerTypeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>("SeriesPhase3MarkerType", o => o.SeriesPhase3MarkerType, (o, val) => o.SeriesPhase3MarkerType = val);
            SeriesPhase3StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase3StrokeThickness", o => o.SeriesPhase3StrokeThickness, (o, val) => o.SeriesPhase3StrokeThickness = val);
            SeriesPhase3LabelMarginProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase3LabelMargin", o => o.SeriesPhase3LabelMargin, (o, val) => o.SeriesPhase3LabelMargin = val);
            SeriesPhase3LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("SeriesPhase3LabelFormatString", o => o.SeriesPhase3LabelFormatString, (o, val) => o.SeriesPhase3LabelFormatString = val);
            SeriesPhase3BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("SeriesPhase3BrokenLineThickness", o => o.SeriesPhase3BrokenLineThickness, (o, val) => o.SeriesPhase3BrokenLineThickness = val);
            SeriesPhase3BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("SeriesPhase3BrokenLineStyle", o => o.SeriesPhase3BrokenLineStyle, (o, val) => o.SeriesPhase3BrokenLineStyle = val);
            SeriesPhase3BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase3BrokenLineColor", o => o.SeriesPhase3BrokenLineColor, (o, val) => o.SeriesPhase3BrokenLineColor = val);
            // Main colour of the phase three line; the last per-series registration before the
            // axis blocks begin.
            SeriesPhase3ColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("SeriesPhase3Color", o => o.SeriesPhase3Color, (o, val) => o.SeriesPhase3Color = val);

            // Horizontal axis block: 61 options, mirrored name for name and in the same order by
            // the vertical block. In OxyPlot, the two minimum step options put lower bounds on
            // automatically chosen tick spacing; a minimum major step of 1 keeps auto ticks at
            // least 1 unit apart when zoomed in.
            HorizontalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinimumMinorStep", o => o.HorizontalAxisMinimumMinorStep, (o, val) => o.HorizontalAxisMinimumMinorStep = val);
            HorizontalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinimumMajorStep", o => o.HorizontalAxisMinimumMajorStep, (o, val) => o.HorizontalAxisMinimumMajorStep = val);
            // In OxyPlot an axis Minimum or Maximum of NaN means "take it from the data". A number
            // fixes that end of the visible range until the user pans or zooms.
            HorizontalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinimum", o => o.HorizontalAxisMinimum, (o, val) => o.HorizontalAxisMinimum = val);
            // In OxyPlot, maximum and minimum range limit how far the visible span can grow or
            // shrink under zoom. For example, a minimum range of 2 keeps at least 2 units in view.
            HorizontalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMaximumRange", o => o.HorizontalAxisMaximumRange, (o, val) => o.HorizontalAxisMaximumRange = val);
            // In OxyPlot, padding is a fraction of the data range added beyond it. Data from 0 to
            // 10 with 0.1 padding at both ends is shown from -1 to 11.
            HorizontalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMaximumPadding", o => o.HorizontalAxisMaximumPadding, (o, val) => o.HorizontalAxisMaximumPadding = val);
            HorizontalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMaximum", o => o.HorizontalAxisMaximum, (o, val) => o.HorizontalAxisMaximum = val);
            HorizontalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMajorTickSize", o => o.HorizontalAxisMajorTickSize, (o, val) => o.HorizontalAxisMajorTickSize = val);
            // Fixed distance between major ticks in axis units. In OxyPlot, NaN leaves it to the
            // automatic choice driven by the interval length.
            HorizontalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMajorStep", o => o.HorizontalAxisMajorStep, (o, val) => o.HorizontalAxisMajorStep = val);
            HorizontalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMajorGridlineThickness", o => o.HorizontalAxisMajorGridlineThickness, (o, val) => o.HorizontalAxisMajorGridlineThickness = val);
            HorizontalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("HorizontalAxisMajorGridlineStyle", o => o.HorizontalAxisMajorGridlineStyle, (o, val) => o.HorizontalAxisMajorGridlineStyle = val);
            HorizontalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisMajorGridlineColor", o => o.HorizontalAxisMajorGridlineColor, (o, val) => o.HorizontalAxisMajorGridlineColor = val);
            // OxyPlot AxisLayer: BelowSeries or AboveSeries, deciding whether gridlines and ticks
            // are drawn under or over the plotted lines.
            HorizontalAxisLayerProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, AxisLayer>("HorizontalAxisLayer", o => o.HorizontalAxisLayer, (o, val) => o.HorizontalAxisLayer = val);
            // In OxyPlot a series is attached to an axis by matching key text, so two axes with
            // the same key are ambiguous to a series that names it.
            HorizontalAxisKeyProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisKey", o => o.HorizontalAxisKey, (o, val) => o.HorizontalAxisKey = val);
            HorizontalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinimumPadding", o => o.HorizontalAxisMinimumPadding, (o, val) => o.HorizontalAxisMinimumPadding = val);
            HorizontalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisIsZoomEnabled", o => o.HorizontalAxisIsZoomEnabled, (o, val) => o.HorizontalAxisIsZoomEnabled = val);
            HorizontalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisIsPanEnabled", o => o.HorizontalAxisIsPanEnabled, (o, val) => o.HorizontalAxisIsPanEnabled = val);
            HorizontalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisIsAxisVisible", o => o.HorizontalAxisIsAxisVisible, (o, val) => o.HorizontalAxisIsAxisVisible = val);
            // In OxyPlot, the target screen distance between major ticks when the step is
            // automatic. With 60 on an axis about 600 units long, roughly 10 intervals result.
            HorizontalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisIntervalLength", o => o.HorizontalAxisIntervalLength, (o, val) => o.HorizontalAxisIntervalLength = val);
            // In OxyPlot, axis values below the filter minimum or above the filter maximum are
            // skipped when series points are drawn.
            HorizontalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisFilterMinValue", o => o.HorizontalAxisFilterMinValue, (o, val) => o.HorizontalAxisFilterMinValue = val);
            HorizontalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisFilterMaxValue", o => o.HorizontalAxisFilterMaxValue, (o, val) => o.HorizontalAxisFilterMaxValue = val);
            // A delegate that OxyPlot calls per value, keeping values for which it returns true.
            // Since a delegate cannot be written as plain XAML text, it has to come from a binding
            // or code.
            HorizontalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, Func<double, bool>>("HorizontalAxisFilterFunction", o => o.HorizontalAxisFilterFunction, (o, val) => o.HorizontalAxisFilterFunction = val);
            // Axis values at which extra gridlines are drawn on top of the regular ones. For
            // example, an array holding 0 gives one emphasised line at zero.
            HorizontalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double[]>("HorizontalAxisExtraGridlines", o => o.HorizontalAxisExtraGridlines, (o, val) => o.HorizontalAxisExtraGridlines = val);
            HorizontalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisExtraGridlineThickness", o => o.HorizontalAxisExtraGridlineThickness, (o, val) => o.HorizontalAxisExtraGridlineThickness = val);
            HorizontalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("HorizontalAxisExtraGridlineStyle", o => o.HorizontalAxisExtraGridlineStyle, (o, val) => o.HorizontalAxisExtraGridlineStyle = val);
            // Smallest span the axis may show under zoom, the counterpart of the maximum range
            // registered above.
            HorizontalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinimumRange", o => o.HorizontalAxisMinimumRange, (o, val) => o.HorizontalAxisMinimumRange = val);
            HorizontalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("HorizontalAxisMinorGridlineStyle", o => o.HorizontalAxisMinorGridlineStyle, (o, val) => o.HorizontalAxisMinorGridlineStyle = val);
            HorizontalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisExtraGridlineColor", o => o.HorizontalAxisExtraGridlineColor, (o, val) => o.HorizontalAxisExtraGridlineColor = val);
            // In OxyPlot, shows large or small tick values as superscripted powers of ten instead
            // of E notation.
            HorizontalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisUseSuperExponentialFormat", o => o.HorizontalAxisUseSuperExponentialFormat, (o, val) => o.HorizontalAxisUseSuperExponentialFormat = val);
            // Unit text. OxyPlot combines it with the title through the title format string.
            HorizontalAxisUnitProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisUnit", o => o.HorizontalAxisUnit, (o, val) => o.HorizontalAxisUnit = val);
            // Where the title sits along the axis as a fraction from 0 to 1; 0.5 centres it.
            HorizontalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisTitlePosition", o => o.HorizontalAxisTitlePosition, (o, val) => o.HorizontalAxisTitlePosition = val);
            // In OxyPlot, {0} is the title and {1} the unit. The default "{0} [{1}]" with title
            // "Error" and unit "%" renders "Error [%]".
            HorizontalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisTitleFormatString", o => o.HorizontalAxisTitleFormatString, (o, val) => o.HorizontalAxisTitleFormatString = val);
            // A double because OxyPlot font weights are numbers: 400 is normal and 700 is bold.
            HorizontalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisTitleFontWeight", o => o.HorizontalAxisTitleFontWeight, (o, val) => o.HorizontalAxisTitleFontWeight = val);
            HorizontalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisTitleFontSize", o => o.HorizontalAxisTitleFontSize, (o, val) => o.HorizontalAxisTitleFontSize = val);
            HorizontalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisTitleFont", o => o.HorizontalAxisTitleFont, (o, val) => o.HorizontalAxisTitleFont = val);
            HorizontalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisTitleColor", o => o.HorizontalAxisTitleColor, (o, val) => o.HorizontalAxisTitleColor = val);
            // In OxyPlot, the fraction of the axis length the title may use before it is cut off;
            // it takes effect together with the clip title flag.
            HorizontalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisTitleClippingLength", o => o.HorizontalAxisTitleClippingLength, (o, val) => o.HorizontalAxisTitleClippingLength = val);
            HorizontalAxisTitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisTitle", o => o.HorizontalAxisTitle, (o, val) => o.HorizontalAxisTitle = val);
            HorizontalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisTicklineColor", o => o.HorizontalAxisTicklineColor, (o, val) => o.HorizontalAxisTicklineColor = val);
            HorizontalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisMinorGridlineColor", o => o.HorizontalAxisMinorGridlineColor, (o, val) => o.HorizontalAxisMinorGridlineColor = val);
            // OxyPlot TickStyle: None, Inside, Outside or Crossing, relative to the axis line.
            HorizontalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, TickStyle>("HorizontalAxisTickStyle", o => o.HorizontalAxisTickStyle, (o, val) => o.HorizontalAxisTickStyle = val);
            // In OxyPlot, start and end positions are fractions from 0 to 1 of the plot area. 0
            // and 1 fill it, 0 and 0.5 use half, and 1 and 0 reverse the axis direction.
            HorizontalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisStartPosition", o => o.HorizontalAxisStartPosition, (o, val) => o.HorizontalAxisStartPosition = val);
            // In OxyPlot, an int tier that stacks several axes sharing the same edge; tier 0 sits
            // closest to the plot area.
            HorizontalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, int>("HorizontalAxisPositionTier", o => o.HorizontalAxisPositionTier, (o, val) => o.HorizontalAxisPositionTier = val);
            HorizontalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisPositionAtZeroCrossing", o => o.HorizontalAxisPositionAtZeroCrossing, (o, val) => o.HorizontalAxisPositionAtZeroCrossing = val);
            // OxyPlot AxisPosition: Left, Right, Top, Bottom, All or None. The type itself allows
            // any edge, so the "Horizontal" name is not enforced by this value.
            HorizontalAxisPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, AxisPosition>("HorizontalAxisPosition", o => o.HorizontalAxisPosition, (o, val) => o.HorizontalAxisPosition = val);
            HorizontalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinorTickSize", o => o.HorizontalAxisMinorTickSize, (o, val) => o.HorizontalAxisMinorTickSize = val);
            HorizontalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisMinorTicklineColor", o => o.HorizontalAxisMinorTicklineColor, (o, val) => o.HorizontalAxisMinorTicklineColor = val);
            HorizontalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinorStep", o => o.HorizontalAxisMinorStep, (o, val) => o.HorizontalAxisMinorStep = val);
            HorizontalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisMinorGridlineThickness", o => o.HorizontalAxisMinorGridlineThickness, (o, val) => o.HorizontalAxisMinorGridlineThickness = val);
            // Number format for tick labels. With "0.0", the value 10 is labelled "10.0" and 2.5
            // is labelled "2.5".
            HorizontalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("HorizontalAxisStringFormat", o => o.HorizontalAxisStringFormat, (o, val) => o.HorizontalAxisStringFormat = val);
            HorizontalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisEndPosition", o => o.HorizontalAxisEndPosition, (o, val) => o.HorizontalAxisEndPosition = val);
            // In OxyPlot, keeps this axis's gridlines within the span covered by the crossing
            // axis.
            HorizontalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisCropGridlines", o => o.HorizontalAxisCropGridlines, (o, val) => o.HorizontalAxisCropGridlines = val);
            // Hard limits that pan and zoom can never pass, unlike the plain minimum and maximum,
            // which only set the initial view.
            HorizontalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAbsoluteMaximum", o => o.HorizontalAxisAbsoluteMaximum, (o, val) => o.HorizontalAxisAbsoluteMaximum = val);
            HorizontalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAbsoluteMinimum", o => o.HorizontalAxisAbsoluteMinimum, (o, val) => o.HorizontalAxisAbsoluteMinimum = val);
            // Tick label rotation in degrees.
            HorizontalAxisAngleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAngle", o => o.HorizontalAxisAngle, (o, val) => o.HorizontalAxisAngle = val);
            // In OxyPlot, the gap between the tick labels and the axis title; the next option
            // offsets the whole axis from the plot area.
            HorizontalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAxisTitleDistance", o => o.HorizontalAxisAxisTitleDistance, (o, val) => o.HorizontalAxisAxisTitleDistance = val);
            HorizontalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAxisDistance", o => o.HorizontalAxisAxisDistance, (o, val) => o.HorizontalAxisAxisDistance = val);
            HorizontalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("HorizontalAxisAxislineColor", o => o.HorizontalAxisAxislineColor, (o, val) => o.HorizontalAxisAxislineColor = val);
            HorizontalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("HorizontalAxisAxislineStyle", o => o.HorizontalAxisAxislineStyle, (o, val) => o.HorizontalAxisAxislineStyle = val);
            HorizontalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAxislineThickness", o => o.HorizontalAxisAxislineThickness, (o, val) => o.HorizontalAxisAxislineThickness = val);
            // Turns on cutting the title at the clipping length registered above.
            HorizontalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("HorizontalAxisClipTitle", o => o.HorizontalAxisClipTitle, (o, val) => o.HorizontalAxisClipTitle = val);
            // Gap between tick marks and their labels; the last horizontal axis registration.
            HorizontalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("HorizontalAxisAxisTickToLabelDistance", o => o.HorizontalAxisAxisTickToLabelDistance, (o, val) => o.HorizontalAxisAxisTickToLabelDistance = val);

            // Vertical axis block: the same 61 options as the horizontal block, in the same order.
            // These minimum steps bound automatic tick spacing for the vertical direction only.
            VerticalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinimumMinorStep", o => o.VerticalAxisMinimumMinorStep, (o, val) => o.VerticalAxisMinimumMinorStep = val);
            VerticalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinimumMajorStep", o => o.VerticalAxisMinimumMajorStep, (o, val) => o.VerticalAxisMinimumMajorStep = val);
            // Lower end of the vertical view. In OxyPlot, NaN takes it from the plotted points of
            // all three phases.
            VerticalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinimum", o => o.VerticalAxisMinimum, (o, val) => o.VerticalAxisMinimum = val);
            VerticalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMaximumRange", o => o.VerticalAxisMaximumRange, (o, val) => o.VerticalAxisMaximumRange = val);
            // Fractional padding above the vertical data. With data from -0.5 to 0.5 and padding
            // 0.1, the top moves to 0.6.
            VerticalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMaximumPadding", o => o.VerticalAxisMaximumPadding, (o, val) => o.VerticalAxisMaximumPadding = val);
            VerticalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMaximum", o => o.VerticalAxisMaximum, (o, val) => o.VerticalAxisMaximum = val);
            VerticalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMajorTickSize", o => o.VerticalAxisMajorTickSize, (o, val) => o.VerticalAxisMajorTickSize = val);
            // Fixed vertical major step in axis units; in OxyPlot, NaN leaves the choice
            // automatic.
            VerticalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMajorStep", o => o.VerticalAxisMajorStep, (o, val) => o.VerticalAxisMajorStep = val);
            VerticalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMajorGridlineThickness", o => o.VerticalAxisMajorGridlineThickness, (o, val) => o.VerticalAxisMajorGridlineThickness = val);
            VerticalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("VerticalAxisMajorGridlineStyle", o => o.VerticalAxisMajorGridlineStyle, (o, val) => o.VerticalAxisMajorGridlineStyle = val);
            VerticalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisMajorGridlineColor", o => o.VerticalAxisMajorGridlineColor, (o, val) => o.VerticalAxisMajorGridlineColor = val);
            VerticalAxisLayerProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, AxisLayer>("VerticalAxisLayer", o => o.VerticalAxisLayer, (o, val) => o.VerticalAxisLayer = val);
            VerticalAxisKeyProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisKey", o => o.VerticalAxisKey, (o, val) => o.VerticalAxisKey = val);
            VerticalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinimumPadding", o => o.VerticalAxisMinimumPadding, (o, val) => o.VerticalAxisMinimumPadding = val);
            VerticalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisIsZoomEnabled", o => o.VerticalAxisIsZoomEnabled, (o, val) => o.VerticalAxisIsZoomEnabled = val);
            VerticalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisIsPanEnabled", o => o.VerticalAxisIsPanEnabled, (o, val) => o.VerticalAxisIsPanEnabled = val);
            VerticalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisIsAxisVisible", o => o.VerticalAxisIsAxisVisible, (o, val) => o.VerticalAxisIsAxisVisible = val);
            VerticalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisIntervalLength", o => o.VerticalAxisIntervalLength, (o, val) => o.VerticalAxisIntervalLength = val);
            VerticalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisFilterMinValue", o => o.VerticalAxisFilterMinValue, (o, val) => o.VerticalAxisFilterMinValue = val);
            VerticalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisFilterMaxValue", o => o.VerticalAxisFilterMaxValue, (o, val) => o.VerticalAxisFilterMaxValue = val);
            // Vertical value filter delegate. It can only be supplied through a binding or code,
            // never as literal XAML text.
            VerticalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, Func<double, bool>>("VerticalAxisFilterFunction", o => o.VerticalAxisFilterFunction, (o, val) => o.VerticalAxisFilterFunction = val);
            // Vertical values that get extra gridlines. An array holding, say, -1 and 1 draws two
            // lines bounding a band.
            VerticalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double[]>("VerticalAxisExtraGridlines", o => o.VerticalAxisExtraGridlines, (o, val) => o.VerticalAxisExtraGridlines = val);
            VerticalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisExtraGridlineThickness", o => o.VerticalAxisExtraGridlineThickness, (o, val) => o.VerticalAxisExtraGridlineThickness = val);
            VerticalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("VerticalAxisExtraGridlineStyle", o => o.VerticalAxisExtraGridlineStyle, (o, val) => o.VerticalAxisExtraGridlineStyle = val);
            VerticalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinimumRange", o => o.VerticalAxisMinimumRange, (o, val) => o.VerticalAxisMinimumRange = val);
            VerticalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("VerticalAxisMinorGridlineStyle", o => o.VerticalAxisMinorGridlineStyle, (o, val) => o.VerticalAxisMinorGridlineStyle = val);
            VerticalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisExtraGridlineColor", o => o.VerticalAxisExtraGridlineColor, (o, val) => o.VerticalAxisExtraGridlineColor = val);
            VerticalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisUseSuperExponentialFormat", o => o.VerticalAxisUseSuperExponentialFormat, (o, val) => o.VerticalAxisUseSuperExponentialFormat = val);
            VerticalAxisUnitProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisUnit", o => o.VerticalAxisUnit, (o, val) => o.VerticalAxisUnit = val);
            VerticalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisTitlePosition", o => o.VerticalAxisTitlePosition, (o, val) => o.VerticalAxisTitlePosition = val);
            // Combines the vertical title and unit: {0} is the title and {1} the unit.
            VerticalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisTitleFormatString", o => o.VerticalAxisTitleFormatString, (o, val) => o.VerticalAxisTitleFormatString = val);
            VerticalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisTitleFontWeight", o => o.VerticalAxisTitleFontWeight, (o, val) => o.VerticalAxisTitleFontWeight = val);
            VerticalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisTitleFontSize", o => o.VerticalAxisTitleFontSize, (o, val) => o.VerticalAxisTitleFontSize = val);
            VerticalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisTitleFont", o => o.VerticalAxisTitleFont, (o, val) => o.VerticalAxisTitleFont = val);
            VerticalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisTitleColor", o => o.VerticalAxisTitleColor, (o, val) => o.VerticalAxisTitleColor = val);
            VerticalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisTitleClippingLength", o => o.VerticalAxisTitleClippingLength, (o, val) => o.VerticalAxisTitleClippingLength = val);
            VerticalAxisTitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisTitle", o => o.VerticalAxisTitle, (o, val) => o.VerticalAxisTitle = val);
            VerticalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisTicklineColor", o => o.VerticalAxisTicklineColor, (o, val) => o.VerticalAxisTicklineColor = val);
            VerticalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisMinorGridlineColor", o => o.VerticalAxisMinorGridlineColor, (o, val) => o.VerticalAxisMinorGridlineColor = val);
            // OxyPlot TickStyle for the vertical axis, independent of the horizontal one.
            VerticalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, TickStyle>("VerticalAxisTickStyle", o => o.VerticalAxisTickStyle, (o, val) => o.VerticalAxisTickStyle = val);
            VerticalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisStartPosition", o => o.VerticalAxisStartPosition, (o, val) => o.VerticalAxisStartPosition = val);
            VerticalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, int>("VerticalAxisPositionTier", o => o.VerticalAxisPositionTier, (o, val) => o.VerticalAxisPositionTier = val);
            VerticalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisPositionAtZeroCrossing", o => o.VerticalAxisPositionAtZeroCrossing, (o, val) => o.VerticalAxisPositionAtZeroCrossing = val);
            // Edge for the vertical axis; any AxisPosition value is accepted here.
            VerticalAxisPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, AxisPosition>("VerticalAxisPosition", o => o.VerticalAxisPosition, (o, val) => o.VerticalAxisPosition = val);
            VerticalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinorTickSize", o => o.VerticalAxisMinorTickSize, (o, val) => o.VerticalAxisMinorTickSize = val);
            VerticalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisMinorTicklineColor", o => o.VerticalAxisMinorTicklineColor, (o, val) => o.VerticalAxisMinorTicklineColor = val);
            VerticalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinorStep", o => o.VerticalAxisMinorStep, (o, val) => o.VerticalAxisMinorStep = val);
            VerticalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisMinorGridlineThickness", o => o.VerticalAxisMinorGridlineThickness, (o, val) => o.VerticalAxisMinorGridlineThickness = val);
            VerticalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, string>("VerticalAxisStringFormat", o => o.VerticalAxisStringFormat, (o, val) => o.VerticalAxisStringFormat = val);
            // With start 0 and end 1 the vertical axis fills the plot height; swapping them turns
            // it upside down.
            VerticalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisEndPosition", o => o.VerticalAxisEndPosition, (o, val) => o.VerticalAxisEndPosition = val);
            VerticalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisCropGridlines", o => o.VerticalAxisCropGridlines, (o, val) => o.VerticalAxisCropGridlines = val);
            VerticalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAbsoluteMaximum", o => o.VerticalAxisAbsoluteMaximum, (o, val) => o.VerticalAxisAbsoluteMaximum = val);
            // Vertical hard lower limit that panning and zooming cannot cross.
            VerticalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAbsoluteMinimum", o => o.VerticalAxisAbsoluteMinimum, (o, val) => o.VerticalAxisAbsoluteMinimum = val);
            VerticalAxisAngleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAngle", o => o.VerticalAxisAngle, (o, val) => o.VerticalAxisAngle = val);
            VerticalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAxisTitleDistance", o => o.VerticalAxisAxisTitleDistance, (o, val) => o.VerticalAxisAxisTitleDistance = val);
            VerticalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAxisDistance", o => o.VerticalAxisAxisDistance, (o, val) => o.VerticalAxisAxisDistance = val);
            VerticalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>("VerticalAxisAxislineColor", o => o.VerticalAxisAxislineColor, (o, val) => o.VerticalAxisAxislineColor = val);
            VerticalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>("VerticalAxisAxislineStyle", o => o.VerticalAxisAxislineStyle, (o, val) => o.VerticalAxisAxislineStyle = val);
            VerticalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAxislineThickness", o => o.VerticalAxisAxislineThickness, (o, val) => o.VerticalAxisAxislineThickness = val);
            VerticalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, bool>("VerticalAxisClipTitle", o => o.VerticalAxisClipTitle, (o, val) => o.VerticalAxisClipTitle = val);
            // The last registration. The phase change handlers set up next rely on every property
            // field above already being assigned, so a new property must be registered above this
            // point.
            VerticalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<CtErrorTrendGraph, double>("VerticalAxisAxisTickToLabelDistance", o => o.VerticalAxisAxisTickToLabelDistance, (o, val) => o.VerticalAxisAxisTickToLabelDistance = val);

            /// WARNING: Must be called after all static property have been created
            InitPhaseChangeHandlers();
        }
    }
}
