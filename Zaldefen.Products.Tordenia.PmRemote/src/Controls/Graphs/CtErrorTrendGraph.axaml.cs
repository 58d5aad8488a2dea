/*
 * Publishes the parts of an OxyPlot model as Avalonia direct properties so that XAML and bindings
 * can reach them: three phase result sets, three line series and two axes. The result-set
 * registrations store their values in private backing fields on the control. Every series and axis
 * registration pairs a name with a getter and a setter lambda that forward straight to a property
 * of an OxyPlot object, so the value lives on that series or axis rather than in the control. The
 * axis forwarders look up their target by index in the inherited Axes collection every time they
 * run, so both axes must be in place, in that order, before any axis property is read or set,
 * including while XAML is loading. ScalePoints is a fixed list shared by every instance.
 */
using System.Collections.Generic;

using Zaldefen.Mvvm.Collections;
using Avalonia;
using Avalonia.Controls;

using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;

using Zaldefen.Mvvm;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public partial class CtErrorTrendGraph : GraphBase, IXYAxisGraph {
    #region Result Collections

    /// <summary>
    /// Direct property for the first phase's results, registered under the name PhaseResults1. The
    /// getter and setter only read and write __PhaseResults1 on the instance passed in, so setting
    /// it replaces the stored reference and runs no other logic in this class.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, IEnumerable<DataPoint>> PhaseResults1Property
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>(nameof(PhaseResults1), g => g.__PhaseResults1, (g, v) => g.__PhaseResults1 = v);

    /// <summary>
    /// Holds the first phase's result sequence. It is null until something sets it. The setter
    /// keeps the caller's reference rather than a copy, so a lazy query is run again on each
    /// enumeration, and later edits to a list show up the next time it is read.
    /// </summary>
    private IEnumerable<DataPoint> __PhaseResults1;

    /// <summary>
    /// Follows the same pattern as the first phase for the second phase's results. It touches only
    /// __PhaseResults2, so setting one phase never changes another.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, IEnumerable<DataPoint>> PhaseResults2Property
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>(nameof(PhaseResults2), g => g.__PhaseResults2, (g, v) => g.__PhaseResults2 = v);

    /// <summary>
    /// Second phase's result sequence. It holds the caller's reference as given and is null until
    /// it is set.
    /// </summary>
    private IEnumerable<DataPoint> __PhaseResults2;

    /// <summary>
    /// Third phase's results, forwarded to __PhaseResults3 in the same way as the other two.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, IEnumerable<DataPoint>> PhaseResults3Property
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, IEnumerable<DataPoint>>(nameof(PhaseResults3), g => g.__PhaseResults3, (g, v) => g.__PhaseResults3 = v);

    /// <summary>
    /// Third phase's result sequence. The caller owns it, and it is null until it is assigned.
    /// </summary>
    private IEnumerable<DataPoint> __PhaseResults3;

    #endregion

    #region Series 1

    /// <summary>
    /// Each property in this block forwards to the matching LineSeries member of __SeriesPhase1 on
    /// the instance passed in. Nothing is cached, so a read always returns the series' current
    /// value, and that series object must exist before XAML or a binding touches any of these.
    /// RenderInLegend set to false leaves this phase out of the legend while its line is still
    /// drawn.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase1RenderInLegendProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.RenderInLegend), g => g.__SeriesPhase1.RenderInLegend, (g, v) => g.__SeriesPhase1.RenderInLegend = v);

    /// <summary>
    /// The series title. OxyPlot shows it in the legend entry and in the tracker, and uses it as
    /// the text placed beside the line when LineLegendPosition is not None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase1TitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.Title), g => g.__SeriesPhase1.Title, (g, v) => g.__SeriesPhase1.Title = v);

    /// <summary>
    /// Setting this to false hides the line and its markers, but the series stays in the model, so
    /// setting it back to true shows it again without adding anything.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase1IsVisibleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.IsVisible), g => g.__SeriesPhase1.IsVisible, (g, v) => g.__SeriesPhase1.IsVisible = v);

    /// <summary>
    /// Fill colour that the series paints behind its own area. It is independent of Color, which
    /// paints the line itself.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase1BackgroundProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Background), g => g.__SeriesPhase1.Background, (g, v) => g.__SeriesPhase1.Background = v);

    /// <summary>
    /// Format used for the tracker popup. OxyPlot fills positional placeholders with the series
    /// title, the axis titles and the hit point's coordinates. For example, "{0}: {4:0.00}" shows
    /// the title and the vertical value to two decimals.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase1TrackerFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerFormatString), g => g.__SeriesPhase1.TrackerFormatString, (g, v) => g.__SeriesPhase1.TrackerFormatString = v);

    /// <summary>
    /// Selects which tracker template the hosting plot view uses for this series. When it is left
    /// unset, the view's default tracker is used.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase1TrackerKeyProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerKey), g => g.__SeriesPhase1.TrackerKey, (g, v) => g.__SeriesPhase1.TrackerKey = v);

    /// <summary>
    /// How consecutive segments meet at each data point (miter, round or bevel). The difference is
    /// mostly visible on thick strokes with sharp turns.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineJoin> SeriesPhase1LineJoinProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>(nameof(LineSeries.LineJoin), g => g.__SeriesPhase1.LineJoin, (g, v) => g.__SeriesPhase1.LineJoin = v);

    /// <summary>
    /// Dash pattern of the main line. LineStyle.None draws no connecting line, which leaves only
    /// markers if MarkerType is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase1LineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.LineStyle), g => g.__SeriesPhase1.LineStyle, (g, v) => g.__SeriesPhase1.LineStyle = v);

    /// <summary>
    /// Places the series title next to the first or last point of the line, so a phase can be
    /// labelled directly on the chart. None leaves that text out.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineLegendPosition> SeriesPhase1LineLegendPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>(nameof(LineSeries.LineLegendPosition), g => g.__SeriesPhase1.LineLegendPosition, (g, v) => g.__SeriesPhase1.LineLegendPosition = v);

    /// <summary>
    /// Interior colour of each point marker. It has no visible effect while MarkerType is None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase1MarkerFillProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerFill), g => g.__SeriesPhase1.MarkerFill, (g, v) => g.__SeriesPhase1.MarkerFill = v);

    public static readonly DirectProperty<CtErrorTrendGraph, int> SeriesPhase1MarkerResolutionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, int>(nameof(LineSeries.MarkerResolution), g => g.__SeriesPhase1.MarkerResolution, (g, v) => g.__SeriesPhase1.MarkerResolution = v);

    /// <summary>
    /// Size of each point marker. Like the other marker settings it has no effect until MarkerType
    /// names a shape.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase1MarkerSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerSize), g => g.__SeriesPhase1.MarkerSize, (g, v) => g.__SeriesPhase1.MarkerSize = v);

    /// <summary>
    /// Outline colour of the markers. It is drawn with MarkerStrokeThickness, so a thickness of 0
    /// hides it whatever the colour.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase1MarkerStrokeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerStroke), g => g.__SeriesPhase1.MarkerStroke, (g, v) => g.__SeriesPhase1.MarkerStroke = v);

    /// <summary>
    /// Outline thickness of the markers. A value of 0 removes the outline and leaves only the
    /// MarkerFill interior.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase1MarkerStrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerStrokeThickness), g => g.__SeriesPhase1.MarkerStrokeThickness, (g, v) => g.__SeriesPhase1.MarkerStrokeThickness = v);

    /// <summary>
    /// Marker shape. The LineSeries default is None, which means the fill, stroke, size and
    /// resolution settings above change nothing until a shape is chosen.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, MarkerType> SeriesPhase1MarkerTypeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>(nameof(LineSeries.MarkerType), g => g.__SeriesPhase1.MarkerType, (g, v) => g.__SeriesPhase1.MarkerType = v);

    /// <summary>
    /// Thickness of the line itself. A value of 0 hides the line while the markers stay visible.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase1StrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.StrokeThickness), g => g.__SeriesPhase1.StrokeThickness, (g, v) => g.__SeriesPhase1.StrokeThickness = v);

    /// <summary>
    /// Gap between a data point and its text label. It is used only when LabelFormatString is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase1LabelMarginProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.LabelMargin), g => g.__SeriesPhase1.LabelMargin, (g, v) => g.__SeriesPhase1.LabelMargin = v);

    /// <summary>
    /// When this is set, OxyPlot draws a text label at every point, formatted with this string and
    /// offset by LabelMargin.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase1LabelFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.LabelFormatString), g => g.__SeriesPhase1.LabelFormatString, (g, v) => g.__SeriesPhase1.LabelFormatString = v);

    /// <summary>
    /// Thickness of the connector that bridges a gap where an invalid point, such as
    /// DataPoint.Undefined, splits the line into separate runs.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase1BrokenLineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.BrokenLineThickness), g => g.__SeriesPhase1.BrokenLineThickness, (g, v) => g.__SeriesPhase1.BrokenLineThickness = v);

    /// <summary>
    /// Dash pattern for those gap connectors. It is independent of LineStyle, so gaps can be drawn
    /// dotted under a solid line.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase1BrokenLineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.BrokenLineStyle), g => g.__SeriesPhase1.BrokenLineStyle, (g, v) => g.__SeriesPhase1.BrokenLineStyle = v);

    /// <summary>
    /// Colour of the gap connectors. It is kept separate from Color so that a bridged gap can be
    /// told apart from measured segments.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase1BrokenLineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.BrokenLineColor), g => g.__SeriesPhase1.BrokenLineColor, (g, v) => g.__SeriesPhase1.BrokenLineColor = v);

    /// <summary>
    /// Line colour. The LineSeries default is automatic, which lets the model pick a palette colour
    /// by series order, so setting an explicit value fixes this phase's colour regardless of order.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase1ColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Color), g => g.__SeriesPhase1.Color, (g, v) => g.__SeriesPhase1.Color = v);

    #endregion

    #region Series 2

    /// <summary>
    /// Mirrors the phase-one block, but every accessor targets __SeriesPhase2, so styling the three
    /// phases alike means setting each block separately. RenderInLegend set to false removes only
    /// this phase's legend entry.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase2RenderInLegendProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.RenderInLegend), g => g.__SeriesPhase2.RenderInLegend, (g, v) => g.__SeriesPhase2.RenderInLegend = v);

    /// <summary>
    /// Title for the second phase. It is the only text that separates this phase from the others in
    /// the legend and the tracker.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase2TitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.Title), g => g.__SeriesPhase2.Title, (g, v) => g.__SeriesPhase2.Title = v);

    /// <summary>
    /// Hides or shows only the second phase. The other two series and both axes are unaffected, and
    /// the axes still scale to whatever is visible.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase2IsVisibleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.IsVisible), g => g.__SeriesPhase2.IsVisible, (g, v) => g.__SeriesPhase2.IsVisible = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase2BackgroundProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Background), g => g.__SeriesPhase2.Background, (g, v) => g.__SeriesPhase2.Background = v);

    /// <summary>
    /// Tracker format for the second phase. It is set separately from the phase-one string, so the
    /// popups differ unless both are given the same format.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase2TrackerFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerFormatString), g => g.__SeriesPhase2.TrackerFormatString, (g, v) => g.__SeriesPhase2.TrackerFormatString = v);

    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase2TrackerKeyProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerKey), g => g.__SeriesPhase2.TrackerKey, (g, v) => g.__SeriesPhase2.TrackerKey = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineJoin> SeriesPhase2LineJoinProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>(nameof(LineSeries.LineJoin), g => g.__SeriesPhase2.LineJoin, (g, v) => g.__SeriesPhase2.LineJoin = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase2LineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.LineStyle), g => g.__SeriesPhase2.LineStyle, (g, v) => g.__SeriesPhase2.LineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineLegendPosition> SeriesPhase2LineLegendPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>(nameof(LineSeries.LineLegendPosition), g => g.__SeriesPhase2.LineLegendPosition, (g, v) => g.__SeriesPhase2.LineLegendPosition = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase2MarkerFillProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerFill), g => g.__SeriesPhase2.MarkerFill, (g, v) => g.__SeriesPhase2.MarkerFill = v);

    public static readonly DirectProperty<CtErrorTrendGraph, int> SeriesPhase2MarkerResolutionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, int>(nameof(LineSeries.MarkerResolution), g => g.__SeriesPhase2.MarkerResolution, (g, v) => g.__SeriesPhase2.MarkerResolution = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase2MarkerSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerSize), g => g.__SeriesPhase2.MarkerSize, (g, v) => g.__SeriesPhase2.MarkerSize = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase2MarkerStrokeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerStroke), g => g.__SeriesPhase2.MarkerStroke, (g, v) => g.__SeriesPhase2.MarkerStroke = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase2MarkerStrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerStrokeThickness), g => g.__SeriesPhase2.MarkerStrokeThickness, (g, v) => g.__SeriesPhase2.MarkerStrokeThickness = v);

    /// <summary>
    /// Marker shape for the second phase. Choosing a different shape per phase keeps overlapping
    /// points readable where the lines cross.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, MarkerType> SeriesPhase2MarkerTypeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>(nameof(LineSeries.MarkerType), g => g.__SeriesPhase2.MarkerType, (g, v) => g.__SeriesPhase2.MarkerType = v);

    /// <summary>
    /// Line thickness for the second phase. A value of 0 leaves markers only.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase2StrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.StrokeThickness), g => g.__SeriesPhase2.StrokeThickness, (g, v) => g.__SeriesPhase2.StrokeThickness = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase2LabelMarginProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.LabelMargin), g => g.__SeriesPhase2.LabelMargin, (g, v) => g.__SeriesPhase2.LabelMargin = v);

    /// <summary>
    /// Per-point label format for the second phase. Labels are drawn only when this is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase2LabelFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.LabelFormatString), g => g.__SeriesPhase2.LabelFormatString, (g, v) => g.__SeriesPhase2.LabelFormatString = v);

    /// <summary>
    /// Gap-connector thickness for the second phase's invalid-point breaks.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase2BrokenLineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.BrokenLineThickness), g => g.__SeriesPhase2.BrokenLineThickness, (g, v) => g.__SeriesPhase2.BrokenLineThickness = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase2BrokenLineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.BrokenLineStyle), g => g.__SeriesPhase2.BrokenLineStyle, (g, v) => g.__SeriesPhase2.BrokenLineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase2BrokenLineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.BrokenLineColor), g => g.__SeriesPhase2.BrokenLineColor, (g, v) => g.__SeriesPhase2.BrokenLineColor = v);

    /// <summary>
    /// Explicit line colour for the second phase. It overrides the palette colour the model would
    /// otherwise assign by series order.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase2ColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Color), g => g.__SeriesPhase2.Color, (g, v) => g.__SeriesPhase2.Color = v);

    #endregion

    #region Series 3

    /// <summary>
    /// Third-phase block with the same members, forwarding to __SeriesPhase3. Nothing here reaches
    /// the first two series. RenderInLegend set to false drops only this legend entry.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase3RenderInLegendProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.RenderInLegend), g => g.__SeriesPhase3.RenderInLegend, (g, v) => g.__SeriesPhase3.RenderInLegend = v);

    /// <summary>
    /// Title for the third phase, shown in the legend, in the tracker and beside the line when
    /// LineLegendPosition is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase3TitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.Title), g => g.__SeriesPhase3.Title, (g, v) => g.__SeriesPhase3.Title = v);

    /// <summary>
    /// Visibility of the third phase alone. Hiding it keeps the series in the model, so its styling
    /// is kept for when it is shown again.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> SeriesPhase3IsVisibleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LineSeries.IsVisible), g => g.__SeriesPhase3.IsVisible, (g, v) => g.__SeriesPhase3.IsVisible = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase3BackgroundProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Background), g => g.__SeriesPhase3.Background, (g, v) => g.__SeriesPhase3.Background = v);

    /// <summary>
    /// Tracker format for the third phase. The same positional placeholders apply as for the other
    /// phases.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase3TrackerFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerFormatString), g => g.__SeriesPhase3.TrackerFormatString, (g, v) => g.__SeriesPhase3.TrackerFormatString = v);

    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase3TrackerKeyProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.TrackerKey), g => g.__SeriesPhase3.TrackerKey, (g, v) => g.__SeriesPhase3.TrackerKey = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineJoin> SeriesPhase3LineJoinProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineJoin>(nameof(LineSeries.LineJoin), g => g.__SeriesPhase3.LineJoin, (g, v) => g.__SeriesPhase3.LineJoin = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase3LineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.LineStyle), g => g.__SeriesPhase3.LineStyle, (g, v) => g.__SeriesPhase3.LineStyle = v);

    /// <summary>
    /// Places the third phase's title at the line's start or end. This is useful when the legend is
    /// hidden through RenderInLegend.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineLegendPosition> SeriesPhase3LineLegendPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineLegendPosition>(nameof(LineSeries.LineLegendPosition), g => g.__SeriesPhase3.LineLegendPosition, (g, v) => g.__SeriesPhase3.LineLegendPosition = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase3MarkerFillProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerFill), g => g.__SeriesPhase3.MarkerFill, (g, v) => g.__SeriesPhase3.MarkerFill = v);

    public static readonly DirectProperty<CtErrorTrendGraph, int> SeriesPhase3MarkerResolutionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, int>(nameof(LineSeries.MarkerResolution), g => g.__SeriesPhase3.MarkerResolution, (g, v) => g.__SeriesPhase3.MarkerResolution = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase3MarkerSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerSize), g => g.__SeriesPhase3.MarkerSize, (g, v) => g.__SeriesPhase3.MarkerSize = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase3MarkerStrokeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.MarkerStroke), g => g.__SeriesPhase3.MarkerStroke, (g, v) => g.__SeriesPhase3.MarkerStroke = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase3MarkerStrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.MarkerStrokeThickness), g => g.__SeriesPhase3.MarkerStrokeThickness, (g, v) => g.__SeriesPhase3.MarkerStrokeThickness = v);

    /// <summary>
    /// Marker shape for the third phase. While it stays None, the other marker properties in this
    /// block have no visible effect.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, MarkerType> SeriesPhase3MarkerTypeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, MarkerType>(nameof(LineSeries.MarkerType), g => g.__SeriesPhase3.MarkerType, (g, v) => g.__SeriesPhase3.MarkerType = v);

    /// <summary>
    /// Line thickness for the third phase. A value of 0 shows markers only.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase3StrokeThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.StrokeThickness), g => g.__SeriesPhase3.StrokeThickness, (g, v) => g.__SeriesPhase3.StrokeThickness = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase3LabelMarginProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.LabelMargin), g => g.__SeriesPhase3.LabelMargin, (g, v) => g.__SeriesPhase3.LabelMargin = v);

    public static readonly DirectProperty<CtErrorTrendGraph, string> SeriesPhase3LabelFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LineSeries.LabelFormatString), g => g.__SeriesPhase3.LabelFormatString, (g, v) => g.__SeriesPhase3.LabelFormatString = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> SeriesPhase3BrokenLineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LineSeries.BrokenLineThickness), g => g.__SeriesPhase3.BrokenLineThickness, (g, v) => g.__SeriesPhase3.BrokenLineThickness = v);

    /// <summary>
    /// Dash pattern for the third phase's gap connectors across invalid points.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> SeriesPhase3BrokenLineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LineSeries.BrokenLineStyle), g => g.__SeriesPhase3.BrokenLineStyle, (g, v) => g.__SeriesPhase3.BrokenLineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase3BrokenLineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.BrokenLineColor), g => g.__SeriesPhase3.BrokenLineColor, (g, v) => g.__SeriesPhase3.BrokenLineColor = v);

    /// <summary>
    /// Explicit line colour for the third phase. Once it is set, the colour no longer depends on
    /// the series' position in the model.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> SeriesPhase3ColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LineSeries.Color), g => g.__SeriesPhase3.Color, (g, v) => g.__SeriesPhase3.Color = v);

    #endregion

    #region Horizontal Axis properties


    /// <summary>
    /// Every horizontal-axis accessor goes through HorizontalAxis, which reads the first element of
    /// Axes at call time, so these properties follow whatever axis currently sits first.
    /// MinimumMinorStep is a floor for an automatically chosen minor step. For example, 1 stops
    /// minor ticks from appearing every 0.5 when zoomed in.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinimumMinorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumMinorStep), g => g.HorizontalAxis.MinimumMinorStep, (g, v) => g.HorizontalAxis.MinimumMinorStep = v);

    /// <summary>
    /// Floor for an automatically chosen major step. For example, 10 keeps labels at least 10 units
    /// apart however far the user zooms in.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinimumMajorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumMajorStep), g => g.HorizontalAxis.MinimumMajorStep, (g, v) => g.HorizontalAxis.MinimumMajorStep = v);

    /// <summary>
    /// A value of NaN, the OxyPlot default, lets the axis fit the data plus MinimumPadding. A
    /// number fixes the left edge and stops padding from being applied on that side.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinimumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Minimum), g => g.HorizontalAxis.Minimum, (g, v) => g.HorizontalAxis.Minimum = v);

    /// <summary>
    /// Largest span that zooming out may show. For example, 100 keeps the visible width at or below
    /// 100 units.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMaximumRangeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MaximumRange), g => g.HorizontalAxis.MaximumRange, (g, v) => g.HorizontalAxis.MaximumRange = v);

    /// <summary>
    /// Fraction of the data span added past the largest value when Maximum is automatic. For
    /// example, data from 0 to 200 with 0.05 adds 10 units, so the axis reaches about 210 before
    /// ticks are rounded.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMaximumPaddingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MaximumPadding), g => g.HorizontalAxis.MaximumPadding, (g, v) => g.HorizontalAxis.MaximumPadding = v);

    /// <summary>
    /// Fixed right edge of the visible range. Setting it turns off automatic fitting and
    /// MaximumPadding on that side.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMaximumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Maximum), g => g.HorizontalAxis.Maximum, (g, v) => g.HorizontalAxis.Maximum = v);

    /// <summary>
    /// Length of the major tick marks, drawn according to TickStyle.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMajorTickSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorTickSize), g => g.HorizontalAxis.MajorTickSize, (g, v) => g.HorizontalAxis.MajorTickSize = v);

    /// <summary>
    /// Spacing between labelled ticks. NaN lets OxyPlot pick a step from IntervalLength. For
    /// example, 50 on a 0 to 200 range gives labels at 0, 50, 100, 150 and 200.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMajorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorStep), g => g.HorizontalAxis.MajorStep, (g, v) => g.HorizontalAxis.MajorStep = v);

    /// <summary>
    /// Thickness of the major grid lines. It is seen only when MajorGridlineStyle is not None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMajorGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorGridlineThickness), g => g.HorizontalAxis.MajorGridlineThickness, (g, v) => g.HorizontalAxis.MajorGridlineThickness = v);

    /// <summary>
    /// The OxyPlot default for axes is None, so no major grid is drawn, and the colour and
    /// thickness have no visible effect until this is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> HorizontalAxisMajorGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.MajorGridlineStyle), g => g.HorizontalAxis.MajorGridlineStyle, (g, v) => g.HorizontalAxis.MajorGridlineStyle = v);

    /// <summary>
    /// Colour of the major grid lines. It is combined with the style and thickness set above.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisMajorGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MajorGridlineColor), g => g.HorizontalAxis.MajorGridlineColor, (g, v) => g.HorizontalAxis.MajorGridlineColor = v);

    /// <summary>
    /// Decides whether the grid and the axis are drawn below or above the phase lines. AboveSeries
    /// can cover thin lines with gridlines.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, AxisLayer> HorizontalAxisLayerProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, AxisLayer>(nameof(LinearAxis.Layer), g => g.HorizontalAxis.Layer, (g, v) => g.HorizontalAxis.Layer = v);

    /// <summary>
    /// Series that name an axis key are matched to the axis carrying the same key. A series with no
    /// key uses the default axis for its direction, so changing this key can move which axis a
    /// keyed series uses.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisKeyProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Key), g => g.HorizontalAxis.Key, (g, v) => g.HorizontalAxis.Key = v);

    /// <summary>
    /// Fraction of the data span added below the smallest value when Minimum is automatic. It
    /// mirrors MaximumPadding.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinimumPaddingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumPadding), g => g.HorizontalAxis.MinimumPadding, (g, v) => g.HorizontalAxis.MinimumPadding = v);

    /// <summary>
    /// When false, zoom gestures leave this axis's range unchanged while the vertical axis may
    /// still zoom.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisIsZoomEnabledProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsZoomEnabled), g => g.HorizontalAxis.IsZoomEnabled, (g, v) => g.HorizontalAxis.IsZoomEnabled = v);

    /// <summary>
    /// When false, dragging does not shift this axis's range.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisIsPanEnabledProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsPanEnabled), g => g.HorizontalAxis.IsPanEnabled, (g, v) => g.HorizontalAxis.IsPanEnabled = v);

    /// <summary>
    /// When false, the axis line, ticks, labels and title are not drawn, but the axis still maps
    /// the data, so the lines keep the same positions.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisIsAxisVisibleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsAxisVisible), g => g.HorizontalAxis.IsAxisVisible, (g, v) => g.HorizontalAxis.IsAxisVisible = v);

    /// <summary>
    /// Target spacing between major ticks in device units, used only while MajorStep is NaN. For
    /// example, a 600-unit-wide axis with 60 aims at about ten intervals.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisIntervalLengthProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.IntervalLength), g => g.HorizontalAxis.IntervalLength, (g, v) => g.HorizontalAxis.IntervalLength = v);

    /// <summary>
    /// Points whose horizontal value lies below this are skipped when series are drawn. Together
    /// with FilterMaxValue it forms a window that changes the plot without touching the result
    /// sets.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisFilterMinValueProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.FilterMinValue), g => g.HorizontalAxis.FilterMinValue, (g, v) => g.HorizontalAxis.FilterMinValue = v);

    /// <summary>
    /// Upper bound of that window. Points above it are not drawn.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisFilterMaxValueProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.FilterMaxValue), g => g.HorizontalAxis.FilterMaxValue, (g, v) => g.HorizontalAxis.FilterMaxValue = v);

    /// <summary>
    /// Predicate over the horizontal value. Points for which it returns false are not drawn, which
    /// allows exclusions that a min/max window cannot express.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, System.Func<double, bool>> HorizontalAxisFilterFunctionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, System.Func<double, bool>>(nameof(LinearAxis.FilterFunction), g => g.HorizontalAxis.FilterFunction, (g, v) => g.HorizontalAxis.FilterFunction = v);

    /// <summary>
    /// Values where extra grid lines are drawn whatever the step. For example, { 100 } adds one
    /// line at 100. The array reference is kept, so editing it later changes the lines at the next
    /// render.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double[]> HorizontalAxisExtraGridlinesProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double[]>(nameof(LinearAxis.ExtraGridlines), g => g.HorizontalAxis.ExtraGridlines, (g, v) => g.HorizontalAxis.ExtraGridlines = v);

    /// <summary>
    /// Thickness of the lines drawn at ExtraGridlines.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisExtraGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.ExtraGridlineThickness), g => g.HorizontalAxis.ExtraGridlineThickness, (g, v) => g.HorizontalAxis.ExtraGridlineThickness = v);

    /// <summary>
    /// Dash pattern of the extra grid lines. It is kept separate from the major and minor styles so
    /// a marked value stands out.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> HorizontalAxisExtraGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.ExtraGridlineStyle), g => g.HorizontalAxis.ExtraGridlineStyle, (g, v) => g.HorizontalAxis.ExtraGridlineStyle = v);

    /// <summary>
    /// Smallest span that zooming in may reach. For example, 5 stops the view from narrowing below
    /// 5 units.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinimumRangeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumRange), g => g.HorizontalAxis.MinimumRange, (g, v) => g.HorizontalAxis.MinimumRange = v);

    /// <summary>
    /// Minor grid lines are also None by default, so minor colour and thickness matter only after
    /// this is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> HorizontalAxisMinorGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.MinorGridlineStyle), g => g.HorizontalAxis.MinorGridlineStyle, (g, v) => g.HorizontalAxis.MinorGridlineStyle = v);

    /// <summary>
    /// Colour of the extra grid lines, independent of the major and minor grid colours.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisExtraGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.ExtraGridlineColor), g => g.HorizontalAxis.ExtraGridlineColor, (g, v) => g.HorizontalAxis.ExtraGridlineColor = v);

    /// <summary>
    /// When true, very large or very small tick values are written with a power-of-ten superscript
    /// instead of plain digits.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisUseSuperExponentialFormatProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.UseSuperExponentialFormat), g => g.HorizontalAxis.UseSuperExponentialFormat, (g, v) => g.HorizontalAxis.UseSuperExponentialFormat = v);

    /// <summary>
    /// Joined with Title through TitleFormatString. With the default "{0} [{1}]", Title "Time" and
    /// Unit "s" become "Time [s]".
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisUnitProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Unit), g => g.HorizontalAxis.Unit, (g, v) => g.HorizontalAxis.Unit = v);

    /// <summary>
    /// Position of the title along the axis as a fraction of its length. For example, 0.5 centres
    /// it and 0 puts it at the start.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisTitlePositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitlePosition), g => g.HorizontalAxis.TitlePosition, (g, v) => g.HorizontalAxis.TitlePosition = v);

    /// <summary>
    /// Template that combines Title and Unit into the displayed axis title.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisTitleFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.TitleFormatString), g => g.HorizontalAxis.TitleFormatString, (g, v) => g.HorizontalAxis.TitleFormatString = v);

    /// <summary>
    /// Numeric font weight of the title in OxyPlot's scale, where 400 is normal and 700 is bold.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisTitleFontWeightProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleFontWeight), g => g.HorizontalAxis.TitleFontWeight, (g, v) => g.HorizontalAxis.TitleFontWeight = v);

    /// <summary>
    /// Size of the title text. It is independent of the tick-label font size.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisTitleFontSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleFontSize), g => g.HorizontalAxis.TitleFontSize, (g, v) => g.HorizontalAxis.TitleFontSize = v);

    /// <summary>
    /// Font family for the axis title. It does not change the tick labels.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisTitleFontProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.TitleFont), g => g.HorizontalAxis.TitleFont, (g, v) => g.HorizontalAxis.TitleFont = v);

    /// <summary>
    /// Colour of the title text only. Labels and lines take their own colours.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisTitleColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.TitleColor), g => g.HorizontalAxis.TitleColor, (g, v) => g.HorizontalAxis.TitleColor = v);

    /// <summary>
    /// Fraction of the axis length the title may use before it is cut when ClipTitle is true. For
    /// example, 0.9 on a 500-unit axis allows 450 units.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisTitleClippingLengthProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleClippingLength), g => g.HorizontalAxis.TitleClippingLength, (g, v) => g.HorizontalAxis.TitleClippingLength = v);

    /// <summary>
    /// Title text. It is formatted together with Unit by TitleFormatString before it is drawn.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisTitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Title), g => g.HorizontalAxis.Title, (g, v) => g.HorizontalAxis.Title = v);

    /// <summary>
    /// Colour of the major tick marks.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisTicklineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.TicklineColor), g => g.HorizontalAxis.TicklineColor, (g, v) => g.HorizontalAxis.TicklineColor = v);

    /// <summary>
    /// Colour of the minor grid lines. It is visible only once MinorGridlineStyle is not None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisMinorGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MinorGridlineColor), g => g.HorizontalAxis.MinorGridlineColor, (g, v) => g.HorizontalAxis.MinorGridlineColor = v);

    /// <summary>
    /// Whether ticks point outside or inside the plot, cross the axis line, or are not drawn at
    /// all.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, TickStyle> HorizontalAxisTickStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, TickStyle>(nameof(LinearAxis.TickStyle), g => g.HorizontalAxis.TickStyle, (g, v) => g.HorizontalAxis.TickStyle = v);

    /// <summary>
    /// Start of the axis as a fraction of the plot length. For example, 0 with EndPosition 0.5
    /// confines the axis to the first half, and swapping 0 and 1 reverses its direction.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisStartPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.StartPosition), g => g.HorizontalAxis.StartPosition, (g, v) => g.HorizontalAxis.StartPosition = v);

    /// <summary>
    /// Axes that share a Position are stacked outward by tier. Tier 0 sits next to the plot area
    /// and higher tiers move further out.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, int> HorizontalAxisPositionTierProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, int>(nameof(LinearAxis.PositionTier), g => g.HorizontalAxis.PositionTier, (g, v) => g.HorizontalAxis.PositionTier = v);

    /// <summary>
    /// When true, this axis is drawn where the other axis passes zero, for example across the
    /// middle when the vertical range is -1 to 1.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisPositionAtZeroCrossingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.PositionAtZeroCrossing), g => g.HorizontalAxis.PositionAtZeroCrossing, (g, v) => g.HorizontalAxis.PositionAtZeroCrossing = v);

    /// <summary>
    /// Edge of the plot where the axis sits. HorizontalAxis is chosen by its index in Axes and not
    /// by direction, so moving this axis to a side edge would leave the Horizontal names pointing
    /// at a vertical axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, AxisPosition> HorizontalAxisPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, AxisPosition>(nameof(LinearAxis.Position), g => g.HorizontalAxis.Position, (g, v) => g.HorizontalAxis.Position = v);

    /// <summary>
    /// Length of the minor tick marks.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinorTickSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorTickSize), g => g.HorizontalAxis.MinorTickSize, (g, v) => g.HorizontalAxis.MinorTickSize = v);

    /// <summary>
    /// Colour of the minor tick marks, set separately from TicklineColor.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisMinorTicklineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MinorTicklineColor), g => g.HorizontalAxis.MinorTicklineColor, (g, v) => g.HorizontalAxis.MinorTicklineColor = v);

    /// <summary>
    /// Minor tick spacing. NaN chooses it automatically. For example, a MajorStep of 50 with
    /// MinorStep 10 gives four minor ticks between labels.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorStep), g => g.HorizontalAxis.MinorStep, (g, v) => g.HorizontalAxis.MinorStep = v);

    /// <summary>
    /// Thickness of the minor grid lines.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisMinorGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorGridlineThickness), g => g.HorizontalAxis.MinorGridlineThickness, (g, v) => g.HorizontalAxis.MinorGridlineThickness = v);

    /// <summary>
    /// .NET numeric format for the tick labels. For example, "0.0" shows 50 as "50.0".
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> HorizontalAxisStringFormatProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.StringFormat), g => g.HorizontalAxis.StringFormat, (g, v) => g.HorizontalAxis.StringFormat = v);

    /// <summary>
    /// End of the axis as a fraction of the plot length. It pairs with StartPosition.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisEndPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.EndPosition), g => g.HorizontalAxis.EndPosition, (g, v) => g.HorizontalAxis.EndPosition = v);

    /// <summary>
    /// When true, grid lines stop at this axis's Start and End positions instead of crossing the
    /// whole plot area.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisCropGridlinesProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.CropGridlines), g => g.HorizontalAxis.CropGridlines, (g, v) => g.HorizontalAxis.CropGridlines = v);

    /// <summary>
    /// Hard upper limit that panning and zooming cannot go past. Unlike Maximum, it leaves the
    /// visible range free inside that limit.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAbsoluteMaximumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AbsoluteMaximum), g => g.HorizontalAxis.AbsoluteMaximum, (g, v) => g.HorizontalAxis.AbsoluteMaximum = v);

    /// <summary>
    /// Hard lower limit for panning and zooming. It is the counterpart of AbsoluteMaximum.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAbsoluteMinimumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AbsoluteMinimum), g => g.HorizontalAxis.AbsoluteMinimum, (g, v) => g.HorizontalAxis.AbsoluteMinimum = v);

    /// <summary>
    /// Rotation of the tick labels in degrees. For example, -45 tilts long labels so that they do
    /// not overlap.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAngleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Angle), g => g.HorizontalAxis.Angle, (g, v) => g.HorizontalAxis.Angle = v);

    /// <summary>
    /// Gap between the tick labels and the axis title.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAxisTitleDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisTitleDistance), g => g.HorizontalAxis.AxisTitleDistance, (g, v) => g.HorizontalAxis.AxisTitleDistance = v);

    /// <summary>
    /// Gap between the plot area and the axis line.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAxisDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisDistance), g => g.HorizontalAxis.AxisDistance, (g, v) => g.HorizontalAxis.AxisDistance = v);

    /// <summary>
    /// Colour of the axis line itself. It is shown only when AxislineStyle is not None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> HorizontalAxisAxislineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.AxislineColor), g => g.HorizontalAxis.AxislineColor, (g, v) => g.HorizontalAxis.AxislineColor = v);

    /// <summary>
    /// The OxyPlot default for axes is None, so no axis line is drawn and its colour and thickness
    /// do nothing until this is set.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> HorizontalAxisAxislineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.AxislineStyle), g => g.HorizontalAxis.AxislineStyle, (g, v) => g.HorizontalAxis.AxislineStyle = v);

    /// <summary>
    /// Thickness of the axis line.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAxislineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxislineThickness), g => g.HorizontalAxis.AxislineThickness, (g, v) => g.HorizontalAxis.AxislineThickness = v);

    /// <summary>
    /// When true, the title is cut to TitleClippingLength. When false, it may run past the axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> HorizontalAxisClipTitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.ClipTitle), g => g.HorizontalAxis.ClipTitle, (g, v) => g.HorizontalAxis.ClipTitle = v);

    /// <summary>
    /// Gap between the tick marks and their labels.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> HorizontalAxisAxisTickToLabelDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisTickToLabelDistance), g => g.HorizontalAxis.AxisTickToLabelDistance, (g, v) => g.HorizontalAxis.AxisTickToLabelDistance = v);

    #endregion

    #region Vertical Axis properties

    /// <summary>
    /// Same set of members, forwarded to VerticalAxis, which is the second element of Axes.
    /// Changing the order of the axis collection therefore swaps which axis these properties
    /// control. This property is the floor for an automatically chosen minor step.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinimumMinorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumMinorStep), g => g.VerticalAxis.MinimumMinorStep, (g, v) => g.VerticalAxis.MinimumMinorStep = v);

    /// <summary>
    /// Floor for an automatically chosen major step on the vertical axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinimumMajorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumMajorStep), g => g.VerticalAxis.MinimumMajorStep, (g, v) => g.VerticalAxis.MinimumMajorStep = v);

    /// <summary>
    /// Fixed lower edge of the vertical range. For example, -1 here with a Maximum of 1 shows a
    /// symmetric band however the results move. NaN fits the data instead.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinimumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Minimum), g => g.VerticalAxis.Minimum, (g, v) => g.VerticalAxis.Minimum = v);

    /// <summary>
    /// Largest vertical span that zooming out may show.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMaximumRangeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MaximumRange), g => g.VerticalAxis.MaximumRange, (g, v) => g.VerticalAxis.MaximumRange = v);

    /// <summary>
    /// Fraction of the data span added above the highest value when Maximum is automatic. For
    /// example, values from -0.4 to 0.6 with 0.1 add 0.1, so the axis reaches about 0.7.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMaximumPaddingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MaximumPadding), g => g.VerticalAxis.MaximumPadding, (g, v) => g.VerticalAxis.MaximumPadding = v);

    /// <summary>
    /// Fixed upper edge of the vertical range. Setting it turns off automatic fitting on that side.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMaximumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Maximum), g => g.VerticalAxis.Maximum, (g, v) => g.VerticalAxis.Maximum = v);

    /// <summary>
    /// Length of the vertical axis's major ticks.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMajorTickSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorTickSize), g => g.VerticalAxis.MajorTickSize, (g, v) => g.VerticalAxis.MajorTickSize = v);

    /// <summary>
    /// Vertical label spacing. For example, 0.5 on -1 to 1 gives labels at -1, -0.5, 0, 0.5 and 1.
    /// NaN picks a step from IntervalLength.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMajorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorStep), g => g.VerticalAxis.MajorStep, (g, v) => g.VerticalAxis.MajorStep = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMajorGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MajorGridlineThickness), g => g.VerticalAxis.MajorGridlineThickness, (g, v) => g.VerticalAxis.MajorGridlineThickness = v);

    /// <summary>
    /// Vertical major grid lines are not drawn while this stays at the OxyPlot default of None.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> VerticalAxisMajorGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.MajorGridlineStyle), g => g.VerticalAxis.MajorGridlineStyle, (g, v) => g.VerticalAxis.MajorGridlineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisMajorGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MajorGridlineColor), g => g.VerticalAxis.MajorGridlineColor, (g, v) => g.VerticalAxis.MajorGridlineColor = v);

    /// <summary>
    /// Whether the vertical grid and axis are drawn under or over the phase lines.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, AxisLayer> VerticalAxisLayerProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, AxisLayer>(nameof(LinearAxis.Layer), g => g.VerticalAxis.Layer, (g, v) => g.VerticalAxis.Layer = v);

    /// <summary>
    /// Key through which keyed series find the vertical axis. Series without a key fall back to the
    /// default vertical axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisKeyProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Key), g => g.VerticalAxis.Key, (g, v) => g.VerticalAxis.Key = v);

    /// <summary>
    /// Fraction of the data span added below the lowest value when Minimum is automatic.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinimumPaddingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumPadding), g => g.VerticalAxis.MinimumPadding, (g, v) => g.VerticalAxis.MinimumPadding = v);

    /// <summary>
    /// When false, the vertical range stays fixed during zoom gestures while the horizontal axis
    /// can still zoom.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisIsZoomEnabledProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsZoomEnabled), g => g.VerticalAxis.IsZoomEnabled, (g, v) => g.VerticalAxis.IsZoomEnabled = v);

    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisIsPanEnabledProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsPanEnabled), g => g.VerticalAxis.IsPanEnabled, (g, v) => g.VerticalAxis.IsPanEnabled = v);

    /// <summary>
    /// When false, the vertical axis is not drawn but still maps the values, so the lines keep
    /// their heights.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisIsAxisVisibleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.IsAxisVisible), g => g.VerticalAxis.IsAxisVisible, (g, v) => g.VerticalAxis.IsAxisVisible = v);

    /// <summary>
    /// Target spacing between vertical major ticks in device units, used while MajorStep is NaN.
    /// For example, a 300-unit-tall axis with 60 aims at about five intervals.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisIntervalLengthProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.IntervalLength), g => g.VerticalAxis.IntervalLength, (g, v) => g.VerticalAxis.IntervalLength = v);

    /// <summary>
    /// Points whose vertical value falls below this are not drawn, for example to hide outliers
    /// without editing the result sets.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisFilterMinValueProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.FilterMinValue), g => g.VerticalAxis.FilterMinValue, (g, v) => g.VerticalAxis.FilterMinValue = v);

    /// <summary>
    /// Points whose vertical value is above this are not drawn.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisFilterMaxValueProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.FilterMaxValue), g => g.VerticalAxis.FilterMaxValue, (g, v) => g.VerticalAxis.FilterMaxValue = v);

    public static readonly DirectProperty<CtErrorTrendGraph, System.Func<double, bool>> VerticalAxisFilterFunctionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, System.Func<double, bool>>(nameof(LinearAxis.FilterFunction), g => g.VerticalAxis.FilterFunction, (g, v) => g.VerticalAxis.FilterFunction = v);

    /// <summary>
    /// Values where extra horizontal lines are drawn across the plot. For example, { 0 } adds a
    /// zero reference line. The array reference is kept as given.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double[]> VerticalAxisExtraGridlinesProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double[]>(nameof(LinearAxis.ExtraGridlines), g => g.VerticalAxis.ExtraGridlines, (g, v) => g.VerticalAxis.ExtraGridlines = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisExtraGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.ExtraGridlineThickness), g => g.VerticalAxis.ExtraGridlineThickness, (g, v) => g.VerticalAxis.ExtraGridlineThickness = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> VerticalAxisExtraGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.ExtraGridlineStyle), g => g.VerticalAxis.ExtraGridlineStyle, (g, v) => g.VerticalAxis.ExtraGridlineStyle = v);

    /// <summary>
    /// Smallest vertical span that zooming in may reach.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinimumRangeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinimumRange), g => g.VerticalAxis.MinimumRange, (g, v) => g.VerticalAxis.MinimumRange = v);

    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> VerticalAxisMinorGridlineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.MinorGridlineStyle), g => g.VerticalAxis.MinorGridlineStyle, (g, v) => g.VerticalAxis.MinorGridlineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisExtraGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.ExtraGridlineColor), g => g.VerticalAxis.ExtraGridlineColor, (g, v) => g.VerticalAxis.ExtraGridlineColor = v);

    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisUseSuperExponentialFormatProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.UseSuperExponentialFormat), g => g.VerticalAxis.UseSuperExponentialFormat, (g, v) => g.VerticalAxis.UseSuperExponentialFormat = v);

    /// <summary>
    /// Unit combined with the vertical Title through TitleFormatString.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisUnitProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Unit), g => g.VerticalAxis.Unit, (g, v) => g.VerticalAxis.Unit = v);

    /// <summary>
    /// Position of the vertical title along the axis as a fraction of its length. For example, 0.5
    /// centres it.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisTitlePositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitlePosition), g => g.VerticalAxis.TitlePosition, (g, v) => g.VerticalAxis.TitlePosition = v);

    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisTitleFormatStringProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.TitleFormatString), g => g.VerticalAxis.TitleFormatString, (g, v) => g.VerticalAxis.TitleFormatString = v);

    /// <summary>
    /// Numeric font weight of the vertical title, where 400 is normal and 700 is bold.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisTitleFontWeightProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleFontWeight), g => g.VerticalAxis.TitleFontWeight, (g, v) => g.VerticalAxis.TitleFontWeight = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisTitleFontSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleFontSize), g => g.VerticalAxis.TitleFontSize, (g, v) => g.VerticalAxis.TitleFontSize = v);

    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisTitleFontProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.TitleFont), g => g.VerticalAxis.TitleFont, (g, v) => g.VerticalAxis.TitleFont = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisTitleColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.TitleColor), g => g.VerticalAxis.TitleColor, (g, v) => g.VerticalAxis.TitleColor = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisTitleClippingLengthProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.TitleClippingLength), g => g.VerticalAxis.TitleClippingLength, (g, v) => g.VerticalAxis.TitleClippingLength = v);

    /// <summary>
    /// Title text of the vertical axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisTitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.Title), g => g.VerticalAxis.Title, (g, v) => g.VerticalAxis.Title = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisTicklineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.TicklineColor), g => g.VerticalAxis.TicklineColor, (g, v) => g.VerticalAxis.TicklineColor = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisMinorGridlineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MinorGridlineColor), g => g.VerticalAxis.MinorGridlineColor, (g, v) => g.VerticalAxis.MinorGridlineColor = v);

    /// <summary>
    /// Tick direction on the vertical axis: inside, outside, crossing or none.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, TickStyle> VerticalAxisTickStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, TickStyle>(nameof(LinearAxis.TickStyle), g => g.VerticalAxis.TickStyle, (g, v) => g.VerticalAxis.TickStyle = v);

    /// <summary>
    /// Start of the vertical axis as a fraction of the plot height. Together with EndPosition it
    /// can shrink or reverse the axis.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisStartPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.StartPosition), g => g.VerticalAxis.StartPosition, (g, v) => g.VerticalAxis.StartPosition = v);

    /// <summary>
    /// Stacking tier among axes that share the vertical axis's Position.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, int> VerticalAxisPositionTierProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, int>(nameof(LinearAxis.PositionTier), g => g.VerticalAxis.PositionTier, (g, v) => g.VerticalAxis.PositionTier = v);

    /// <summary>
    /// When true, the vertical axis is drawn where the horizontal axis is zero instead of at the
    /// plot edge.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisPositionAtZeroCrossingProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.PositionAtZeroCrossing), g => g.VerticalAxis.PositionAtZeroCrossing, (g, v) => g.VerticalAxis.PositionAtZeroCrossing = v);

    /// <summary>
    /// Edge of the plot where the vertical axis sits, normally left or right. Like HorizontalAxis,
    /// VerticalAxis is picked by index and not by this value.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, AxisPosition> VerticalAxisPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, AxisPosition>(nameof(LinearAxis.Position), g => g.VerticalAxis.Position, (g, v) => g.VerticalAxis.Position = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinorTickSizeProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorTickSize), g => g.VerticalAxis.MinorTickSize, (g, v) => g.VerticalAxis.MinorTickSize = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisMinorTicklineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.MinorTicklineColor), g => g.VerticalAxis.MinorTicklineColor, (g, v) => g.VerticalAxis.MinorTicklineColor = v);

    /// <summary>
    /// Minor step on the vertical axis. For example, MajorStep 0.5 with MinorStep 0.1 gives four
    /// minor ticks between labels.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinorStepProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorStep), g => g.VerticalAxis.MinorStep, (g, v) => g.VerticalAxis.MinorStep = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisMinorGridlineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.MinorGridlineThickness), g => g.VerticalAxis.MinorGridlineThickness, (g, v) => g.VerticalAxis.MinorGridlineThickness = v);

    /// <summary>
    /// .NET numeric format for the vertical tick labels. For example, "0.00" shows 0.127 as "0.13".
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, string> VerticalAxisStringFormatProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, string>(nameof(LinearAxis.StringFormat), g => g.VerticalAxis.StringFormat, (g, v) => g.VerticalAxis.StringFormat = v);

    /// <summary>
    /// End of the vertical axis as a fraction of the plot height.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisEndPositionProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.EndPosition), g => g.VerticalAxis.EndPosition, (g, v) => g.VerticalAxis.EndPosition = v);

    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisCropGridlinesProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.CropGridlines), g => g.VerticalAxis.CropGridlines, (g, v) => g.VerticalAxis.CropGridlines = v);

    /// <summary>
    /// Hard upper limit for vertical panning and zooming.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAbsoluteMaximumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AbsoluteMaximum), g => g.VerticalAxis.AbsoluteMaximum, (g, v) => g.VerticalAxis.AbsoluteMaximum = v);

    /// <summary>
    /// Hard lower limit for vertical panning and zooming.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAbsoluteMinimumProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AbsoluteMinimum), g => g.VerticalAxis.AbsoluteMinimum, (g, v) => g.VerticalAxis.AbsoluteMinimum = v);

    /// <summary>
    /// Rotation of the vertical tick labels in degrees.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAngleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.Angle), g => g.VerticalAxis.Angle, (g, v) => g.VerticalAxis.Angle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAxisTitleDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisTitleDistance), g => g.VerticalAxis.AxisTitleDistance, (g, v) => g.VerticalAxis.AxisTitleDistance = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAxisDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisDistance), g => g.VerticalAxis.AxisDistance, (g, v) => g.VerticalAxis.AxisDistance = v);

    public static readonly DirectProperty<CtErrorTrendGraph, OxyColor> VerticalAxisAxislineColorProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, OxyColor>(nameof(LinearAxis.AxislineColor), g => g.VerticalAxis.AxislineColor, (g, v) => g.VerticalAxis.AxislineColor = v);

    /// <summary>
    /// No vertical axis line is drawn while this stays at None, so the colour and thickness above
    /// and below have no visible effect.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, LineStyle> VerticalAxisAxislineStyleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, LineStyle>(nameof(LinearAxis.AxislineStyle), g => g.VerticalAxis.AxislineStyle, (g, v) => g.VerticalAxis.AxislineStyle = v);

    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAxislineThicknessProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxislineThickness), g => g.VerticalAxis.AxislineThickness, (g, v) => g.VerticalAxis.AxislineThickness = v);

    public static readonly DirectProperty<CtErrorTrendGraph, bool> VerticalAxisClipTitleProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, bool>(nameof(LinearAxis.ClipTitle), g => g.VerticalAxis.ClipTitle, (g, v) => g.VerticalAxis.ClipTitle = v);

    /// <summary>
    /// Gap between the vertical tick marks and their labels.
    /// </summary>
    public static readonly DirectProperty<CtErrorTrendGraph, double> VerticalAxisAxisTickToLabelDistanceProperty
        = AvaProperty.RegisterDirect<CtErrorTrendGraph, double>(nameof(LinearAxis.AxisTickToLabelDistance), g => g.VerticalAxis.AxisTickToLabelDistance, (g, v) => g.VerticalAxis.AxisTickToLabelDistance = v);

    #endregion

    /// <summary>
    /// Static, so every instance shares one array. It is exposed as IEnumerable, and its values
    /// rise from 10 to 200. Nothing in this class applies them to an axis, so callers decide how
    /// they are used.
    /// </summary>
    public static IEnumerable<double> ScalePoints { get; } = new double[] {
        10, 20, 50, 100, 200
    };

    /// <summary>
    /// Resolved from the first element of Axes on every access, so it depends only on that axis's
    /// index and not on its Position. All horizontal forwarders above need that element to exist
    /// when they run.
    /// </summary>
    protected OxyPlot.Axes.Axis HorizontalAxis => this.Axes[0];
    /// <summary>
    /// Second element of Axes. Inserting another axis ahead of the two would shift both accessors
    /// and every forwarder that uses them.
    /// </summary>
    protected OxyPlot.Axes.Axis VerticalAxis => this.Axes[1];
}
