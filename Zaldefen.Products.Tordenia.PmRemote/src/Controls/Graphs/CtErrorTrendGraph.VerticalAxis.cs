/*
 * Mirrors the settings of the chart's vertical OxyPlot axis as Avalonia properties, so they can be
 * bound or set from markup and code. The getters read straight from VerticalAxis, which makes the
 * axis object the only store of each value. Every setter follows the same three steps in a fixed
 * order. It reads the current axis value, writes the new one to the axis, and then passes the
 * saved copy to SetAndRaise with the matching ...Property field. Avalonia raises a change event
 * only when the old and new values differ under the default equality of their type.
 */
using Avalonia;
using OxyPlot;
using OxyPlot.Axes;
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    /// <summary>
    /// Represents a graph control for displaying CT error against various trend values.
    /// </summary>
    public partial class CtErrorTrendGraph : GraphBase, IXYAxisGraph
    {
        #region Vertical axis
        /// <summary>
        /// Sets the pattern used by every property below. A setter call updates the axis at once,
        /// and listeners get one change event carrying the old and new values. Code that writes
        /// VerticalAxis directly bypasses these setters. In that case no event is raised, and bound
        /// UI keeps its stale value until it reads the getter again.
        /// </summary>
        public double VerticalAxisMinimumMinorStep
        {
            get { return VerticalAxis.MinimumMinorStep; }
            set
            {
                // The old value must be read before the axis is written. If it were read
                // afterwards, old and new would always be equal, and SetAndRaise would never raise
                // a change.
                var oldValue = VerticalAxis.MinimumMinorStep;
                VerticalAxis.MinimumMinorStep = value;
                // oldValue is a local copy passed by ref, so when SetAndRaise assigns to it, only
                // that copy changes; the axis already holds the new value. Example: with a step of
                // 0, setting 0.5 raises a change from 0 to 0.5. Setting 0.5 a second time writes
                // the axis again but raises nothing.
                SetAndRaise(VerticalAxisMinimumMinorStepProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMinimumMajorStep
        {
            get { return VerticalAxis.MinimumMajorStep; }
            set
            {
                var oldValue = VerticalAxis.MinimumMajorStep;
                VerticalAxis.MinimumMajorStep = value;
                SetAndRaise(VerticalAxisMinimumMajorStepProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// OxyPlot reads a NaN Minimum as "choose from the data". Default double equality counts
        /// NaN as equal to NaN. So setting NaN over NaN raises no event, while going from NaN to -5
        /// raises one with old value NaN and new value -5.
        /// </summary>
        public double VerticalAxisMinimum
        {
            get { return VerticalAxis.Minimum; }
            set
            {
                // The same read-before-write order applies here. Minimum and Maximum are
                // independent properties, so either one can be changed alone without touching the
                // other.
                var oldValue = VerticalAxis.Minimum;
                VerticalAxis.Minimum = value;
                SetAndRaise(VerticalAxisMinimumProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Caps how far apart the axis' actual maximum and minimum may be. The setter passes the
        /// value through as given, with no range check.
        /// </summary>
        public double VerticalAxisMaximumRange
        {
            get { return VerticalAxis.MaximumRange; }
            set
            {
                var oldValue = VerticalAxis.MaximumRange;
                VerticalAxis.MaximumRange = value;
                SetAndRaise(VerticalAxisMaximumRangeProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// A fraction of the data range added above the data when Maximum is automatic. For
        /// example, with data from 0 to 10 and a padding of 0.1, the top of the axis extends to 11.
        /// </summary>
        public double VerticalAxisMaximumPadding
        {
            get { return VerticalAxis.MaximumPadding; }
            set
            {
                var oldValue = VerticalAxis.MaximumPadding;
                VerticalAxis.MaximumPadding = value;
                SetAndRaise(VerticalAxisMaximumPaddingProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The value goes to the axis as given, with no comparison against VerticalAxisMinimum.
        /// Setting the two in either order leaves the axis holding both values.
        /// </summary>
        public double VerticalAxisMaximum
        {
            get { return VerticalAxis.Maximum; }
            set
            {
                var oldValue = VerticalAxis.Maximum;
                VerticalAxis.Maximum = value;
                SetAndRaise(VerticalAxisMaximumProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMajorTickSize
        {
            get { return VerticalAxis.MajorTickSize; }
            set
            {
                var oldValue = VerticalAxis.MajorTickSize;
                VerticalAxis.MajorTickSize = value;
                SetAndRaise(VerticalAxisMajorTickSizeProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// NaN leaves the major step to OxyPlot, which derives it from the axis range and
        /// IntervalLength. A number fixes the spacing of major ticks, for example every 0.5 units
        /// of error.
        /// </summary>
        public double VerticalAxisMajorStep
        {
            get { return VerticalAxis.MajorStep; }
            set
            {
                var oldValue = VerticalAxis.MajorStep;
                VerticalAxis.MajorStep = value;
                SetAndRaise(VerticalAxisMajorStepProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMajorGridlineThickness
        {
            get { return VerticalAxis.MajorGridlineThickness; }
            set
            {
                var oldValue = VerticalAxis.MajorGridlineThickness;
                VerticalAxis.MajorGridlineThickness = value;
                SetAndRaise(VerticalAxisMajorGridlineThicknessProperty, ref oldValue, value);
            }
        }
        public LineStyle VerticalAxisMajorGridlineStyle
        {
            get { return VerticalAxis.MajorGridlineStyle; }
            set
            {
                var oldValue = VerticalAxis.MajorGridlineStyle;
                VerticalAxis.MajorGridlineStyle = value;
                SetAndRaise(VerticalAxisMajorGridlineStyleProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisMajorGridlineColor
        {
            get { return VerticalAxis.MajorGridlineColor; }
            set
            {
                var oldValue = VerticalAxis.MajorGridlineColor;
                VerticalAxis.MajorGridlineColor = value;
                SetAndRaise(VerticalAxisMajorGridlineColorProperty, ref oldValue, value);
            }
        }
        public AxisLayer VerticalAxisLayer
        {
            get { return VerticalAxis.Layer; }
            set
            {
                var oldValue = VerticalAxis.Layer;
                VerticalAxis.Layer = value;
                SetAndRaise(VerticalAxisLayerProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Strings are compared ordinally. A key that differs only in letter case therefore counts
        /// as a change and raises an event, and a null key is passed through to the axis.
        /// </summary>
        public string VerticalAxisKey
        {
            get { return VerticalAxis.Key; }
            set
            {
                var oldValue = VerticalAxis.Key;
                VerticalAxis.Key = value;
                SetAndRaise(VerticalAxisKeyProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The mirror of MaximumPadding, added below the data when Minimum is automatic. For
        /// example, with data from 0 to 10 and a padding of 0.05, the bottom of the axis extends to
        /// -0.5.
        /// </summary>
        public double VerticalAxisMinimumPadding
        {
            get { return VerticalAxis.MinimumPadding; }
            set
            {
                var oldValue = VerticalAxis.MinimumPadding;
                VerticalAxis.MinimumPadding = value;
                SetAndRaise(VerticalAxisMinimumPaddingProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The two interaction flags are bools, so a change event fires only when the value
        /// actually flips. Setting true over true only rewrites the axis.
        /// </summary>
        public bool VerticalAxisIsZoomEnabled
        {
            get { return VerticalAxis.IsZoomEnabled; }
            set
            {
                var oldValue = VerticalAxis.IsZoomEnabled;
                VerticalAxis.IsZoomEnabled = value;
                SetAndRaise(VerticalAxisIsZoomEnabledProperty, ref oldValue, value);
            }
        }
        public bool VerticalAxisIsPanEnabled
        {
            get { return VerticalAxis.IsPanEnabled; }
            set
            {
                var oldValue = VerticalAxis.IsPanEnabled;
                VerticalAxis.IsPanEnabled = value;
                SetAndRaise(VerticalAxisIsPanEnabledProperty, ref oldValue, value);
            }
        }
        public bool VerticalAxisIsAxisVisible
        {
            get { return VerticalAxis.IsAxisVisible; }
            set
            {
                var oldValue = VerticalAxis.IsAxisVisible;
                VerticalAxis.IsAxisVisible = value;
                SetAndRaise(VerticalAxisIsAxisVisibleProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Sets the screen length OxyPlot aims for between major ticks when it picks the step
        /// itself. A larger value gives fewer, wider-spaced ticks.
        /// </summary>
        public double VerticalAxisIntervalLength
        {
            get { return VerticalAxis.IntervalLength; }
            set
            {
                var oldValue = VerticalAxis.IntervalLength;
                VerticalAxis.IntervalLength = value;
                SetAndRaise(VerticalAxisIntervalLengthProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// FilterMinValue and FilterMaxValue each raise their own event. Setting both therefore
        /// produces two notifications, one per property, in the order they are assigned.
        /// </summary>
        public double VerticalAxisFilterMinValue
        {
            get { return VerticalAxis.FilterMinValue; }
            set
            {
                var oldValue = VerticalAxis.FilterMinValue;
                VerticalAxis.FilterMinValue = value;
                SetAndRaise(VerticalAxisFilterMinValueProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisFilterMaxValue
        {
            get { return VerticalAxis.FilterMaxValue; }
            set
            {
                var oldValue = VerticalAxis.FilterMaxValue;
                VerticalAxis.FilterMaxValue = value;
                SetAndRaise(VerticalAxisFilterMaxValueProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Delegates are compared with delegate equality, not by what they compute. Two separate
        /// lambdas with the same body but different targets or methods count as a change. Null is
        /// handed to the axis without a check.
        /// </summary>
        public Func<double, bool> VerticalAxisFilterFunction
        {
            get { return VerticalAxis.FilterFunction; }
            set
            {
                var oldValue = VerticalAxis.FilterFunction;
                VerticalAxis.FilterFunction = value;
                // Raises the change with the previous delegate as old value, so listeners can tell
                // which function was replaced.
                SetAndRaise(VerticalAxisFilterFunctionProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Arrays are compared by reference. Changing elements of the current array and assigning
        /// that same array again raises no event. Assigning a new array raises one, even if its
        /// contents are identical.
        /// </summary>
        public double[] VerticalAxisExtraGridlines
        {
            get { return VerticalAxis.ExtraGridlines; }
            set
            {
                var oldValue = VerticalAxis.ExtraGridlines;
                VerticalAxis.ExtraGridlines = value;
                // For a new array the event fires with the old array reference, which may be null,
                // as the old value.
                SetAndRaise(VerticalAxisExtraGridlinesProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisExtraGridlineThickness
        {
            get { return VerticalAxis.ExtraGridlineThickness; }
            set
            {
                var oldValue = VerticalAxis.ExtraGridlineThickness;
                VerticalAxis.ExtraGridlineThickness = value;
                SetAndRaise(VerticalAxisExtraGridlineThicknessProperty, ref oldValue, value);
            }
        }
        public LineStyle VerticalAxisExtraGridlineStyle
        {
            get { return VerticalAxis.ExtraGridlineStyle; }
            set
            {
                var oldValue = VerticalAxis.ExtraGridlineStyle;
                VerticalAxis.ExtraGridlineStyle = value;
                SetAndRaise(VerticalAxisExtraGridlineStyleProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Forces the visible span to be at least this wide. This keeps a flat error series from
        /// collapsing the axis to zero height.
        /// </summary>
        public double VerticalAxisMinimumRange
        {
            get { return VerticalAxis.MinimumRange; }
            set
            {
                var oldValue = VerticalAxis.MinimumRange;
                VerticalAxis.MinimumRange = value;
                SetAndRaise(VerticalAxisMinimumRangeProperty, ref oldValue, value);
            }
        }
        public LineStyle VerticalAxisMinorGridlineStyle
        {
            get { return VerticalAxis.MinorGridlineStyle; }
            set
            {
                var oldValue = VerticalAxis.MinorGridlineStyle;
                VerticalAxis.MinorGridlineStyle = value;
                SetAndRaise(VerticalAxisMinorGridlineStyleProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisExtraGridlineColor
        {
            get { return VerticalAxis.ExtraGridlineColor; }
            set
            {
                var oldValue = VerticalAxis.ExtraGridlineColor;
                VerticalAxis.ExtraGridlineColor = value;
                SetAndRaise(VerticalAxisExtraGridlineColorProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// A bool flag, so only a real switch between formats raises a change.
        /// </summary>
        public bool VerticalAxisUseSuperExponentialFormat
        {
            get { return VerticalAxis.UseSuperExponentialFormat; }
            set
            {
                var oldValue = VerticalAxis.UseSuperExponentialFormat;
                VerticalAxis.UseSuperExponentialFormat = value;
                SetAndRaise(VerticalAxisUseSuperExponentialFormatProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Unit text is compared ordinally, like the other strings in this region. An empty string
        /// and null are different values here, so switching between them raises an event.
        /// </summary>
        public string VerticalAxisUnit
        {
            get { return VerticalAxis.Unit; }
            set
            {
                var oldValue = VerticalAxis.Unit;
                VerticalAxis.Unit = value;
                SetAndRaise(VerticalAxisUnitProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// A fraction along the axis for the title's placement, where 0.5 centres it.
        /// </summary>
        public double VerticalAxisTitlePosition
        {
            get { return VerticalAxis.TitlePosition; }
            set
            {
                var oldValue = VerticalAxis.TitlePosition;
                VerticalAxis.TitlePosition = value;
                SetAndRaise(VerticalAxisTitlePositionProperty, ref oldValue, value);
            }
        }
        public string VerticalAxisTitleFormatString
        {
            get { return VerticalAxis.TitleFormatString; }
            set
            {
                var oldValue = VerticalAxis.TitleFormatString;
                VerticalAxis.TitleFormatString = value;
                SetAndRaise(VerticalAxisTitleFormatStringProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The weight is a double, as OxyPlot uses; for example, 400 is normal and 700 is bold. Any
        /// double is accepted.
        /// </summary>
        public double VerticalAxisTitleFontWeight
        {
            get { return VerticalAxis.TitleFontWeight; }
            set
            {
                var oldValue = VerticalAxis.TitleFontWeight;
                VerticalAxis.TitleFontWeight = value;
                SetAndRaise(VerticalAxisTitleFontWeightProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisTitleFontSize
        {
            get { return VerticalAxis.TitleFontSize; }
            set
            {
                var oldValue = VerticalAxis.TitleFontSize;
                VerticalAxis.TitleFontSize = value;
                SetAndRaise(VerticalAxisTitleFontSizeProperty, ref oldValue, value);
            }
        }
        public string VerticalAxisTitleFont
        {
            get { return VerticalAxis.TitleFont; }
            set
            {
                var oldValue = VerticalAxis.TitleFont;
                VerticalAxis.TitleFont = value;
                SetAndRaise(VerticalAxisTitleFontProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisTitleColor
        {
            get { return VerticalAxis.TitleColor; }
            set
            {
                var oldValue = VerticalAxis.TitleColor;
                VerticalAxis.TitleColor = value;
                SetAndRaise(VerticalAxisTitleColorProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisTitleClippingLength
        {
            get { return VerticalAxis.TitleClippingLength; }
            set
            {
                var oldValue = VerticalAxis.TitleClippingLength;
                VerticalAxis.TitleClippingLength = value;
                SetAndRaise(VerticalAxisTitleClippingLengthProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The title text is stored on the axis as given. TitleFormatString, Unit, font, colour and
        /// clipping are separate properties, and each raises only its own event.
        /// </summary>
        public string VerticalAxisTitle
        {
            get { return VerticalAxis.Title; }
            set
            {
                var oldValue = VerticalAxis.Title;
                VerticalAxis.Title = value;
                SetAndRaise(VerticalAxisTitleProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisTicklineColor
        {
            get { return VerticalAxis.TicklineColor; }
            set
            {
                var oldValue = VerticalAxis.TicklineColor;
                VerticalAxis.TicklineColor = value;
                SetAndRaise(VerticalAxisTicklineColorProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisMinorGridlineColor
        {
            get { return VerticalAxis.MinorGridlineColor; }
            set
            {
                var oldValue = VerticalAxis.MinorGridlineColor;
                VerticalAxis.MinorGridlineColor = value;
                SetAndRaise(VerticalAxisMinorGridlineColorProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Enum values compare by value, so re-selecting the current tick style raises nothing.
        /// </summary>
        public TickStyle VerticalAxisTickStyle
        {
            get { return VerticalAxis.TickStyle; }
            set
            {
                var oldValue = VerticalAxis.TickStyle;
                VerticalAxis.TickStyle = value;
                SetAndRaise(VerticalAxisTickStyleProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// StartPosition and EndPosition are fractions of the plot area that this axis occupies.
        /// For example, 0 and 0.5 place it over half of the area. Each end is set on its own, with
        /// no check that start lies below end.
        /// </summary>
        public double VerticalAxisStartPosition
        {
            get { return VerticalAxis.StartPosition; }
            set
            {
                var oldValue = VerticalAxis.StartPosition;
                VerticalAxis.StartPosition = value;
                SetAndRaise(VerticalAxisStartPositionProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The int tier orders axes that share one side of the plot. The setter accepts any int,
        /// including negatives.
        /// </summary>
        public int VerticalAxisPositionTier
        {
            get { return VerticalAxis.PositionTier; }
            set
            {
                var oldValue = VerticalAxis.PositionTier;
                VerticalAxis.PositionTier = value;
                SetAndRaise(VerticalAxisPositionTierProperty, ref oldValue, value);
            }
        }
        public bool VerticalAxisPositionAtZeroCrossing
        {
            get { return VerticalAxis.PositionAtZeroCrossing; }
            set
            {
                var oldValue = VerticalAxis.PositionAtZeroCrossing;
                VerticalAxis.PositionAtZeroCrossing = value;
                SetAndRaise(VerticalAxisPositionAtZeroCrossingProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Moving the axis to another side only changes where OxyPlot draws it. The other settings
        /// in this region keep their values.
        /// </summary>
        public AxisPosition VerticalAxisPosition
        {
            get { return VerticalAxis.Position; }
            set
            {
                var oldValue = VerticalAxis.Position;
                VerticalAxis.Position = value;
                SetAndRaise(VerticalAxisPositionProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMinorTickSize
        {
            get { return VerticalAxis.MinorTickSize; }
            set
            {
                var oldValue = VerticalAxis.MinorTickSize;
                VerticalAxis.MinorTickSize = value;
                SetAndRaise(VerticalAxisMinorTickSizeProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisMinorTicklineColor
        {
            get { return VerticalAxis.MinorTicklineColor; }
            set
            {
                var oldValue = VerticalAxis.MinorTicklineColor;
                VerticalAxis.MinorTicklineColor = value;
                SetAndRaise(VerticalAxisMinorTicklineColorProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMinorStep
        {
            get { return VerticalAxis.MinorStep; }
            set
            {
                var oldValue = VerticalAxis.MinorStep;
                VerticalAxis.MinorStep = value;
                SetAndRaise(VerticalAxisMinorStepProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisMinorGridlineThickness
        {
            get { return VerticalAxis.MinorGridlineThickness; }
            set
            {
                var oldValue = VerticalAxis.MinorGridlineThickness;
                VerticalAxis.MinorGridlineThickness = value;
                SetAndRaise(VerticalAxisMinorGridlineThicknessProperty, ref oldValue, value);
            }
        }
        public string VerticalAxisStringFormat
        {
            get { return VerticalAxis.StringFormat; }
            set
            {
                var oldValue = VerticalAxis.StringFormat;
                VerticalAxis.StringFormat = value;
                SetAndRaise(VerticalAxisStringFormatProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Pairs with VerticalAxisStartPosition. Setting start 0.5 and end 1 uses the other half of
        /// the area, and each call raises its own event.
        /// </summary>
        public double VerticalAxisEndPosition
        {
            get { return VerticalAxis.EndPosition; }
            set
            {
                var oldValue = VerticalAxis.EndPosition;
                VerticalAxis.EndPosition = value;
                SetAndRaise(VerticalAxisEndPositionProperty, ref oldValue, value);
            }
        }
        public bool VerticalAxisCropGridlines
        {
            get { return VerticalAxis.CropGridlines; }
            set
            {
                var oldValue = VerticalAxis.CropGridlines;
                VerticalAxis.CropGridlines = value;
                SetAndRaise(VerticalAxisCropGridlinesProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// AbsoluteMinimum and AbsoluteMaximum bound how far zoom and pan may move the axis. They
        /// are written to the axis independently, with no check of one against the other or against
        /// Minimum and Maximum.
        /// </summary>
        public double VerticalAxisAbsoluteMaximum
        {
            get { return VerticalAxis.AbsoluteMaximum; }
            set
            {
                var oldValue = VerticalAxis.AbsoluteMaximum;
                VerticalAxis.AbsoluteMaximum = value;
                SetAndRaise(VerticalAxisAbsoluteMaximumProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisAbsoluteMinimum
        {
            get { return VerticalAxis.AbsoluteMinimum; }
            set
            {
                var oldValue = VerticalAxis.AbsoluteMinimum;
                VerticalAxis.AbsoluteMinimum = value;
                SetAndRaise(VerticalAxisAbsoluteMinimumProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// Label angle in degrees. For example, 90 turns the tick labels to run along the vertical
        /// axis.
        /// </summary>
        public double VerticalAxisAngle
        {
            get { return VerticalAxis.Angle; }
            set
            {
                var oldValue = VerticalAxis.Angle;
                VerticalAxis.Angle = value;
                SetAndRaise(VerticalAxisAngleProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisAxisTitleDistance
        {
            get { return VerticalAxis.AxisTitleDistance; }
            set
            {
                var oldValue = VerticalAxis.AxisTitleDistance;
                VerticalAxis.AxisTitleDistance = value;
                SetAndRaise(VerticalAxisAxisTitleDistanceProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// AxisDistance and AxisTitleDistance are separate spacings, one before the axis and one
        /// before its title, and each is changed only through its own setter.
        /// </summary>
        public double VerticalAxisAxisDistance
        {
            get { return VerticalAxis.AxisDistance; }
            set
            {
                var oldValue = VerticalAxis.AxisDistance;
                VerticalAxis.AxisDistance = value;
                SetAndRaise(VerticalAxisAxisDistanceProperty, ref oldValue, value);
            }
        }
        public OxyColor VerticalAxisAxislineColor
        {
            get { return VerticalAxis.AxislineColor; }
            set
            {
                var oldValue = VerticalAxis.AxislineColor;
                VerticalAxis.AxislineColor = value;
                SetAndRaise(VerticalAxisAxislineColorProperty, ref oldValue, value);
            }
        }
        public LineStyle VerticalAxisAxislineStyle
        {
            get { return VerticalAxis.AxislineStyle; }
            set
            {
                var oldValue = VerticalAxis.AxislineStyle;
                VerticalAxis.AxislineStyle = value;
                SetAndRaise(VerticalAxisAxislineStyleProperty, ref oldValue, value);
            }
        }
        public double VerticalAxisAxislineThickness
        {
            get { return VerticalAxis.AxislineThickness; }
            set
            {
                var oldValue = VerticalAxis.AxislineThickness;
                VerticalAxis.AxislineThickness = value;
                SetAndRaise(VerticalAxisAxislineThicknessProperty, ref oldValue, value);
            }
        }
        public bool VerticalAxisClipTitle
        {
            get { return VerticalAxis.ClipTitle; }
            set
            {
                var oldValue = VerticalAxis.ClipTitle;
                VerticalAxis.ClipTitle = value;
                SetAndRaise(VerticalAxisClipTitleProperty, ref oldValue, value);
            }
        }
        /// <summary>
        /// The last property follows the same read, write, notify order. Any new axis setting added
        /// here needs that same order for its change event to fire.
        /// </summary>
        public double VerticalAxisAxisTickToLabelDistance
        {
            get { return VerticalAxis.AxisTickToLabelDistance; }
            set
            {
                var oldValue = VerticalAxis.AxisTickToLabelDistance;
                VerticalAxis.AxisTickToLabelDistance = value;
                SetAndRaise(VerticalAxisAxisTickToLabelDistanceProperty, ref oldValue, value);
            }
        }

        #endregion
    }
}
