/*
 * Declares and registers the Avalonia properties a chart host uses to supply three phase result
 * sequences, per-phase series styling, styling for the horizontal and vertical axes, and two
 * switches for the limit outlines. The static constructor runs once, before the type is first
 * used, and fills every field. The two switches become styled properties that default to true.
 * Every other key becomes a direct property whose getter and setter lambdas forward to a CLR
 * property of the same name on the instance. Once all keys are assigned, it calls
 * InitPhaseChangeHandlers and then hooks both switches so that a change makes the affected
 * instance call UpdateBounds.
 */
using System.Collections.Generic;
using System;
using Avalonia;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public abstract partial class AccuracyParallelogram : GraphBase, IXYAxisGraph
{
	/// <summary>
	/// Styled property that turns the default outline on or off. It holds its own value inside the
	/// property system, unlike the direct keys below. Styles, bindings and local values therefore
	/// compete for it under Avalonia's priority rules. Its default of true comes from the static
	/// constructor, so a new instance shows this outline until something sets it to false.
	/// </summary>
	public static readonly AvaloniaProperty<bool> ShowDefaultParallelogramProperty;

	/// <summary>
	/// Switch for the custom outline, registered the same way with the same default of true. A
	/// change to either switch reaches the affected instance only through the class handlers
	/// attached at the end of the static constructor, which both call the same method.
	/// </summary>
	public static readonly AvaloniaProperty<bool> ShowCustomParallelogramProperty;

	/// <summary>
	/// Colour parsed once from a hex string by the chart library's parser. As a static field
	/// initializer, it runs before the static constructor body, so it is already set when
	/// registration starts. If parsing threw, the whole type would fail to initialise, and every
	/// later use would surface a TypeInitializationException.
	/// </summary>
	public static readonly OxyColor TordeniaOrange = OxyColor.Parse("#ff4e1c");
    /// <summary>
    /// Key for the first phase's input sequence of chart points. The field is declared as the
    /// generic AvaloniaProperty base, so callers using it for GetValue, SetValue or bindings see
    /// neither that it is a direct property nor its accessors. Nothing in the static constructor
    /// enumerates the sequence, so a lazily produced sequence stays unevaluated at registration.
    /// </summary>
    public static readonly AvaloniaProperty<IEnumerable<DataPoint>> PhaseResults1Property;
    /// <summary>
    /// Second phase input, with the same element type and its own key. Setting or binding it
    /// therefore leaves the first and third phase keys untouched.
    /// </summary>
    public static readonly AvaloniaProperty<IEnumerable<DataPoint>> PhaseResults2Property;
    /// <summary>
    /// Third phase input. The trailing digit 1 to 3 is the only thing that tells the three phase
    /// keys apart, and the same digit scheme is used by the three series blocks that follow.
    /// </summary>
    public static readonly AvaloniaProperty<IEnumerable<DataPoint>> PhaseResults3Property;
    /// <summary>
    /// Opens the first phase's series settings: twenty-two keys running from legend rendering
    /// through tracker, line, marker, stroke, label and broken-line styling to colour. The second
    /// and third phase blocks repeat this list in the same order, with only the digit changed.
    /// Adding a setting therefore means adding it three times here and three times in the static
    /// constructor.
    /// </summary>
    public static readonly AvaloniaProperty<bool> SeriesPhase1RenderInLegendProperty;
    /// <summary>
    /// Title key for the first phase series. Its registered name is a string literal, not nameof.
    /// Renaming the CLR property therefore leaves the registered name behind, and anything that
    /// looks the property up by name would no longer match.
    /// </summary>
    public static readonly AvaloniaProperty<string> SeriesPhase1TitleProperty;
    /// <summary>
    /// Visibility flag for the first phase series, a plain bool key. No validation or coercion is
    /// attached in its registration, so both values always pass through to the CLR property
    /// unchanged.
    /// </summary>
    public static readonly AvaloniaProperty<bool> SeriesPhase1IsVisibleProperty;
    /// <summary>
    /// Background colour key. Colour keys in this class take the chart library's OxyColor struct,
    /// not an Avalonia brush, so whatever markup or binding sets them must produce an OxyColor
    /// value.
    /// </summary>
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase1BackgroundProperty;
    /// <summary>
    /// Tracker format string key. The property system stores the string as given and checks nothing
    /// about its placeholders, so a malformed format can only show up wherever the value is finally
    /// used.
    /// </summary>
    public static readonly AvaloniaProperty<string> SeriesPhase1TrackerFormatStringProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase1TrackerKeyProperty;
    /// <summary>
    /// Line join key, typed with the chart library's LineJoin enum. The OxyPlot namespace import at
    /// the top is what makes this enum, LineStyle and OxyColor resolve in this file.
    /// </summary>
    public static readonly AvaloniaProperty<LineJoin> SeriesPhase1LineJoinProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase1LineStyleProperty;
    /// <summary>
    /// Line legend position key, typed with an enum from the chart library's series namespace. This
    /// is one reason the OxyPlot.Series import is needed alongside OxyPlot and OxyPlot.Axes.
    /// </summary>
    public static readonly AvaloniaProperty<LineLegendPosition> SeriesPhase1LineLegendPositionProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase1MarkerFillProperty;
    /// <summary>
    /// Marker resolution is the only int-typed key in each series block. A value that arrives from
    /// markup or a binding has to convert to int, not double, before the setter lambda can accept
    /// it.
    /// </summary>
    public static readonly AvaloniaProperty<int> SeriesPhase1MarkerResolutionProperty;
    /// <summary>
    /// Marker size as a double. No range is enforced here, so zero or negative sizes reach the CLR
    /// property exactly as they were set.
    /// </summary>
    public static readonly AvaloniaProperty<double> SeriesPhase1MarkerSizeProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase1MarkerStrokeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase1MarkerStrokeThicknessProperty;
    /// <summary>
    /// Marker type key, typed with the chart library's MarkerType enum. Together with the fill,
    /// stroke, stroke thickness, size and resolution keys around it, it makes up the six marker
    /// settings in this block.
    /// </summary>
    public static readonly AvaloniaProperty<MarkerType> SeriesPhase1MarkerTypeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase1StrokeThicknessProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase1LabelMarginProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase1LabelFormatStringProperty;
    /// <summary>
    /// First of three broken-line keys (thickness, style, colour). They sit together just before
    /// the series colour and repeat in this position in each phase block.
    /// </summary>
    public static readonly AvaloniaProperty<double> SeriesPhase1BrokenLineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase1BrokenLineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase1BrokenLineColorProperty;
    /// <summary>
    /// Series colour, the last key of the first phase block. The next line starts the second phase
    /// block at the same position in the list.
    /// </summary>
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase1ColorProperty;
    /// <summary>
    /// Second phase block. Its names match the first block with 2 in place of 1, its types match
    /// position by position, and its registrations appear in the same order in the static
    /// constructor.
    /// </summary>
    public static readonly AvaloniaProperty<bool> SeriesPhase2RenderInLegendProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase2TitleProperty;
    public static readonly AvaloniaProperty<bool> SeriesPhase2IsVisibleProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase2BackgroundProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase2TrackerFormatStringProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase2TrackerKeyProperty;
    public static readonly AvaloniaProperty<LineJoin> SeriesPhase2LineJoinProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase2LineStyleProperty;
    public static readonly AvaloniaProperty<LineLegendPosition> SeriesPhase2LineLegendPositionProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase2MarkerFillProperty;
    /// <summary>
    /// Marker resolution for the second phase, again the only int key in its block. Like the first
    /// phase's key, its values must convert to int.
    /// </summary>
    public static readonly AvaloniaProperty<int> SeriesPhase2MarkerResolutionProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase2MarkerSizeProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase2MarkerStrokeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase2MarkerStrokeThicknessProperty;
    public static readonly AvaloniaProperty<MarkerType> SeriesPhase2MarkerTypeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase2StrokeThicknessProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase2LabelMarginProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase2LabelFormatStringProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase2BrokenLineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase2BrokenLineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase2BrokenLineColorProperty;
    /// <summary>
    /// Series colour for the second phase, closing its twenty-two keys. The third phase block
    /// follows in the same layout.
    /// </summary>
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase2ColorProperty;
    /// <summary>
    /// Third phase block, laid out exactly like the first two. A setting added to one phase block
    /// and not the others would make the phases configurable unevenly.
    /// </summary>
    public static readonly AvaloniaProperty<bool> SeriesPhase3RenderInLegendProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase3TitleProperty;
    public static readonly AvaloniaProperty<bool> SeriesPhase3IsVisibleProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase3BackgroundProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase3TrackerFormatStringProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase3TrackerKeyProperty;
    public static readonly AvaloniaProperty<LineJoin> SeriesPhase3LineJoinProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase3LineStyleProperty;
    public static readonly AvaloniaProperty<LineLegendPosition> SeriesPhase3LineLegendPositionProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase3MarkerFillProperty;
    /// <summary>
    /// Third phase marker resolution, the int key at the same position as in the other two phase
    /// blocks.
    /// </summary>
    public static readonly AvaloniaProperty<int> SeriesPhase3MarkerResolutionProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase3MarkerSizeProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase3MarkerStrokeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase3MarkerStrokeThicknessProperty;
    public static readonly AvaloniaProperty<MarkerType> SeriesPhase3MarkerTypeProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase3StrokeThicknessProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase3LabelMarginProperty;
    public static readonly AvaloniaProperty<string> SeriesPhase3LabelFormatStringProperty;
    public static readonly AvaloniaProperty<double> SeriesPhase3BrokenLineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> SeriesPhase3BrokenLineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase3BrokenLineColorProperty;
    /// <summary>
    /// Third phase colour, the last series key. Everything after this line configures the two axes.
    /// </summary>
    public static readonly AvaloniaProperty<OxyColor> SeriesPhase3ColorProperty;
    /// <summary>
    /// Opens the horizontal axis block of sixty-one keys, covering steps, limits, padding,
    /// gridlines, ticks, filtering, title, position and axis line. The vertical block below repeats
    /// the same names and types in the same order.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisMinimumMinorStepProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinimumMajorStepProperty;
    /// <summary>
    /// Lower bound as a plain double. Its registration passes no validation callback, so NaN or
    /// infinities are stored as given.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisMinimumProperty;
    /// <summary>
    /// Maximum range key. It and the minimum range key further down are separate keys with no link
    /// enforced here. For example, a minimum range of 10 with a maximum range of 2 is accepted by
    /// both setters.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisMaximumRangeProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMaximumPaddingProperty;
    /// <summary>
    /// Upper bound key, not coupled to the lower bound. For example, a minimum of 5 and a maximum
    /// of −5 are both stored without complaint at this level.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisMaximumProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMajorTickSizeProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMajorStepProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMajorGridlineThicknessProperty;
    /// <summary>
    /// Major gridline style, typed with the chart library's LineStyle enum, the same enum the
    /// series line and broken-line style keys use.
    /// </summary>
    public static readonly AvaloniaProperty<LineStyle> HorizontalAxisMajorGridlineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisMajorGridlineColorProperty;
    /// <summary>
    /// Axis layer key, typed with an enum from the chart library's axes namespace. That namespace
    /// import also supplies AxisPosition and TickStyle.
    /// </summary>
    public static readonly AvaloniaProperty<AxisLayer> HorizontalAxisLayerProperty;
    /// <summary>
    /// String key for the axis. The property system accepts any string, including null or an empty
    /// value, without checking it.
    /// </summary>
    public static readonly AvaloniaProperty<string> HorizontalAxisKeyProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinimumPaddingProperty;
    /// <summary>
    /// Zoom and pan switches are separate bools. Either can be set without affecting the other.
    /// </summary>
    public static readonly AvaloniaProperty<bool> HorizontalAxisIsZoomEnabledProperty;
    public static readonly AvaloniaProperty<bool> HorizontalAxisIsPanEnabledProperty;
    public static readonly AvaloniaProperty<bool> HorizontalAxisIsAxisVisibleProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisIntervalLengthProperty;
    /// <summary>
    /// Filter minimum and maximum values are two plain doubles. Nothing here requires the minimum
    /// to be below the maximum.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisFilterMinValueProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisFilterMaxValueProperty;
    /// <summary>
    /// Holds a delegate from double to bool rather than data. It cannot be written as plain markup
    /// text and has to be supplied from code or a binding to a delegate-valued source. A null
    /// delegate is an allowed value for the key.
    /// </summary>
    public static readonly AvaloniaProperty<Func<double, bool>> HorizontalAxisFilterFunctionProperty;
    /// <summary>
    /// Array-typed key. Editing elements of an array that is already assigned makes no call through
    /// this key, so only assigning a different array goes through the setter lambda.
    /// </summary>
    public static readonly AvaloniaProperty<double[]> HorizontalAxisExtraGridlinesProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisExtraGridlineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> HorizontalAxisExtraGridlineStyleProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinimumRangeProperty;
    public static readonly AvaloniaProperty<LineStyle> HorizontalAxisMinorGridlineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisExtraGridlineColorProperty;
    /// <summary>
    /// Bool key for the superexponential label format. It is one of several bool switches per axis,
    /// along with zoom, pan, visibility, zero-crossing position, gridline cropping and title
    /// clipping.
    /// </summary>
    public static readonly AvaloniaProperty<bool> HorizontalAxisUseSuperExponentialFormatProperty;
    /// <summary>
    /// Unit string, stored as given with no check on content.
    /// </summary>
    public static readonly AvaloniaProperty<string> HorizontalAxisUnitProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisTitlePositionProperty;
    public static readonly AvaloniaProperty<string> HorizontalAxisTitleFormatStringProperty;
    /// <summary>
    /// Title font weight as a double, matching the chart library's numeric font weights. For
    /// example, that library's normal weight is 400 and bold is 700.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisTitleFontWeightProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisTitleFontSizeProperty;
    /// <summary>
    /// Title font key, a string the property system does not check. An unknown font name is stored
    /// like any other string.
    /// </summary>
    public static readonly AvaloniaProperty<string> HorizontalAxisTitleFontProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisTitleColorProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisTitleClippingLengthProperty;
    /// <summary>
    /// Axis title text. It is separate from the title format string, colour, font, size, weight,
    /// position and clipping keys declared around it.
    /// </summary>
    public static readonly AvaloniaProperty<string> HorizontalAxisTitleProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisTicklineColorProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisMinorGridlineColorProperty;
    public static readonly AvaloniaProperty<TickStyle> HorizontalAxisTickStyleProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisStartPositionProperty;
    /// <summary>
    /// Position tier is the only int-typed key in each axis block. Values must convert to int, not
    /// double.
    /// </summary>
    public static readonly AvaloniaProperty<int> HorizontalAxisPositionTierProperty;
    /// <summary>
    /// Bool that sits next to the enum position key. The two are independent keys, and nothing here
    /// resolves a conflict between them.
    /// </summary>
    public static readonly AvaloniaProperty<bool> HorizontalAxisPositionAtZeroCrossingProperty;
    /// <summary>
    /// Axis position, typed with the chart library's AxisPosition enum. The vertical block has its
    /// own key of the same type, and nothing here stops both axes from being given the same
    /// position.
    /// </summary>
    public static readonly AvaloniaProperty<AxisPosition> HorizontalAxisPositionProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinorTickSizeProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisMinorTicklineColorProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinorStepProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisMinorGridlineThicknessProperty;
    public static readonly AvaloniaProperty<string> HorizontalAxisStringFormatProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisEndPositionProperty;
    public static readonly AvaloniaProperty<bool> HorizontalAxisCropGridlinesProperty;
    /// <summary>
    /// Absolute maximum and absolute minimum are two independent doubles. As with the ordinary
    /// limits, no ordering between them is enforced here.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisAbsoluteMaximumProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisAbsoluteMinimumProperty;
    /// <summary>
    /// Axis angle as an unconstrained double. Any value, including ones beyond a full turn, is
    /// passed on as set.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisAngleProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisAxisTitleDistanceProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisAxisDistanceProperty;
    public static readonly AvaloniaProperty<OxyColor> HorizontalAxisAxislineColorProperty;
    public static readonly AvaloniaProperty<LineStyle> HorizontalAxisAxislineStyleProperty;
    public static readonly AvaloniaProperty<double> HorizontalAxisAxislineThicknessProperty;
    public static readonly AvaloniaProperty<bool> HorizontalAxisClipTitleProperty;
    /// <summary>
    /// Last horizontal axis key. The vertical block follows with the same sixty-one entries.
    /// </summary>
    public static readonly AvaloniaProperty<double> HorizontalAxisAxisTickToLabelDistanceProperty;
    /// <summary>
    /// Opens the vertical axis block. It has the same sixty-one names and types as the horizontal
    /// block, in the same order, with the prefix changed. A key added to one axis block and not the
    /// other would make the axes configurable unevenly.
    /// </summary>
    public static readonly AvaloniaProperty<double> VerticalAxisMinimumMinorStepProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinimumMajorStepProperty;
    /// <summary>
    /// Vertical lower bound, unconstrained like its horizontal counterpart. It is not coupled to
    /// the vertical maximum or to the absolute limits.
    /// </summary>
    public static readonly AvaloniaProperty<double> VerticalAxisMinimumProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMaximumRangeProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMaximumPaddingProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMaximumProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMajorTickSizeProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMajorStepProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMajorGridlineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> VerticalAxisMajorGridlineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisMajorGridlineColorProperty;
    public static readonly AvaloniaProperty<AxisLayer> VerticalAxisLayerProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisKeyProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinimumPaddingProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisIsZoomEnabledProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisIsPanEnabledProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisIsAxisVisibleProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisIntervalLengthProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisFilterMinValueProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisFilterMaxValueProperty;
    /// <summary>
    /// Vertical filter delegate. Like the horizontal one, it must come from code or a
    /// delegate-valued binding, and null is an accepted value.
    /// </summary>
    public static readonly AvaloniaProperty<Func<double, bool>> VerticalAxisFilterFunctionProperty;
    /// <summary>
    /// Vertical extra gridline array. Only assigning a new array passes through the setter lambda,
    /// and editing an assigned array's elements does not.
    /// </summary>
    public static readonly AvaloniaProperty<double[]> VerticalAxisExtraGridlinesProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisExtraGridlineThicknessProperty;
    public static readonly AvaloniaProperty<LineStyle> VerticalAxisExtraGridlineStyleProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinimumRangeProperty;
    public static readonly AvaloniaProperty<LineStyle> VerticalAxisMinorGridlineStyleProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisExtraGridlineColorProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisUseSuperExponentialFormatProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisUnitProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisTitlePositionProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisTitleFormatStringProperty;
    /// <summary>
    /// Vertical title font weight, on the same numeric scale as the horizontal key, where normal is
    /// 400 and bold is 700.
    /// </summary>
    public static readonly AvaloniaProperty<double> VerticalAxisTitleFontWeightProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisTitleFontSizeProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisTitleFontProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisTitleColorProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisTitleClippingLengthProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisTitleProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisTicklineColorProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisMinorGridlineColorProperty;
    public static readonly AvaloniaProperty<TickStyle> VerticalAxisTickStyleProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisStartPositionProperty;
    /// <summary>
    /// Vertical position tier, the int-typed key of this block.
    /// </summary>
    public static readonly AvaloniaProperty<int> VerticalAxisPositionTierProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisPositionAtZeroCrossingProperty;
    /// <summary>
    /// Vertical axis position, an independent value of the same enum as the horizontal key.
    /// </summary>
    public static readonly AvaloniaProperty<AxisPosition> VerticalAxisPositionProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinorTickSizeProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisMinorTicklineColorProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinorStepProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisMinorGridlineThicknessProperty;
    public static readonly AvaloniaProperty<string> VerticalAxisStringFormatProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisEndPositionProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisCropGridlinesProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAbsoluteMaximumProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAbsoluteMinimumProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAngleProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAxisTitleDistanceProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAxisDistanceProperty;
    public static readonly AvaloniaProperty<OxyColor> VerticalAxisAxislineColorProperty;
    public static readonly AvaloniaProperty<LineStyle> VerticalAxisAxislineStyleProperty;
    public static readonly AvaloniaProperty<double> VerticalAxisAxislineThicknessProperty;
    public static readonly AvaloniaProperty<bool> VerticalAxisClipTitleProperty;
    /// <summary>
    /// Last vertical key and the last field. Every field above is null until the static constructor
    /// below assigns it.
    /// </summary>
    public static readonly AvaloniaProperty<double> VerticalAxisAxisTickToLabelDistanceProperty;
    /// <summary>
    /// Runs once, before first use of the type, including before a subclass instance is first
    /// built. It registers every key, then runs InitPhaseChangeHandlers, then attaches the switch
    /// handlers, in that order. If any step throws, the type fails to initialise, and every later
    /// use of it raises TypeInitializationException.
    /// </summary>
    static AccuracyParallelogram()
    {
        // Registered with Register rather than RegisterDirect, which makes this a styled property
        // whose value lives in the property system. The second argument sets true as the default
        // shared by every instance, and the generic arguments fix the owner and the bool value
        // type.
        ShowDefaultParallelogramProperty = AvaloniaProperty.Register<AccuracyParallelogram, bool>("ShowDefaultParallelogram", true);
        // Same registration for the custom switch, also defaulting to true. With both defaults
        // true, a freshly built instance starts with both outlines enabled.
        ShowCustomParallelogramProperty = AvaloniaProperty.Register<AccuracyParallelogram, bool>("ShowCustomParallelogram", true);

        // Direct registration for the first phase input. The getter lambda reads the instance's
        // CLR property and the setter lambda assigns it. Because a setter is passed, the key can
        // be written by SetValue and two-way bindings. The name comes from nameof, so it follows a
        // rename of the CLR property.
        PhaseResults1Property = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults1), (AccuracyParallelogram o) => o.PhaseResults1, (AccuracyParallelogram o, IEnumerable<DataPoint> v) => o.PhaseResults1 = v);
        // Second phase input, registered the same way with nameof. A changed value is only
        // announced to bindings if the CLR property's setter raises the change, since the lambda
        // does no more than assign it.
        PhaseResults2Property = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults2), (AccuracyParallelogram o) => o.PhaseResults2, (AccuracyParallelogram o, IEnumerable<DataPoint> v) => o.PhaseResults2 = v);
        // Third phase input, identical in shape to the two lines above apart from the digit.
        PhaseResults3Property = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults3), (AccuracyParallelogram o) => o.PhaseResults3, (AccuracyParallelogram o, IEnumerable<DataPoint> v) => o.PhaseResults3 = v);
        // First series registration. From here on, names are string literals that must match the
        // field and CLR property names exactly, character for character. Each line passes a getter
        // and a setter, so every key is read-write.
        SeriesPhase1RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase1RenderInLegend", (AccuracyParallelogram o) => o.SeriesPhase1RenderInLegend, (AccuracyParallelogram o, bool val) => o.SeriesPhase1RenderInLegend = val);
        // String-typed direct registration. The setter lambda passes null through unchanged, so a
        // null title reaches the CLR property as null.
        SeriesPhase1TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase1Title", (AccuracyParallelogram o) => o.SeriesPhase1Title, (AccuracyParallelogram o, string val) => o.SeriesPhase1Title = val);
        SeriesPhase1IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase1IsVisible", (AccuracyParallelogram o) => o.SeriesPhase1IsVisible, (AccuracyParallelogram o, bool val) => o.SeriesPhase1IsVisible = val);
        SeriesPhase1BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase1Background", (AccuracyParallelogram o) => o.SeriesPhase1Background, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase1Background = val);
        SeriesPhase1TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase1TrackerFormatString", (AccuracyParallelogram o) => o.SeriesPhase1TrackerFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase1TrackerFormatString = val);
        SeriesPhase1TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase1TrackerKey", (AccuracyParallelogram o) => o.SeriesPhase1TrackerKey, (AccuracyParallelogram o, string val) => o.SeriesPhase1TrackerKey = val);
        SeriesPhase1LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineJoin>("SeriesPhase1LineJoin", (AccuracyParallelogram o) => o.SeriesPhase1LineJoin, (AccuracyParallelogram o, LineJoin val) => o.SeriesPhase1LineJoin = val);
        SeriesPhase1LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase1LineStyle", (AccuracyParallelogram o) => o.SeriesPhase1LineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase1LineStyle = val);
        SeriesPhase1LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineLegendPosition>("SeriesPhase1LineLegendPosition", (AccuracyParallelogram o) => o.SeriesPhase1LineLegendPosition, (AccuracyParallelogram o, LineLegendPosition val) => o.SeriesPhase1LineLegendPosition = val);
        SeriesPhase1MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase1MarkerFill", (AccuracyParallelogram o) => o.SeriesPhase1MarkerFill, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase1MarkerFill = val);
        // The int generic argument here fixes the marker resolution key's value type. Writes
        // through the key must supply an int.
        SeriesPhase1MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>("SeriesPhase1MarkerResolution", (AccuracyParallelogram o) => o.SeriesPhase1MarkerResolution, (AccuracyParallelogram o, int val) => o.SeriesPhase1MarkerResolution = val);
        SeriesPhase1MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase1MarkerSize", (AccuracyParallelogram o) => o.SeriesPhase1MarkerSize, (AccuracyParallelogram o, double val) => o.SeriesPhase1MarkerSize = val);
        SeriesPhase1MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase1MarkerStroke", (AccuracyParallelogram o) => o.SeriesPhase1MarkerStroke, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase1MarkerStroke = val);
        SeriesPhase1MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase1MarkerStrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase1MarkerStrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase1MarkerStrokeThickness = val);
        SeriesPhase1MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, MarkerType>("SeriesPhase1MarkerType", (AccuracyParallelogram o) => o.SeriesPhase1MarkerType, (AccuracyParallelogram o, MarkerType val) => o.SeriesPhase1MarkerType = val);
        SeriesPhase1StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase1StrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase1StrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase1StrokeThickness = val);
        SeriesPhase1LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase1LabelMargin", (AccuracyParallelogram o) => o.SeriesPhase1LabelMargin, (AccuracyParallelogram o, double val) => o.SeriesPhase1LabelMargin = val);
        SeriesPhase1LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase1LabelFormatString", (AccuracyParallelogram o) => o.SeriesPhase1LabelFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase1LabelFormatString = val);
        SeriesPhase1BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase1BrokenLineThickness", (AccuracyParallelogram o) => o.SeriesPhase1BrokenLineThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase1BrokenLineThickness = val);
        SeriesPhase1BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase1BrokenLineStyle", (AccuracyParallelogram o) => o.SeriesPhase1BrokenLineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase1BrokenLineStyle = val);
        SeriesPhase1BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase1BrokenLineColor", (AccuracyParallelogram o) => o.SeriesPhase1BrokenLineColor, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase1BrokenLineColor = val);
        // Last registration of the first phase block. The second phase block follows in the same
        // order as the field declarations.
        SeriesPhase1ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase1Color", (AccuracyParallelogram o) => o.SeriesPhase1Color, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase1Color = val);
        SeriesPhase2RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase2RenderInLegend", (AccuracyParallelogram o) => o.SeriesPhase2RenderInLegend, (AccuracyParallelogram o, bool val) => o.SeriesPhase2RenderInLegend = val);
        SeriesPhase2TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase2Title", (AccuracyParallelogram o) => o.SeriesPhase2Title, (AccuracyParallelogram o, string val) => o.SeriesPhase2Title = val);
        SeriesPhase2IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase2IsVisible", (AccuracyParallelogram o) => o.SeriesPhase2IsVisible, (AccuracyParallelogram o, bool val) => o.SeriesPhase2IsVisible = val);
        SeriesPhase2BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase2Background", (AccuracyParallelogram o) => o.SeriesPhase2Background, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase2Background = val);
        SeriesPhase2TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase2TrackerFormatString", (AccuracyParallelogram o) => o.SeriesPhase2TrackerFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase2TrackerFormatString = val);
        SeriesPhase2TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase2TrackerKey", (AccuracyParallelogram o) => o.SeriesPhase2TrackerKey, (AccuracyParallelogram o, string val) => o.SeriesPhase2TrackerKey = val);
        SeriesPhase2LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineJoin>("SeriesPhase2LineJoin", (AccuracyParallelogram o) => o.SeriesPhase2LineJoin, (AccuracyParallelogram o, LineJoin val) => o.SeriesPhase2LineJoin = val);
        SeriesPhase2LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase2LineStyle", (AccuracyParallelogram o) => o.SeriesPhase2LineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase2LineStyle = val);
        SeriesPhase2LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineLegendPosition>("SeriesPhase2LineLegendPosition", (AccuracyParallelogram o) => o.SeriesPhase2LineLegendPosition, (AccuracyParallelogram o, LineLegendPosition val) => o.SeriesPhase2LineLegendPosition = val);
        SeriesPhase2MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase2MarkerFill", (AccuracyParallelogram o) => o.SeriesPhase2MarkerFill, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase2MarkerFill = val);
        SeriesPhase2MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>("SeriesPhase2MarkerResolution", (AccuracyParallelogram o) => o.SeriesPhase2MarkerResolution, (AccuracyParallelogram o, int val) => o.SeriesPhase2MarkerResolution = val);
        SeriesPhase2MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase2MarkerSize", (AccuracyParallelogram o) => o.SeriesPhase2MarkerSize, (AccuracyParallelogram o, double val) => o.SeriesPhase2MarkerSize = val);
        SeriesPhase2MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase2MarkerStroke", (AccuracyParallelogram o) => o.SeriesPhase2MarkerStroke, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase2MarkerStroke = val);
        SeriesPhase2MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase2MarkerStrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase2MarkerStrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase2MarkerStrokeThickness = val);
        SeriesPhase2MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, MarkerType>("SeriesPhase2MarkerType", (AccuracyParallelogram o) => o.SeriesPhase2MarkerType, (AccuracyParallelogram o, MarkerType val) => o.SeriesPhase2MarkerType = val);
        SeriesPhase2StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase2StrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase2StrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase2StrokeThickness = val);
        SeriesPhase2LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase2LabelMargin", (AccuracyParallelogram o) => o.SeriesPhase2LabelMargin, (AccuracyParallelogram o, double val) => o.SeriesPhase2LabelMargin = val);
        SeriesPhase2LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase2LabelFormatString", (AccuracyParallelogram o) => o.SeriesPhase2LabelFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase2LabelFormatString = val);
        SeriesPhase2BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase2BrokenLineThickness", (AccuracyParallelogram o) => o.SeriesPhase2BrokenLineThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase2BrokenLineThickness = val);
        SeriesPhase2BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase2BrokenLineStyle", (AccuracyParallelogram o) => o.SeriesPhase2BrokenLineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase2BrokenLineStyle = val);
        SeriesPhase2BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase2BrokenLineColor", (AccuracyParallelogram o) => o.SeriesPhase2BrokenLineColor, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase2BrokenLineColor = val);
        SeriesPhase2ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase2Color", (AccuracyParallelogram o) => o.SeriesPhase2Color, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase2Color = val);
        // Third phase registrations, again one per field and in the same order. The number of
        // registrations has to equal the number of fields, or a field is left null.
        SeriesPhase3RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase3RenderInLegend", (AccuracyParallelogram o) => o.SeriesPhase3RenderInLegend, (AccuracyParallelogram o, bool val) => o.SeriesPhase3RenderInLegend = val);
        SeriesPhase3TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase3Title", (AccuracyParallelogram o) => o.SeriesPhase3Title, (AccuracyParallelogram o, string val) => o.SeriesPhase3Title = val);
        SeriesPhase3IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("SeriesPhase3IsVisible", (AccuracyParallelogram o) => o.SeriesPhase3IsVisible, (AccuracyParallelogram o, bool val) => o.SeriesPhase3IsVisible = val);
        SeriesPhase3BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase3Background", (AccuracyParallelogram o) => o.SeriesPhase3Background, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase3Background = val);
        SeriesPhase3TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase3TrackerFormatString", (AccuracyParallelogram o) => o.SeriesPhase3TrackerFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase3TrackerFormatString = val);
        SeriesPhase3TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase3TrackerKey", (AccuracyParallelogram o) => o.SeriesPhase3TrackerKey, (AccuracyParallelogram o, string val) => o.SeriesPhase3TrackerKey = val);
        SeriesPhase3LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineJoin>("SeriesPhase3LineJoin", (AccuracyParallelogram o) => o.SeriesPhase3LineJoin, (AccuracyParallelogram o, LineJoin val) => o.SeriesPhase3LineJoin = val);
        SeriesPhase3LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase3LineStyle", (AccuracyParallelogram o) => o.SeriesPhase3LineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase3LineStyle = val);
        SeriesPhase3LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineLegendPosition>("SeriesPhase3LineLegendPosition", (AccuracyParallelogram o) => o.SeriesPhase3LineLegendPosition, (AccuracyParallelogram o, LineLegendPosition val) => o.SeriesPhase3LineLegendPosition = val);
        SeriesPhase3MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase3MarkerFill", (AccuracyParallelogram o) => o.SeriesPhase3MarkerFill, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase3MarkerFill = val);
        SeriesPhase3MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>("SeriesPhase3MarkerResolution", (AccuracyParallelogram o) => o.SeriesPhase3MarkerResolution, (AccuracyParallelogram o, int val) => o.SeriesPhase3MarkerResolution = val);
        SeriesPhase3MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase3MarkerSize", (AccuracyParallelogram o) => o.SeriesPhase3MarkerSize, (AccuracyParallelogram o, double val) => o.SeriesPhase3MarkerSize = val);
        SeriesPhase3MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase3MarkerStroke", (AccuracyParallelogram o) => o.SeriesPhase3MarkerStroke, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase3MarkerStroke = val);
        SeriesPhase3MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase3MarkerStrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase3MarkerStrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase3MarkerStrokeThickness = val);
        SeriesPhase3MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, MarkerType>("SeriesPhase3MarkerType", (AccuracyParallelogram o) => o.SeriesPhase3MarkerType, (AccuracyParallelogram o, MarkerType val) => o.SeriesPhase3MarkerType = val);
        SeriesPhase3StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase3StrokeThickness", (AccuracyParallelogram o) => o.SeriesPhase3StrokeThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase3StrokeThickness = val);
        SeriesPhase3LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase3LabelMargin", (AccuracyParallelogram o) => o.SeriesPhase3LabelMargin, (AccuracyParallelogram o, double val) => o.SeriesPhase3LabelMargin = val);
        SeriesPhase3LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("SeriesPhase3LabelFormatString", (AccuracyParallelogram o) => o.SeriesPhase3LabelFormatString, (AccuracyParallelogram o, string val) => o.SeriesPhase3LabelFormatString = val);
        SeriesPhase3BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("SeriesPhase3BrokenLineThickness", (AccuracyParallelogram o) => o.SeriesPhase3BrokenLineThickness, (AccuracyParallelogram o, double val) => o.SeriesPhase3BrokenLineThickness = val);
        SeriesPhase3BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("SeriesPhase3BrokenLineStyle", (AccuracyParallelogram o) => o.SeriesPhase3BrokenLineStyle, (AccuracyParallelogram o, LineStyle val) => o.SeriesPhase3BrokenLineStyle = val);
        SeriesPhase3BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase3BrokenLineColor", (AccuracyParallelogram o) => o.SeriesPhase3BrokenLineColor, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase3BrokenLineColor = val);
        // Last series registration. Once this line runs, every phase and series field is assigned.
        SeriesPhase3ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("SeriesPhase3Color", (AccuracyParallelogram o) => o.SeriesPhase3Color, (AccuracyParallelogram o, OxyColor val) => o.SeriesPhase3Color = val);
        // First horizontal axis registration. The sixty-one lines from here follow the field
        // order, each pairing one literal name with its own getter and setter lambdas.
        HorizontalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinimumMinorStep", (AccuracyParallelogram o) => o.HorizontalAxisMinimumMinorStep, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinimumMinorStep = val);
        HorizontalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinimumMajorStep", (AccuracyParallelogram o) => o.HorizontalAxisMinimumMajorStep, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinimumMajorStep = val);
        // The literal name is what other code finds when it looks the property up by name.
        // Registering two different fields of this owner under the same literal would make them
        // collide.
        HorizontalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinimum", (AccuracyParallelogram o) => o.HorizontalAxisMinimum, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinimum = val);
        HorizontalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMaximumRange", (AccuracyParallelogram o) => o.HorizontalAxisMaximumRange, (AccuracyParallelogram o, double val) => o.HorizontalAxisMaximumRange = val);
        HorizontalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMaximumPadding", (AccuracyParallelogram o) => o.HorizontalAxisMaximumPadding, (AccuracyParallelogram o, double val) => o.HorizontalAxisMaximumPadding = val);
        HorizontalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMaximum", (AccuracyParallelogram o) => o.HorizontalAxisMaximum, (AccuracyParallelogram o, double val) => o.HorizontalAxisMaximum = val);
        HorizontalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMajorTickSize", (AccuracyParallelogram o) => o.HorizontalAxisMajorTickSize, (AccuracyParallelogram o, double val) => o.HorizontalAxisMajorTickSize = val);
        HorizontalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMajorStep", (AccuracyParallelogram o) => o.HorizontalAxisMajorStep, (AccuracyParallelogram o, double val) => o.HorizontalAxisMajorStep = val);
        HorizontalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMajorGridlineThickness", (AccuracyParallelogram o) => o.HorizontalAxisMajorGridlineThickness, (AccuracyParallelogram o, double val) => o.HorizontalAxisMajorGridlineThickness = val);
        HorizontalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("HorizontalAxisMajorGridlineStyle", (AccuracyParallelogram o) => o.HorizontalAxisMajorGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.HorizontalAxisMajorGridlineStyle = val);
        HorizontalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisMajorGridlineColor", (AccuracyParallelogram o) => o.HorizontalAxisMajorGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisMajorGridlineColor = val);
        HorizontalAxisLayerProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, AxisLayer>("HorizontalAxisLayer", (AccuracyParallelogram o) => o.HorizontalAxisLayer, (AccuracyParallelogram o, AxisLayer val) => o.HorizontalAxisLayer = val);
        HorizontalAxisKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisKey", (AccuracyParallelogram o) => o.HorizontalAxisKey, (AccuracyParallelogram o, string val) => o.HorizontalAxisKey = val);
        HorizontalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinimumPadding", (AccuracyParallelogram o) => o.HorizontalAxisMinimumPadding, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinimumPadding = val);
        HorizontalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisIsZoomEnabled", (AccuracyParallelogram o) => o.HorizontalAxisIsZoomEnabled, (AccuracyParallelogram o, bool val) => o.HorizontalAxisIsZoomEnabled = val);
        HorizontalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisIsPanEnabled", (AccuracyParallelogram o) => o.HorizontalAxisIsPanEnabled, (AccuracyParallelogram o, bool val) => o.HorizontalAxisIsPanEnabled = val);
        HorizontalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisIsAxisVisible", (AccuracyParallelogram o) => o.HorizontalAxisIsAxisVisible, (AccuracyParallelogram o, bool val) => o.HorizontalAxisIsAxisVisible = val);
        HorizontalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisIntervalLength", (AccuracyParallelogram o) => o.HorizontalAxisIntervalLength, (AccuracyParallelogram o, double val) => o.HorizontalAxisIntervalLength = val);
        HorizontalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisFilterMinValue", (AccuracyParallelogram o) => o.HorizontalAxisFilterMinValue, (AccuracyParallelogram o, double val) => o.HorizontalAxisFilterMinValue = val);
        HorizontalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisFilterMaxValue", (AccuracyParallelogram o) => o.HorizontalAxisFilterMaxValue, (AccuracyParallelogram o, double val) => o.HorizontalAxisFilterMaxValue = val);
        // The Func of double and bool generic argument makes the key carry a delegate. The setter
        // lambda assigns the delegate reference exactly as received.
        HorizontalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, Func<double, bool>>("HorizontalAxisFilterFunction", (AccuracyParallelogram o) => o.HorizontalAxisFilterFunction, (AccuracyParallelogram o, Func<double, bool> val) => o.HorizontalAxisFilterFunction = val);
        // The double array generic argument fixes the value type. Whatever array reference the
        // property system hands over is assigned directly by the setter lambda.
        HorizontalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double[]>("HorizontalAxisExtraGridlines", (AccuracyParallelogram o) => o.HorizontalAxisExtraGridlines, (AccuracyParallelogram o, double[] val) => o.HorizontalAxisExtraGridlines = val);
        HorizontalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisExtraGridlineThickness", (AccuracyParallelogram o) => o.HorizontalAxisExtraGridlineThickness, (AccuracyParallelogram o, double val) => o.HorizontalAxisExtraGridlineThickness = val);
        HorizontalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("HorizontalAxisExtraGridlineStyle", (AccuracyParallelogram o) => o.HorizontalAxisExtraGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.HorizontalAxisExtraGridlineStyle = val);
        HorizontalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinimumRange", (AccuracyParallelogram o) => o.HorizontalAxisMinimumRange, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinimumRange = val);
        HorizontalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("HorizontalAxisMinorGridlineStyle", (AccuracyParallelogram o) => o.HorizontalAxisMinorGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.HorizontalAxisMinorGridlineStyle = val);
        HorizontalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisExtraGridlineColor", (AccuracyParallelogram o) => o.HorizontalAxisExtraGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisExtraGridlineColor = val);
        HorizontalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisUseSuperExponentialFormat", (AccuracyParallelogram o) => o.HorizontalAxisUseSuperExponentialFormat, (AccuracyParallelogram o, bool val) => o.HorizontalAxisUseSuperExponentialFormat = val);
        HorizontalAxisUnitProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisUnit", (AccuracyParallelogram o) => o.HorizontalAxisUnit, (AccuracyParallelogram o, string val) => o.HorizontalAxisUnit = val);
        HorizontalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisTitlePosition", (AccuracyParallelogram o) => o.HorizontalAxisTitlePosition, (AccuracyParallelogram o, double val) => o.HorizontalAxisTitlePosition = val);
        HorizontalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisTitleFormatString", (AccuracyParallelogram o) => o.HorizontalAxisTitleFormatString, (AccuracyParallelogram o, string val) => o.HorizontalAxisTitleFormatString = val);
        // Font weight registered as a double, matching its field type. Numeric weights such as 400
        // or 700 pass straight through to the CLR property.
        HorizontalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisTitleFontWeight", (AccuracyParallelogram o) => o.HorizontalAxisTitleFontWeight, (AccuracyParallelogram o, double val) => o.HorizontalAxisTitleFontWeight = val);
        HorizontalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisTitleFontSize", (AccuracyParallelogram o) => o.HorizontalAxisTitleFontSize, (AccuracyParallelogram o, double val) => o.HorizontalAxisTitleFontSize = val);
        HorizontalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisTitleFont", (AccuracyParallelogram o) => o.HorizontalAxisTitleFont, (AccuracyParallelogram o, string val) => o.HorizontalAxisTitleFont = val);
        HorizontalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisTitleColor", (AccuracyParallelogram o) => o.HorizontalAxisTitleColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisTitleColor = val);
        HorizontalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisTitleClippingLength", (AccuracyParallelogram o) => o.HorizontalAxisTitleClippingLength, (AccuracyParallelogram o, double val) => o.HorizontalAxisTitleClippingLength = val);
        HorizontalAxisTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisTitle", (AccuracyParallelogram o) => o.HorizontalAxisTitle, (AccuracyParallelogram o, string val) => o.HorizontalAxisTitle = val);
        HorizontalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisTicklineColor", (AccuracyParallelogram o) => o.HorizontalAxisTicklineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisTicklineColor = val);
        HorizontalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisMinorGridlineColor", (AccuracyParallelogram o) => o.HorizontalAxisMinorGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisMinorGridlineColor = val);
        HorizontalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, TickStyle>("HorizontalAxisTickStyle", (AccuracyParallelogram o) => o.HorizontalAxisTickStyle, (AccuracyParallelogram o, TickStyle val) => o.HorizontalAxisTickStyle = val);
        HorizontalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisStartPosition", (AccuracyParallelogram o) => o.HorizontalAxisStartPosition, (AccuracyParallelogram o, double val) => o.HorizontalAxisStartPosition = val);
        // Position tier registered with int, the only int key among the axis registrations.
        HorizontalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>("HorizontalAxisPositionTier", (AccuracyParallelogram o) => o.HorizontalAxisPositionTier, (AccuracyParallelogram o, int val) => o.HorizontalAxisPositionTier = val);
        HorizontalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisPositionAtZeroCrossing", (AccuracyParallelogram o) => o.HorizontalAxisPositionAtZeroCrossing, (AccuracyParallelogram o, bool val) => o.HorizontalAxisPositionAtZeroCrossing = val);
        HorizontalAxisPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, AxisPosition>("HorizontalAxisPosition", (AccuracyParallelogram o) => o.HorizontalAxisPosition, (AccuracyParallelogram o, AxisPosition val) => o.HorizontalAxisPosition = val);
        HorizontalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinorTickSize", (AccuracyParallelogram o) => o.HorizontalAxisMinorTickSize, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinorTickSize = val);
        HorizontalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisMinorTicklineColor", (AccuracyParallelogram o) => o.HorizontalAxisMinorTicklineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisMinorTicklineColor = val);
        HorizontalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinorStep", (AccuracyParallelogram o) => o.HorizontalAxisMinorStep, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinorStep = val);
        HorizontalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisMinorGridlineThickness", (AccuracyParallelogram o) => o.HorizontalAxisMinorGridlineThickness, (AccuracyParallelogram o, double val) => o.HorizontalAxisMinorGridlineThickness = val);
        HorizontalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("HorizontalAxisStringFormat", (AccuracyParallelogram o) => o.HorizontalAxisStringFormat, (AccuracyParallelogram o, string val) => o.HorizontalAxisStringFormat = val);
        HorizontalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisEndPosition", (AccuracyParallelogram o) => o.HorizontalAxisEndPosition, (AccuracyParallelogram o, double val) => o.HorizontalAxisEndPosition = val);
        HorizontalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisCropGridlines", (AccuracyParallelogram o) => o.HorizontalAxisCropGridlines, (AccuracyParallelogram o, bool val) => o.HorizontalAxisCropGridlines = val);
        HorizontalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAbsoluteMaximum", (AccuracyParallelogram o) => o.HorizontalAxisAbsoluteMaximum, (AccuracyParallelogram o, double val) => o.HorizontalAxisAbsoluteMaximum = val);
        HorizontalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAbsoluteMinimum", (AccuracyParallelogram o) => o.HorizontalAxisAbsoluteMinimum, (AccuracyParallelogram o, double val) => o.HorizontalAxisAbsoluteMinimum = val);
        HorizontalAxisAngleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAngle", (AccuracyParallelogram o) => o.HorizontalAxisAngle, (AccuracyParallelogram o, double val) => o.HorizontalAxisAngle = val);
        HorizontalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAxisTitleDistance", (AccuracyParallelogram o) => o.HorizontalAxisAxisTitleDistance, (AccuracyParallelogram o, double val) => o.HorizontalAxisAxisTitleDistance = val);
        HorizontalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAxisDistance", (AccuracyParallelogram o) => o.HorizontalAxisAxisDistance, (AccuracyParallelogram o, double val) => o.HorizontalAxisAxisDistance = val);
        HorizontalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("HorizontalAxisAxislineColor", (AccuracyParallelogram o) => o.HorizontalAxisAxislineColor, (AccuracyParallelogram o, OxyColor val) => o.HorizontalAxisAxislineColor = val);
        HorizontalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("HorizontalAxisAxislineStyle", (AccuracyParallelogram o) => o.HorizontalAxisAxislineStyle, (AccuracyParallelogram o, LineStyle val) => o.HorizontalAxisAxislineStyle = val);
        HorizontalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAxislineThickness", (AccuracyParallelogram o) => o.HorizontalAxisAxislineThickness, (AccuracyParallelogram o, double val) => o.HorizontalAxisAxislineThickness = val);
        HorizontalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("HorizontalAxisClipTitle", (AccuracyParallelogram o) => o.HorizontalAxisClipTitle, (AccuracyParallelogram o, bool val) => o.HorizontalAxisClipTitle = val);
        // Last horizontal registration. The vertical registrations follow in matching order.
        HorizontalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("HorizontalAxisAxisTickToLabelDistance", (AccuracyParallelogram o) => o.HorizontalAxisAxisTickToLabelDistance, (AccuracyParallelogram o, double val) => o.HorizontalAxisAxisTickToLabelDistance = val);
        // First vertical axis registration. Together with the following lines it mirrors the
        // horizontal block one line for one.
        VerticalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinimumMinorStep", (AccuracyParallelogram o) => o.VerticalAxisMinimumMinorStep, (AccuracyParallelogram o, double val) => o.VerticalAxisMinimumMinorStep = val);
        VerticalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinimumMajorStep", (AccuracyParallelogram o) => o.VerticalAxisMinimumMajorStep, (AccuracyParallelogram o, double val) => o.VerticalAxisMinimumMajorStep = val);
        VerticalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinimum", (AccuracyParallelogram o) => o.VerticalAxisMinimum, (AccuracyParallelogram o, double val) => o.VerticalAxisMinimum = val);
        VerticalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMaximumRange", (AccuracyParallelogram o) => o.VerticalAxisMaximumRange, (AccuracyParallelogram o, double val) => o.VerticalAxisMaximumRange = val);
        VerticalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMaximumPadding", (AccuracyParallelogram o) => o.VerticalAxisMaximumPadding, (AccuracyParallelogram o, double val) => o.VerticalAxisMaximumPadding = val);
        VerticalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMaximum", (AccuracyParallelogram o) => o.VerticalAxisMaximum, (AccuracyParallelogram o, double val) => o.VerticalAxisMaximum = val);
        VerticalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMajorTickSize", (AccuracyParallelogram o) => o.VerticalAxisMajorTickSize, (AccuracyParallelogram o, double val) => o.VerticalAxisMajorTickSize = val);
        VerticalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMajorStep", (AccuracyParallelogram o) => o.VerticalAxisMajorStep, (AccuracyParallelogram o, double val) => o.VerticalAxisMajorStep = val);
        VerticalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMajorGridlineThickness", (AccuracyParallelogram o) => o.VerticalAxisMajorGridlineThickness, (AccuracyParallelogram o, double val) => o.VerticalAxisMajorGridlineThickness = val);
        VerticalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("VerticalAxisMajorGridlineStyle", (AccuracyParallelogram o) => o.VerticalAxisMajorGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.VerticalAxisMajorGridlineStyle = val);
        VerticalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisMajorGridlineColor", (AccuracyParallelogram o) => o.VerticalAxisMajorGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisMajorGridlineColor = val);
        VerticalAxisLayerProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, AxisLayer>("VerticalAxisLayer", (AccuracyParallelogram o) => o.VerticalAxisLayer, (AccuracyParallelogram o, AxisLayer val) => o.VerticalAxisLayer = val);
        VerticalAxisKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisKey", (AccuracyParallelogram o) => o.VerticalAxisKey, (AccuracyParallelogram o, string val) => o.VerticalAxisKey = val);
        VerticalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinimumPadding", (AccuracyParallelogram o) => o.VerticalAxisMinimumPadding, (AccuracyParallelogram o, double val) => o.VerticalAxisMinimumPadding = val);
        VerticalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisIsZoomEnabled", (AccuracyParallelogram o) => o.VerticalAxisIsZoomEnabled, (AccuracyParallelogram o, bool val) => o.VerticalAxisIsZoomEnabled = val);
        VerticalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisIsPanEnabled", (AccuracyParallelogram o) => o.VerticalAxisIsPanEnabled, (AccuracyParallelogram o, bool val) => o.VerticalAxisIsPanEnabled = val);
        VerticalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisIsAxisVisible", (AccuracyParallelogram o) => o.VerticalAxisIsAxisVisible, (AccuracyParallelogram o, bool val) => o.VerticalAxisIsAxisVisible = val);
        VerticalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisIntervalLength", (AccuracyParallelogram o) => o.VerticalAxisIntervalLength, (AccuracyParallelogram o, double val) => o.VerticalAxisIntervalLength = val);
        VerticalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisFilterMinValue", (AccuracyParallelogram o) => o.VerticalAxisFilterMinValue, (AccuracyParallelogram o, double val) => o.VerticalAxisFilterMinValue = val);
        VerticalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisFilterMaxValue", (AccuracyParallelogram o) => o.VerticalAxisFilterMaxValue, (AccuracyParallelogram o, double val) => o.VerticalAxisFilterMaxValue = val);
        // Vertical filter delegate registration, typed like its horizontal counterpart.
        VerticalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, Func<double, bool>>("VerticalAxisFilterFunction", (AccuracyParallelogram o) => o.VerticalAxisFilterFunction, (AccuracyParallelogram o, Func<double, bool> val) => o.VerticalAxisFilterFunction = val);
        // Vertical extra gridline array registration. Its setter, too, assigns the array reference
        // it is given.
        VerticalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double[]>("VerticalAxisExtraGridlines", (AccuracyParallelogram o) => o.VerticalAxisExtraGridlines, (AccuracyParallelogram o, double[] val) => o.VerticalAxisExtraGridlines = val);
        VerticalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisExtraGridlineThickness", (AccuracyParallelogram o) => o.VerticalAxisExtraGridlineThickness, (AccuracyParallelogram o, double val) => o.VerticalAxisExtraGridlineThickness = val);
        VerticalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("VerticalAxisExtraGridlineStyle", (AccuracyParallelogram o) => o.VerticalAxisExtraGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.VerticalAxisExtraGridlineStyle = val);
        VerticalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinimumRange", (AccuracyParallelogram o) => o.VerticalAxisMinimumRange, (AccuracyParallelogram o, double val) => o.VerticalAxisMinimumRange = val);
        VerticalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("VerticalAxisMinorGridlineStyle", (AccuracyParallelogram o) => o.VerticalAxisMinorGridlineStyle, (AccuracyParallelogram o, LineStyle val) => o.VerticalAxisMinorGridlineStyle = val);
        VerticalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisExtraGridlineColor", (AccuracyParallelogram o) => o.VerticalAxisExtraGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisExtraGridlineColor = val);
        VerticalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisUseSuperExponentialFormat", (AccuracyParallelogram o) => o.VerticalAxisUseSuperExponentialFormat, (AccuracyParallelogram o, bool val) => o.VerticalAxisUseSuperExponentialFormat = val);
        VerticalAxisUnitProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisUnit", (AccuracyParallelogram o) => o.VerticalAxisUnit, (AccuracyParallelogram o, string val) => o.VerticalAxisUnit = val);
        VerticalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisTitlePosition", (AccuracyParallelogram o) => o.VerticalAxisTitlePosition, (AccuracyParallelogram o, double val) => o.VerticalAxisTitlePosition = val);
        VerticalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisTitleFormatString", (AccuracyParallelogram o) => o.VerticalAxisTitleFormatString, (AccuracyParallelogram o, string val) => o.VerticalAxisTitleFormatString = val);
        VerticalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisTitleFontWeight", (AccuracyParallelogram o) => o.VerticalAxisTitleFontWeight, (AccuracyParallelogram o, double val) => o.VerticalAxisTitleFontWeight = val);
        VerticalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisTitleFontSize", (AccuracyParallelogram o) => o.VerticalAxisTitleFontSize, (AccuracyParallelogram o, double val) => o.VerticalAxisTitleFontSize = val);
        VerticalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisTitleFont", (AccuracyParallelogram o) => o.VerticalAxisTitleFont, (AccuracyParallelogram o, string val) => o.VerticalAxisTitleFont = val);
        VerticalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisTitleColor", (AccuracyParallelogram o) => o.VerticalAxisTitleColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisTitleColor = val);
        VerticalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisTitleClippingLength", (AccuracyParallelogram o) => o.VerticalAxisTitleClippingLength, (AccuracyParallelogram o, double val) => o.VerticalAxisTitleClippingLength = val);
        VerticalAxisTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisTitle", (AccuracyParallelogram o) => o.VerticalAxisTitle, (AccuracyParallelogram o, string val) => o.VerticalAxisTitle = val);
        VerticalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisTicklineColor", (AccuracyParallelogram o) => o.VerticalAxisTicklineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisTicklineColor = val);
        VerticalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisMinorGridlineColor", (AccuracyParallelogram o) => o.VerticalAxisMinorGridlineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisMinorGridlineColor = val);
        VerticalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, TickStyle>("VerticalAxisTickStyle", (AccuracyParallelogram o) => o.VerticalAxisTickStyle, (AccuracyParallelogram o, TickStyle val) => o.VerticalAxisTickStyle = val);
        VerticalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisStartPosition", (AccuracyParallelogram o) => o.VerticalAxisStartPosition, (AccuracyParallelogram o, double val) => o.VerticalAxisStartPosition = val);
        VerticalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>("VerticalAxisPositionTier", (AccuracyParallelogram o) => o.VerticalAxisPositionTier, (AccuracyParallelogram o, int val) => o.VerticalAxisPositionTier = val);
        VerticalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisPositionAtZeroCrossing", (AccuracyParallelogram o) => o.VerticalAxisPositionAtZeroCrossing, (AccuracyParallelogram o, bool val) => o.VerticalAxisPositionAtZeroCrossing = val);
        VerticalAxisPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, AxisPosition>("VerticalAxisPosition", (AccuracyParallelogram o) => o.VerticalAxisPosition, (AccuracyParallelogram o, AxisPosition val) => o.VerticalAxisPosition = val);
        VerticalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinorTickSize", (AccuracyParallelogram o) => o.VerticalAxisMinorTickSize, (AccuracyParallelogram o, double val) => o.VerticalAxisMinorTickSize = val);
        VerticalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisMinorTicklineColor", (AccuracyParallelogram o) => o.VerticalAxisMinorTicklineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisMinorTicklineColor = val);
        VerticalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinorStep", (AccuracyParallelogram o) => o.VerticalAxisMinorStep, (AccuracyParallelogram o, double val) => o.VerticalAxisMinorStep = val);
        VerticalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisMinorGridlineThickness", (AccuracyParallelogram o) => o.VerticalAxisMinorGridlineThickness, (AccuracyParallelogram o, double val) => o.VerticalAxisMinorGridlineThickness = val);
        VerticalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>("VerticalAxisStringFormat", (AccuracyParallelogram o) => o.VerticalAxisStringFormat, (AccuracyParallelogram o, string val) => o.VerticalAxisStringFormat = val);
        VerticalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisEndPosition", (AccuracyParallelogram o) => o.VerticalAxisEndPosition, (AccuracyParallelogram o, double val) => o.VerticalAxisEndPosition = val);
        VerticalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisCropGridlines", (AccuracyParallelogram o) => o.VerticalAxisCropGridlines, (AccuracyParallelogram o, bool val) => o.VerticalAxisCropGridlines = val);
        VerticalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAbsoluteMaximum", (AccuracyParallelogram o) => o.VerticalAxisAbsoluteMaximum, (AccuracyParallelogram o, double val) => o.VerticalAxisAbsoluteMaximum = val);
        VerticalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAbsoluteMinimum", (AccuracyParallelogram o) => o.VerticalAxisAbsoluteMinimum, (AccuracyParallelogram o, double val) => o.VerticalAxisAbsoluteMinimum = val);
        VerticalAxisAngleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAngle", (AccuracyParallelogram o) => o.VerticalAxisAngle, (AccuracyParallelogram o, double val) => o.VerticalAxisAngle = val);
        VerticalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAxisTitleDistance", (AccuracyParallelogram o) => o.VerticalAxisAxisTitleDistance, (AccuracyParallelogram o, double val) => o.VerticalAxisAxisTitleDistance = val);
        VerticalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAxisDistance", (AccuracyParallelogram o) => o.VerticalAxisAxisDistance, (AccuracyParallelogram o, double val) => o.VerticalAxisAxisDistance = val);
        VerticalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>("VerticalAxisAxislineColor", (AccuracyParallelogram o) => o.VerticalAxisAxislineColor, (AccuracyParallelogram o, OxyColor val) => o.VerticalAxisAxislineColor = val);
        VerticalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, LineStyle>("VerticalAxisAxislineStyle", (AccuracyParallelogram o) => o.VerticalAxisAxislineStyle, (AccuracyParallelogram o, LineStyle val) => o.VerticalAxisAxislineStyle = val);
        VerticalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAxislineThickness", (AccuracyParallelogram o) => o.VerticalAxisAxislineThickness, (AccuracyParallelogram o, double val) => o.VerticalAxisAxislineThickness = val);
        VerticalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>("VerticalAxisClipTitle", (AccuracyParallelogram o) => o.VerticalAxisClipTitle, (AccuracyParallelogram o, bool val) => o.VerticalAxisClipTitle = val);
        // Last registration. From this point every static key field is non-null.
        VerticalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>("VerticalAxisAxisTickToLabelDistance", (AccuracyParallelogram o) => o.VerticalAxisAxisTickToLabelDistance, (AccuracyParallelogram o, double val) => o.VerticalAxisAxisTickToLabelDistance = val);
        // Called only after every key above has been assigned, so anything it refers to among
        // those fields is already set when it runs.
        InitPhaseChangeHandlers();
        // Class handler on the styled switch's change stream. It applies to every
        // AccuracyParallelogram and subclass instance, so no per-instance subscription or
        // unsubscription is needed.
        ShowDefaultParallelogramProperty.Changed.AddClassHandler(delegate (AccuracyParallelogram x, AvaloniaPropertyChangedEventArgs e)
        {
            // x is the instance whose switch changed. The event arguments are not read, so turning
            // the switch on and turning it off both lead to the same UpdateBounds call.
            x.UpdateBounds();
        });
        // Same class-level hook for the custom switch. The two switches share no handler object
        // but end in the same call.
        ShowCustomParallelogramProperty.Changed.AddClassHandler(delegate (AccuracyParallelogram x, AvaloniaPropertyChangedEventArgs e)
        {
            // Recomputes on the changed instance, just as for the default switch. A change to
            // either switch therefore has the same effect.
            x.UpdateBounds();
        });
    }
}
