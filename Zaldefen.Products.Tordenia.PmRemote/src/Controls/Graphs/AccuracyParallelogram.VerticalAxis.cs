/*
 * Exposes the horizontal and vertical OxyPlot axes of the accuracy graph as bindable control
 * properties, and keeps no state of its own. Each getter reads straight from HorizontalAxis or
 * VerticalAxis, so the axis object is the only place the value is stored. Each setter first copies
 * the axis's current value into a local and writes the new value to the axis. It then passes that
 * local by reference to SetAndRaise along with the matching registered property. SetAndRaise
 * compares the old copy with the new value and raises a change notification only when they differ,
 * so bindings hear every real change while redundant sets stay silent. Both axes must exist before
 * any member here is read or written, or the access throws.
 */
using System;
using OxyPlot;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
public abstract partial class AccuracyParallelogram: GraphBase, IXYAxisGraph
{
	#region Properties
	#region Axis
	#region Horizontal
	/// <summary>
	/// SetAndRaise needs a field it can compare and overwrite by reference, so it gets the local
	/// copy of the old value; overwriting that copy leaves the axis untouched, and the axis keeps
	/// the value just written.
	/// </summary>
	public double HorizontalAxisAxislineThickness
	{
		get => HorizontalAxis.AxislineThickness;
		// The axis is written before SetAndRaise runs, so a change handler that reads this
		// property already sees the new value; with the steps swapped, handlers would read the old
		// one. Example: going from 1 to 2 writes 2, then raises a change from 1 to 2; setting 2
		// again writes 2 and raises nothing.
		set { var pv = HorizontalAxis.AxislineThickness; HorizontalAxis.AxislineThickness = value; this.SetAndRaise(HorizontalAxisAxislineThicknessProperty, ref pv, value); }
	}

	public bool HorizontalAxisClipTitle
	{
		get => HorizontalAxis.ClipTitle;
		// Setting false while the axis already holds false still writes the axis but raises no
		// notification, because the old and new values compare equal.
		set { var pv = HorizontalAxis.ClipTitle; HorizontalAxis.ClipTitle = value; this.SetAndRaise(HorizontalAxisClipTitleProperty, ref pv, value); }
	}

	public double HorizontalAxisAxisTickToLabelDistance
	{
		get => HorizontalAxis.AxisTickToLabelDistance;
		// Because the axis is written first, a change handler that throws leaves the axis holding
		// the new value even though the notification did not complete.
		set { var pv = HorizontalAxis.AxisTickToLabelDistance; HorizontalAxis.AxisTickToLabelDistance = value; this.SetAndRaise(HorizontalAxisAxisTickToLabelDistanceProperty, ref pv, value); }
	}
	#endregion  // !Horizontal

	#region Vertical
	#region MinimumMinorStep
	/// <summary>
	/// OxyPlot consults this floor only when the minor step is chosen automatically, which happens
	/// while VerticalAxisMinorStep is NaN; a fixed minor step bypasses it.
	/// </summary>
	public double VerticalAxisMinimumMinorStep
	{
		get => VerticalAxis.MinimumMinorStep;
		set { var pv = VerticalAxis.MinimumMinorStep; VerticalAxis.MinimumMinorStep = value; this.SetAndRaise(VerticalAxisMinimumMinorStepProperty, ref pv, value); }
	}
	#endregion  // !MinimumMinorStep


	#region MinimumMajorStep
	public double VerticalAxisMinimumMajorStep
	{
		get => VerticalAxis.MinimumMajorStep;
		set { var pv = VerticalAxis.MinimumMajorStep; VerticalAxis.MinimumMajorStep = value; this.SetAndRaise(VerticalAxisMinimumMajorStepProperty, ref pv, value); }
	}
	#endregion  // !MinimumMajorStep


	#region Minimum
	/// <summary>
	/// OxyPlot reads NaN as "compute from the data". Double equality treats NaN as equal to NaN, so
	/// setting NaN while the axis already holds NaN raises no notification.
	/// </summary>
	public double VerticalAxisMinimum
	{
		get => VerticalAxis.Minimum;
		set { var pv = VerticalAxis.Minimum; VerticalAxis.Minimum = value; this.SetAndRaise(VerticalAxisMinimumProperty, ref pv, value); }
	}
	#endregion  // !Minimum


	#region MaximumRange
	/// <summary>
	/// Caps how wide the visible span may become when zooming out. Nothing here checks it against
	/// VerticalAxisMinimumRange, so a caller can set a cap below the floor.
	/// </summary>
	public double VerticalAxisMaximumRange
	{
		get => VerticalAxis.MaximumRange;
		set { var pv = VerticalAxis.MaximumRange; VerticalAxis.MaximumRange = value; this.SetAndRaise(VerticalAxisMaximumRangeProperty, ref pv, value); }
	}
	#endregion  // !MaximumRange


	#region MaximumPadding
	/// <summary>
	/// This is a fraction of the data range that is added above the data when the maximum is
	/// automatic. Example: with data from 0 to 50, a padding of 0.1 adds 5, so the top becomes 55.
	/// </summary>
	public double VerticalAxisMaximumPadding
	{
		get => VerticalAxis.MaximumPadding;
		set { var pv = VerticalAxis.MaximumPadding; VerticalAxis.MaximumPadding = value; this.SetAndRaise(VerticalAxisMaximumPaddingProperty, ref pv, value); }
	}
	#endregion  // !MaximumPadding


	#region Maximum
	public double VerticalAxisMaximum
	{
		get => VerticalAxis.Maximum;
		// Minimum and Maximum are written independently and each raises its own notification;
		// nothing here keeps Minimum below Maximum, so a binding that sets both passes through an
		// intermediate pair.
		set { var pv = VerticalAxis.Maximum; VerticalAxis.Maximum = value; this.SetAndRaise(VerticalAxisMaximumProperty, ref pv, value); }
	}
	#endregion  // !Maximum


	#region MajorTickSize
	public double VerticalAxisMajorTickSize
	{
		get => VerticalAxis.MajorTickSize;
		set { var pv = VerticalAxis.MajorTickSize; VerticalAxis.MajorTickSize = value; this.SetAndRaise(VerticalAxisMajorTickSizeProperty, ref pv, value); }
	}
	#endregion  // !MajorTickSize


	#region MajorStep
	public double VerticalAxisMajorStep
	{
		get => VerticalAxis.MajorStep;
		// NaN lets OxyPlot pick the step. Example: with a fixed range of 0 to 100 and a step of
		// 20, major ticks fall at 0, 20, 40, 60, 80 and 100.
		set { var pv = VerticalAxis.MajorStep; VerticalAxis.MajorStep = value; this.SetAndRaise(VerticalAxisMajorStepProperty, ref pv, value); }
	}
	#endregion  // !MajorStep


	#region MajorGridlineThickness
	public double VerticalAxisMajorGridlineThickness
	{
		get => VerticalAxis.MajorGridlineThickness;
		set { var pv = VerticalAxis.MajorGridlineThickness; VerticalAxis.MajorGridlineThickness = value; this.SetAndRaise(VerticalAxisMajorGridlineThicknessProperty, ref pv, value); }
	}
	#endregion  // !MajorGridlineThickness


	#region MajorGridlineStyle
	public LineStyle VerticalAxisMajorGridlineStyle
	{
		get => VerticalAxis.MajorGridlineStyle;
		set { var pv = VerticalAxis.MajorGridlineStyle; VerticalAxis.MajorGridlineStyle = value; this.SetAndRaise(VerticalAxisMajorGridlineStyleProperty, ref pv, value); }
	}
	#endregion  // !MajorGridlineStyle


	#region MajorGridlineColor
	public OxyColor VerticalAxisMajorGridlineColor
	{
		get => VerticalAxis.MajorGridlineColor;
		set { var pv = VerticalAxis.MajorGridlineColor; VerticalAxis.MajorGridlineColor = value; this.SetAndRaise(VerticalAxisMajorGridlineColorProperty, ref pv, value); }
	}
	#endregion  // !MajorGridlineColor


	#region Layer
	public OxyPlot.Axes.AxisLayer VerticalAxisLayer
	{
		get => VerticalAxis.Layer;
		set { var pv = VerticalAxis.Layer; VerticalAxis.Layer = value; this.SetAndRaise(VerticalAxisLayerProperty, ref pv, value); }
	}
	#endregion  // !Layer


	#region Key
	public string VerticalAxisKey
	{
		get => VerticalAxis.Key;
		// Series that refer to this axis by key must name the same string, so this value and their
		// keys have to change together. Strings compare by content, so assigning an equal string
		// raises nothing.
		set { var pv = VerticalAxis.Key; VerticalAxis.Key = value; this.SetAndRaise(VerticalAxisKeyProperty, ref pv, value); }
	}
	#endregion  // !Key


	#region MinimumPadding
	public double VerticalAxisMinimumPadding
	{
		get => VerticalAxis.MinimumPadding;
		set { var pv = VerticalAxis.MinimumPadding; VerticalAxis.MinimumPadding = value; this.SetAndRaise(VerticalAxisMinimumPaddingProperty, ref pv, value); }
	}
	#endregion  // !MinimumPadding


	#region IsZoomEnabled
	public bool VerticalAxisIsZoomEnabled
	{
		get => VerticalAxis.IsZoomEnabled;
		// Turning zoom off here affects only the vertical axis; the horizontal axis keeps its own
		// setting.
		set { var pv = VerticalAxis.IsZoomEnabled; VerticalAxis.IsZoomEnabled = value; this.SetAndRaise(VerticalAxisIsZoomEnabledProperty, ref pv, value); }
	}
	#endregion  // !IsZoomEnabled


	#region IsPanEnabled
	public bool VerticalAxisIsPanEnabled
	{
		get => VerticalAxis.IsPanEnabled;
		set { var pv = VerticalAxis.IsPanEnabled; VerticalAxis.IsPanEnabled = value; this.SetAndRaise(VerticalAxisIsPanEnabledProperty, ref pv, value); }
	}
	#endregion  // !IsPanEnabled


	#region IsAxisVisible
	public bool VerticalAxisIsAxisVisible
	{
		get => VerticalAxis.IsAxisVisible;
		set { var pv = VerticalAxis.IsAxisVisible; VerticalAxis.IsAxisVisible = value; this.SetAndRaise(VerticalAxisIsAxisVisibleProperty, ref pv, value); }
	}
	#endregion  // !IsAxisVisible


	#region IntervalLength
	public double VerticalAxisIntervalLength
	{
		get => VerticalAxis.IntervalLength;
		// OxyPlot measures this in device units and uses it to choose an automatic major step.
		// Example: a 300-unit-tall axis with 60 per interval gets roughly five intervals.
		set { var pv = VerticalAxis.IntervalLength; VerticalAxis.IntervalLength = value; this.SetAndRaise(VerticalAxisIntervalLengthProperty, ref pv, value); }
	}
	#endregion  // !IntervalLength


	#region FilterMinValue
	public double VerticalAxisFilterMinValue
	{
		get => VerticalAxis.FilterMinValue;
		// Together with VerticalAxisFilterMaxValue, this bounds which values series plot on this
		// axis; values outside the pair are skipped rather than clipped.
		set { var pv = VerticalAxis.FilterMinValue; VerticalAxis.FilterMinValue = value; this.SetAndRaise(VerticalAxisFilterMinValueProperty, ref pv, value); }
	}
	#endregion  // !FilterMinValue


	#region FilterMaxValue
	public double VerticalAxisFilterMaxValue
	{
		get => VerticalAxis.FilterMaxValue;
		set { var pv = VerticalAxis.FilterMaxValue; VerticalAxis.FilterMaxValue = value; this.SetAndRaise(VerticalAxisFilterMaxValueProperty, ref pv, value); }
	}
	#endregion  // !FilterMaxValue


	#region FilterFunction
	public Func<double, bool> VerticalAxisFilterFunction
	{
		get => VerticalAxis.FilterFunction;
		// Delegates compare by reference. Assigning the same instance raises nothing, while a new
		// lambda with an identical body counts as a change and notifies.
		set { var pv = VerticalAxis.FilterFunction; VerticalAxis.FilterFunction = value; this.SetAndRaise(VerticalAxisFilterFunctionProperty, ref pv, value); }
	}
	#endregion  // !FilterFunction


	#region ExtraGridlines
	public double[] VerticalAxisExtraGridlines
	{
		get => VerticalAxis.ExtraGridlines;
		// Arrays compare by reference. Editing elements in place and assigning the same array back
		// raises no notification, so assign a new array for bindings to see the change.
		set { var pv = VerticalAxis.ExtraGridlines; VerticalAxis.ExtraGridlines = value; this.SetAndRaise(VerticalAxisExtraGridlinesProperty, ref pv, value); }
	}
	#endregion  // !ExtraGridlines


	#region ExtraGridlineThickness
	public double VerticalAxisExtraGridlineThickness
	{
		get => VerticalAxis.ExtraGridlineThickness;
		set { var pv = VerticalAxis.ExtraGridlineThickness; VerticalAxis.ExtraGridlineThickness = value; this.SetAndRaise(VerticalAxisExtraGridlineThicknessProperty, ref pv, value); }
	}
	#endregion  // !ExtraGridlineThickness


	#region ExtraGridlineStyle
	public LineStyle VerticalAxisExtraGridlineStyle
	{
		get => VerticalAxis.ExtraGridlineStyle;
		set { var pv = VerticalAxis.ExtraGridlineStyle; VerticalAxis.ExtraGridlineStyle = value; this.SetAndRaise(VerticalAxisExtraGridlineStyleProperty, ref pv, value); }
	}
	#endregion  // !ExtraGridlineStyle


	#region MinimumRange
	public double VerticalAxisMinimumRange
	{
		get => VerticalAxis.MinimumRange;
		// This sets the narrowest span zooming can reach. Example: with a value of 0.5, zooming in
		// stops once the visible range shrinks to 0.5.
		set { var pv = VerticalAxis.MinimumRange; VerticalAxis.MinimumRange = value; this.SetAndRaise(VerticalAxisMinimumRangeProperty, ref pv, value); }
	}
	#endregion  // !MinimumRange


	#region MinorGridlineStyle
	public LineStyle VerticalAxisMinorGridlineStyle
	{
		get => VerticalAxis.MinorGridlineStyle;
		set { var pv = VerticalAxis.MinorGridlineStyle; VerticalAxis.MinorGridlineStyle = value; this.SetAndRaise(VerticalAxisMinorGridlineStyleProperty, ref pv, value); }
	}
	#endregion  // !MinorGridlineStyle


	#region ExtraGridlineColor
	public OxyColor VerticalAxisExtraGridlineColor
	{
		get => VerticalAxis.ExtraGridlineColor;
		set { var pv = VerticalAxis.ExtraGridlineColor; VerticalAxis.ExtraGridlineColor = value; this.SetAndRaise(VerticalAxisExtraGridlineColorProperty, ref pv, value); }
	}
	#endregion  // !ExtraGridlineColor


	#region UseSuperExponentialFormat
	public bool VerticalAxisUseSuperExponentialFormat
	{
		get => VerticalAxis.UseSuperExponentialFormat;
		set { var pv = VerticalAxis.UseSuperExponentialFormat; VerticalAxis.UseSuperExponentialFormat = value; this.SetAndRaise(VerticalAxisUseSuperExponentialFormatProperty, ref pv, value); }
	}
	#endregion  // !UseSuperExponentialFormat


	#region Unit
	public string VerticalAxisUnit
	{
		get => VerticalAxis.Unit;
		set { var pv = VerticalAxis.Unit; VerticalAxis.Unit = value; this.SetAndRaise(VerticalAxisUnitProperty, ref pv, value); }
	}
	#endregion  // !Unit


	#region TitlePosition
	public double VerticalAxisTitlePosition
	{
		get => VerticalAxis.TitlePosition;
		// This is a fraction along the axis length. At 0.5 the title sits at the middle; at 0 and
		// 1 it sits at the two ends.
		set { var pv = VerticalAxis.TitlePosition; VerticalAxis.TitlePosition = value; this.SetAndRaise(VerticalAxisTitlePositionProperty, ref pv, value); }
	}
	#endregion  // !TitlePosition


	#region TitleFormatString
	public string VerticalAxisTitleFormatString
	{
		get => VerticalAxis.TitleFormatString;
		set { var pv = VerticalAxis.TitleFormatString; VerticalAxis.TitleFormatString = value; this.SetAndRaise(VerticalAxisTitleFormatStringProperty, ref pv, value); }
	}
	#endregion  // !TitleFormatString


	#region TitleFontWeight
	public double VerticalAxisTitleFontWeight
	{
		get => VerticalAxis.TitleFontWeight;
		// OxyPlot weights are numeric, with 400 for normal and 700 for bold; any double is
		// accepted and passed through unchanged.
		set { var pv = VerticalAxis.TitleFontWeight; VerticalAxis.TitleFontWeight = value; this.SetAndRaise(VerticalAxisTitleFontWeightProperty, ref pv, value); }
	}
	#endregion  // !TitleFontWeight


	#region TitleFontSize
	public double VerticalAxisTitleFontSize
	{
		get => VerticalAxis.TitleFontSize;
		set { var pv = VerticalAxis.TitleFontSize; VerticalAxis.TitleFontSize = value; this.SetAndRaise(VerticalAxisTitleFontSizeProperty, ref pv, value); }
	}
	#endregion  // !TitleFontSize


	#region TitleFont
	public string VerticalAxisTitleFont
	{
		get => VerticalAxis.TitleFont;
		set { var pv = VerticalAxis.TitleFont; VerticalAxis.TitleFont = value; this.SetAndRaise(VerticalAxisTitleFontProperty, ref pv, value); }
	}
	#endregion  // !TitleFont


	#region TitleColor
	public OxyColor VerticalAxisTitleColor
	{
		get => VerticalAxis.TitleColor;
		set { var pv = VerticalAxis.TitleColor; VerticalAxis.TitleColor = value; this.SetAndRaise(VerticalAxisTitleColorProperty, ref pv, value); }
	}
	#endregion  // !TitleColor


	#region TitleClippingLength
	public double VerticalAxisTitleClippingLength
	{
		get => VerticalAxis.TitleClippingLength;
		set { var pv = VerticalAxis.TitleClippingLength; VerticalAxis.TitleClippingLength = value; this.SetAndRaise(VerticalAxisTitleClippingLengthProperty, ref pv, value); }
	}
	#endregion  // !TitleClippingLength


	#region Title
	public string VerticalAxisTitle
	{
		get => VerticalAxis.Title;
		set { var pv = VerticalAxis.Title; VerticalAxis.Title = value; this.SetAndRaise(VerticalAxisTitleProperty, ref pv, value); }
	}
	#endregion  // !Title


	#region TicklineColor
	public OxyColor VerticalAxisTicklineColor
	{
		get => VerticalAxis.TicklineColor;
		set { var pv = VerticalAxis.TicklineColor; VerticalAxis.TicklineColor = value; this.SetAndRaise(VerticalAxisTicklineColorProperty, ref pv, value); }
	}
	#endregion  // !TicklineColor


	#region MinorGridlineColor
	public OxyColor VerticalAxisMinorGridlineColor
	{
		get => VerticalAxis.MinorGridlineColor;
		set { var pv = VerticalAxis.MinorGridlineColor; VerticalAxis.MinorGridlineColor = value; this.SetAndRaise(VerticalAxisMinorGridlineColorProperty, ref pv, value); }
	}
	#endregion  // !MinorGridlineColor


	#region TickStyle
	public OxyPlot.Axes.TickStyle VerticalAxisTickStyle
	{
		get => VerticalAxis.TickStyle;
		set { var pv = VerticalAxis.TickStyle; VerticalAxis.TickStyle = value; this.SetAndRaise(VerticalAxisTickStyleProperty, ref pv, value); }
	}
	#endregion  // !TickStyle


	#region StartPosition
	public double VerticalAxisStartPosition
	{
		get => VerticalAxis.StartPosition;
		// Start and end positions are fractions of the plot area, and on a vertical axis 0 is the
		// bottom. Example: start 0.5 with end 1 confines the axis to the upper half; a start above
		// the end reverses the direction.
		set { var pv = VerticalAxis.StartPosition; VerticalAxis.StartPosition = value; this.SetAndRaise(VerticalAxisStartPositionProperty, ref pv, value); }
	}
	#endregion  // !StartPosition


	#region PositionTier
	public int VerticalAxisPositionTier
	{
		get => VerticalAxis.PositionTier;
		// Axes on the same side are stacked outward by tier, so two vertical axes on one side need
		// different tiers to avoid overlapping.
		set { var pv = VerticalAxis.PositionTier; VerticalAxis.PositionTier = value; this.SetAndRaise(VerticalAxisPositionTierProperty, ref pv, value); }
	}
	#endregion  // !PositionTier


	#region PositionAtZeroCrossing
	public bool VerticalAxisPositionAtZeroCrossing
	{
		get => VerticalAxis.PositionAtZeroCrossing;
		// When true, the axis is drawn where the other axis crosses zero instead of at the plot
		// edge; VerticalAxisPosition still decides which side the labels face.
		set { var pv = VerticalAxis.PositionAtZeroCrossing; VerticalAxis.PositionAtZeroCrossing = value; this.SetAndRaise(VerticalAxisPositionAtZeroCrossingProperty, ref pv, value); }
	}
	#endregion  // !PositionAtZeroCrossing


	#region Position
	public OxyPlot.Axes.AxisPosition VerticalAxisPosition
	{
		get => VerticalAxis.Position;
		// Changing the side this axis sits on is independent of the horizontal axis, so both could
		// end up on perpendicular sides only if each is set accordingly.
		set { var pv = VerticalAxis.Position; VerticalAxis.Position = value; this.SetAndRaise(VerticalAxisPositionProperty, ref pv, value); }
	}
	#endregion  // !Position


	#region MinorTickSize
	public double VerticalAxisMinorTickSize
	{
		get => VerticalAxis.MinorTickSize;
		set { var pv = VerticalAxis.MinorTickSize; VerticalAxis.MinorTickSize = value; this.SetAndRaise(VerticalAxisMinorTickSizeProperty, ref pv, value); }
	}
	#endregion  // !MinorTickSize


	#region MinorTicklineColor
	public OxyColor VerticalAxisMinorTicklineColor
	{
		get => VerticalAxis.MinorTicklineColor;
		set { var pv = VerticalAxis.MinorTicklineColor; VerticalAxis.MinorTicklineColor = value; this.SetAndRaise(VerticalAxisMinorTicklineColorProperty, ref pv, value); }
	}
	#endregion  // !MinorTicklineColor


	#region MinorStep
	public double VerticalAxisMinorStep
	{
		get => VerticalAxis.MinorStep;
		// NaN lets OxyPlot derive the minor step from the major step; a fixed value overrides
		// VerticalAxisMinimumMinorStep.
		set { var pv = VerticalAxis.MinorStep; VerticalAxis.MinorStep = value; this.SetAndRaise(VerticalAxisMinorStepProperty, ref pv, value); }
	}
	#endregion  // !MinorStep


	#region MinorGridlineThickness
	public double VerticalAxisMinorGridlineThickness
	{
		get => VerticalAxis.MinorGridlineThickness;
		set { var pv = VerticalAxis.MinorGridlineThickness; VerticalAxis.MinorGridlineThickness = value; this.SetAndRaise(VerticalAxisMinorGridlineThicknessProperty, ref pv, value); }
	}
	#endregion  // !MinorGridlineThickness


	#region StringFormat
	public string VerticalAxisStringFormat
	{
		get => VerticalAxis.StringFormat;
		// This is a standard .NET numeric format applied to tick labels. Example: "0.00" renders
		// 1.5 as "1.50".
		set { var pv = VerticalAxis.StringFormat; VerticalAxis.StringFormat = value; this.SetAndRaise(VerticalAxisStringFormatProperty, ref pv, value); }
	}
	#endregion  // !StringFormat


	#region EndPosition
	public double VerticalAxisEndPosition
	{
		get => VerticalAxis.EndPosition;
		set { var pv = VerticalAxis.EndPosition; VerticalAxis.EndPosition = value; this.SetAndRaise(VerticalAxisEndPositionProperty, ref pv, value); }
	}
	#endregion  // !EndPosition


	#region CropGridlines
	public bool VerticalAxisCropGridlines
	{
		get => VerticalAxis.CropGridlines;
		set { var pv = VerticalAxis.CropGridlines; VerticalAxis.CropGridlines = value; this.SetAndRaise(VerticalAxisCropGridlinesProperty, ref pv, value); }
	}
	#endregion  // !CropGridlines


	#region AbsoluteMaximum
	public double VerticalAxisAbsoluteMaximum
	{
		get => VerticalAxis.AbsoluteMaximum;
		// Unlike VerticalAxisMaximum, this limits how far panning and zooming may go, not the
		// initial view.
		set { var pv = VerticalAxis.AbsoluteMaximum; VerticalAxis.AbsoluteMaximum = value; this.SetAndRaise(VerticalAxisAbsoluteMaximumProperty, ref pv, value); }
	}
	#endregion  // !AbsoluteMaximum


	#region AbsoluteMinimum
	public double VerticalAxisAbsoluteMinimum
	{
		get => VerticalAxis.AbsoluteMinimum;
		// Pairs with VerticalAxisAbsoluteMaximum; neither setter checks that the minimum stays
		// below the maximum.
		set { var pv = VerticalAxis.AbsoluteMinimum; VerticalAxis.AbsoluteMinimum = value; this.SetAndRaise(VerticalAxisAbsoluteMinimumProperty, ref pv, value); }
	}
	#endregion  // !AbsoluteMinimum


	#region Angle
	public double VerticalAxisAngle
	{
		get => VerticalAxis.Angle;
		// This is the rotation of the tick labels in degrees; 0 leaves them upright.
		set { var pv = VerticalAxis.Angle; VerticalAxis.Angle = value; this.SetAndRaise(VerticalAxisAngleProperty, ref pv, value); }
	}
	#endregion  // !Angle


	#region AxisTitleDistance
	public double VerticalAxisAxisTitleDistance
	{
		get => VerticalAxis.AxisTitleDistance;
		set { var pv = VerticalAxis.AxisTitleDistance; VerticalAxis.AxisTitleDistance = value; this.SetAndRaise(VerticalAxisAxisTitleDistanceProperty, ref pv, value); }
	}
	#endregion  // !AxisTitleDistance


	#region AxisDistance
	public double VerticalAxisAxisDistance
	{
		get => VerticalAxis.AxisDistance;
		// This is the gap between the plot area and the axis line, and it shifts the whole axis
		// outward on its side.
		set { var pv = VerticalAxis.AxisDistance; VerticalAxis.AxisDistance = value; this.SetAndRaise(VerticalAxisAxisDistanceProperty, ref pv, value); }
	}
	#endregion  // !AxisDistance


	#region AxislineColor
	public OxyColor VerticalAxisAxislineColor
	{
		get => VerticalAxis.AxislineColor;
		set { var pv = VerticalAxis.AxislineColor; VerticalAxis.AxislineColor = value; this.SetAndRaise(VerticalAxisAxislineColorProperty, ref pv, value); }
	}
	#endregion  // !AxislineColor


	#region AxislineStyle
	public LineStyle VerticalAxisAxislineStyle
	{
		get => VerticalAxis.AxislineStyle;
		set { var pv = VerticalAxis.AxislineStyle; VerticalAxis.AxislineStyle = value; this.SetAndRaise(VerticalAxisAxislineStyleProperty, ref pv, value); }
	}
	#endregion  // !AxislineStyle


	#region AxislineThickness
	public double VerticalAxisAxislineThickness
	{
		get => VerticalAxis.AxislineThickness;
		// The horizontal counterpart near the top follows the same pattern, but the two
		// thicknesses are stored on separate axes and never affect each other.
		set { var pv = VerticalAxis.AxislineThickness; VerticalAxis.AxislineThickness = value; this.SetAndRaise(VerticalAxisAxislineThicknessProperty, ref pv, value); }
	}
	#endregion  // !AxislineThickness


	#region ClipTitle
	public bool VerticalAxisClipTitle
	{
		get => VerticalAxis.ClipTitle;
		set { var pv = VerticalAxis.ClipTitle; VerticalAxis.ClipTitle = value; this.SetAndRaise(VerticalAxisClipTitleProperty, ref pv, value); }
	}
	#endregion  // !ClipTitle


	#region AxisTickToLabelDistance
	public double VerticalAxisAxisTickToLabelDistance
	{
		get => VerticalAxis.AxisTickToLabelDistance;
		// Each axis keeps its own tick-to-label distance, so setting this one raises only the
		// vertical property's notification and leaves HorizontalAxisAxisTickToLabelDistance
		// unchanged.
		set { var pv = VerticalAxis.AxisTickToLabelDistance; VerticalAxis.AxisTickToLabelDistance = value; this.SetAndRaise(VerticalAxisAxisTickToLabelDistanceProperty, ref pv, value); }
	}
	#endregion  // !AxisTickToLabelDistance

	#endregion  // !Vertical
	#endregion  // !Axis
	#endregion  // !Properties
}
