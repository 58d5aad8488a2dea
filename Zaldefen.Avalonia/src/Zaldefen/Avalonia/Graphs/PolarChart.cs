/*
 * Draws a circular polar chart and holds the PolarSeries plotted on it. The series live in an
 * observable list. Each add or remove subscribes or unsubscribes the series' property changes to a
 * repaint, and adds it to or drops it from the visual and logical children. Render paints the
 * filled, outlined circle, then the two axes, the diagonal major ticks and the minor ticks, and
 * last each series, passing it the square chart bounds and a radial maximum. CalculatePoint maps a
 * distance and angle to a screen point using the Clockwise and AngleOrientation settings.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Common.Math;

namespace Zaldefen.Avalonia.Graphs;

/// <summary>
/// Implements ICollection by forwarding to the private series list, so Add calls and collection
/// initializers pass through the list's change handler.
/// </summary>
public class PolarChart : TemplatedControl, ICollection<PolarSeries>
{
    /// <summary>
    /// Cosine of 45°, used to place the diagonal major ticks on the rim.
    /// </summary>
    private static readonly double ROOT_TWO_OVER_TWO = Math.Sqrt(2) / 2;
    /// <summary>
    /// Cosine of 30° (also sine of 60°). Paired with 0.5, it places the minor ticks 30° and 60° off
    /// each axis.
    /// </summary>
    private static readonly double ROOT_THREE_OVER_TWO = Math.Sqrt(3) / 2;

    /// <summary>
    /// Degree offset added to every angle in CalculatePoint, choosing where angle zero points.
    /// Screen y grows downward, so -90 points up and 90 points down.
    /// </summary>
    public enum Orientation
    {
        North = -90,
        South = 90,
        East = 0,
        West = 180
    }
    public static readonly StyledProperty<IBrush> OutlineBrushProperty
        = AvaloniaProperty.Register<PolarChart, IBrush>(nameof(OutlineBrush), Brushes.Black);

    public static readonly StyledProperty<double> OutlineThicknessProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(OutlineThickness), 2);

    public static readonly StyledProperty<IBrush> ChartFillProperty
        = AvaloniaProperty.Register<PolarChart, IBrush>(nameof(ChartFill), Brushes.Transparent);

    public static readonly StyledProperty<bool> ShowAxisProperty
        = AvaloniaProperty.Register<PolarChart, bool>(nameof(ShowAxis), true);
    public static readonly StyledProperty<IBrush> AxisColorProperty
        = AvaloniaProperty.Register<PolarChart, IBrush>(nameof(AxisColor), Brushes.Black);
    public static readonly StyledProperty<double> AxisThicknessProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(AxisThickness), 1);

    public static readonly StyledProperty<bool> ShowMajorTickProperty
        = AvaloniaProperty.Register<PolarChart, bool>(nameof(ShowMajorTick), true);
    public static readonly StyledProperty<IBrush> MajorTickColorProperty
        = AvaloniaProperty.Register<PolarChart, IBrush>(nameof(MajorTickColor), Brushes.Black);
    public static readonly StyledProperty<double> MajorTickThicknessProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(MajorTickThickness), 1);
    /// <summary>
    /// Both tick lengths are a percentage of the chart radius, not pixels: with radius 100, the
    /// default 10 gives a 10-pixel major tick and the minor default 5 gives a 5-pixel one.
    /// </summary>
    public static readonly StyledProperty<double> MajorTickLengthProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(MajorTickLength), 10);

    public static readonly StyledProperty<bool> ShowMinorTickProperty
        = AvaloniaProperty.Register<PolarChart, bool>(nameof(ShowMinorTick), true);
    public static readonly StyledProperty<IBrush> MinorTickColorProperty
        = AvaloniaProperty.Register<PolarChart, IBrush>(nameof(MinorTickColor), Brushes.Black);
    public static readonly StyledProperty<double> MinorTickThicknessProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(MinorTickThickness), 1);
    public static readonly StyledProperty<double> MinorTickLengthProperty
        = AvaloniaProperty.Register<PolarChart, double>(nameof(MinorTickLength), 5);

    /// <summary>
    /// The third argument makes this value inherited down the tree, as it is for Clockwise.
    /// </summary>
    public static readonly StyledProperty<Orientation> AngleOrientationProperty
        = AvaloniaProperty.Register<PolarChart, Orientation>(nameof(AngleOrientation), Orientation.East, true);

    public static readonly StyledProperty<bool> ClockwiseProperty
        = AvaloniaProperty.Register<PolarChart, bool>(nameof(Clockwise), true, true);

    /// <summary>
    /// When null, Render takes the radial maximum from the largest value reported by the series.
    /// </summary>
    public static readonly StyledProperty<double?> MaximumProperty
        = AvaloniaProperty.Register<PolarChart, double?>(nameof(Maximum), null);

    /// <summary>
    /// ResetBehavior.Remove makes Clear raise a Remove event carrying the old items instead of a
    /// bare Reset, so the change handler can unhook and drop every cleared series.
    /// </summary>
    private readonly AvaloniaList<PolarSeries> series = new() { ResetBehavior = ResetBehavior.Remove };

    public int Count => series.Count;

    public bool IsReadOnly => ((ICollection<PolarSeries>)series).IsReadOnly;

    public IBrush OutlineBrush
    {
        get => GetValue(OutlineBrushProperty);
        set => SetValue(OutlineBrushProperty, value);
    }

    public double OutlineThickness
    {
        get => GetValue(OutlineThicknessProperty);
        set => SetValue(OutlineThicknessProperty, value);
    }

    public IBrush ChartFill
    {
        get => GetValue(ChartFillProperty);
        set => SetValue(ChartFillProperty, value);
    }

    public bool ShowAxis
    {
        get => GetValue(ShowAxisProperty);
        set => SetValue(ShowAxisProperty, value);
    }

    public IBrush AxisColor
    {
        get => GetValue(AxisColorProperty);
        set => SetValue(AxisColorProperty, value);
    }

    public double AxisThickness
    {
        get => GetValue(AxisThicknessProperty);
        set => SetValue(AxisThicknessProperty, value);
    }

    public bool ShowMajorTick
    {
        get => GetValue(ShowMajorTickProperty);
        set => SetValue(ShowMajorTickProperty, value);
    }
    public IBrush MajorTickColor
    {
        get => GetValue(MajorTickColorProperty);
        set => SetValue(MajorTickColorProperty, value);
    }
    public double MajorTickThickness
    {
        get => GetValue(MajorTickThicknessProperty);
        set => SetValue(MajorTickThicknessProperty, value);
    }
    public double MajorTickLength
    {
        get => GetValue(MajorTickLengthProperty);
        set => SetValue(MajorTickLengthProperty, value);
    }

    public bool ShowMinorTick
    {
        get => GetValue(ShowMinorTickProperty);
        set => SetValue(ShowMinorTickProperty, value);
    }
    public IBrush MinorTickColor
    {
        get => GetValue(MinorTickColorProperty);
        set => SetValue(MinorTickColorProperty, value);
    }
    public double MinorTickThickness
    {
        get => GetValue(MinorTickThicknessProperty);
        set => SetValue(MinorTickThicknessProperty, value);
    }
    public double MinorTickLength
    {
        get => GetValue(MinorTickLengthProperty);
        set => SetValue(MinorTickLengthProperty, value);
    }

    public Orientation AngleOrientation
    {
        get => GetValue(AngleOrientationProperty);
        set => SetValue(AngleOrientationProperty, value);
    }

    public bool Clockwise
    {
        get => GetValue(ClockwiseProperty);
        set => SetValue(ClockwiseProperty, value);
    }

    public double? Maximum
    {
        get => GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    /// <summary>
    /// Registers the styled properties whose changes must trigger a repaint.
    /// </summary>
    static PolarChart()
    {
        AffectsRender<PolarChart>(MaximumProperty);

        AffectsRender<PolarChart>(OutlineBrushProperty,
            OutlineThicknessProperty,
            ChartFillProperty);

        AffectsRender<PolarChart>(ShowAxisProperty,
            AxisColorProperty,
            AxisThicknessProperty);

        AffectsRender<PolarChart>(ShowMajorTickProperty,
            MajorTickColorProperty,
            MajorTickThicknessProperty,
            MajorTickLengthProperty);
        AffectsRender<PolarChart>(ShowMinorTickProperty,
            MinorTickColorProperty,
            MinorTickThicknessProperty,
            MinorTickLengthProperty);
    }

    public PolarChart()
    {
        // Keeps the child trees and the repaint subscriptions in step with the list. A Replace
        // event carries both NewItems and OldItems, so both branches run, new items first.
        series.CollectionChanged += (_, e) =>
        {
            bool didThing = false;
            if (e.NewItems != null)
            {
                foreach (PolarSeries item in e.NewItems.OfType<PolarSeries>())
                {
                    item.PropertyChanged += Item_PropertyChanged;
                    VisualChildren.Add(item);
                    LogicalChildren.Add(item);
                }
                didThing = true;
            }
            if (e.OldItems != null)
            {
                foreach (PolarSeries item in e.OldItems.OfType<PolarSeries>())
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                    VisualChildren.Remove(item);
                    LogicalChildren.Remove(item);
                }
                didThing = true;
            }
            if (didThing)
            {
                // Repaints only when series actually arrived or left.
                InvalidateVisual();
            }
        };
    }

    public override void Render(DrawingContext context)
    {
        base.Render(context);

        // Overall background
        Rect boundingRect = Bounds.Deflate(OutlineThickness * 2);
        // Shrinks the bounds by twice the outline thickness on each side, then fits the largest
        // centred square. Subtracting Bounds.TopLeft moves that square into the control's own
        // coordinates. Example: Bounds (10,10,200,100) with thickness 2 deflates to
        // (14,14,192,92). That gives size 92, radius 46, centre (110,60) and chartBounds
        // (54,4,92,92).
        double size = boundingRect.Height < boundingRect.Width ? boundingRect.Height : boundingRect.Width;
        double radius = size / 2;
        Point topLeft = new(boundingRect.Center.X - radius, boundingRect.Center.Y - radius);
        Size topSize = new(size, size);
        Rect chartBounds = new(topLeft - Bounds.TopLeft, topSize);
        // An ellipse inscribed in a square is the chart circle.
        EllipseGeometry geoa = new(chartBounds);

        context.DrawGeometry(ChartFill, new Pen(OutlineBrush, OutlineThickness), geoa);

        // Axes
        if (ShowAxis)
        {
            // Horizontal and vertical diameters through the centre, drawn the same whatever
            // AngleOrientation is.
            Pen pen = new(AxisColor, AxisThickness);
            context.DrawLine(pen,
                new(chartBounds.Left, chartBounds.Center.Y),
                new(chartBounds.Right, chartBounds.Center.Y));
            context.DrawLine(pen,
                new(chartBounds.Center.X, chartBounds.Top),
                new(chartBounds.Center.X, chartBounds.Bottom));
        }

        // Major ticks
        if (ShowMajorTick)
        {
            Pen pen = new(MajorTickColor, MajorTickThickness);

            // Turns the tick length (percent of radius) into its equal x and y parts along a 45°
            // diagonal, that is L/√2. With radius 100 and length 10, fraction is √50 ≈ 7.07, outer
            // is 70.71 and inner is 63.64, so each tick runs inward from the rim.
            double fraction = (radius * MajorTickLength) / 100;
            fraction *= fraction;
            fraction /= 2;
            fraction = Math.Sqrt(fraction);
            double outer = radius * ROOT_TWO_OVER_TWO;
            double inner = outer - fraction;

            // One tick per quadrant, at the four diagonals where the rim point is (±outer,
            // ±outer).
            context.DrawLine(pen,
                new(chartBounds.Center.X + outer, chartBounds.Center.Y + outer),
                new(chartBounds.Center.X + inner, chartBounds.Center.Y + inner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - outer, chartBounds.Center.Y + outer),
                new(chartBounds.Center.X - inner, chartBounds.Center.Y + inner));
            context.DrawLine(pen,
                new(chartBounds.Center.X + outer, chartBounds.Center.Y - outer),
                new(chartBounds.Center.X + inner, chartBounds.Center.Y - inner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - outer, chartBounds.Center.Y - outer),
                new(chartBounds.Center.X - inner, chartBounds.Center.Y - inner));
        }

        // Minor ticks
        if (ShowMinorTick)
        {
            Pen pen = new(MinorTickColor, MinorTickThickness);

            // Minor ticks run from the rim in to the radius minus MinorTickLength percent; with
            // radius 100 and length 5, inner is 95. Cosine and sine of 30° give rim points 30°
            // from the horizontal axis, and swapping them gives points 60° from it.
            double inner = radius - ((radius * MinorTickLength) / 100);
            double oneh = radius * ROOT_THREE_OVER_TWO;
            double oneinner = inner * ROOT_THREE_OVER_TWO;
            double twoh = radius * 0.5;
            double twoinner = inner * 0.5;
            // First four ticks: 30° off the horizontal axis in each quadrant.
            context.DrawLine(pen,
                new(chartBounds.Center.X + oneh, chartBounds.Center.Y + twoh),
                new(chartBounds.Center.X + oneinner, chartBounds.Center.Y + twoinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - oneh, chartBounds.Center.Y + twoh),
                new(chartBounds.Center.X - oneinner, chartBounds.Center.Y + twoinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X + oneh, chartBounds.Center.Y - twoh),
                new(chartBounds.Center.X + oneinner, chartBounds.Center.Y - twoinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - oneh, chartBounds.Center.Y - twoh),
                new(chartBounds.Center.X - oneinner, chartBounds.Center.Y - twoinner));

            // Next four ticks: 30° off the vertical axis, with the components swapped.
            context.DrawLine(pen,
                new(chartBounds.Center.X + twoh, chartBounds.Center.Y + oneh),
                new(chartBounds.Center.X + twoinner, chartBounds.Center.Y + oneinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - twoh, chartBounds.Center.Y + oneh),
                new(chartBounds.Center.X - twoinner, chartBounds.Center.Y + oneinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X + twoh, chartBounds.Center.Y - oneh),
                new(chartBounds.Center.X + twoinner, chartBounds.Center.Y - oneinner));
            context.DrawLine(pen,
                new(chartBounds.Center.X - twoh, chartBounds.Center.Y - oneh),
                new(chartBounds.Center.X - twoinner, chartBounds.Center.Y - oneinner));
        }

        // The series
        if (series.Count > 0)
        {
            // An explicit Maximum wins; otherwise the chart scales to the largest series value.
            // The count check above keeps GetSeriesMax from running with no series.
            double max = Maximum ?? GetSeriesMax();
            foreach (PolarSeries item in series)
            {
                // Each series draws itself into the square chart bounds, later series over earlier
                // ones.
                item.Draw(context, chartBounds, max);
            }
        }
    }

    /// <summary>
    /// Feeds each series' GetMaximum through the Max accumulator and returns its result as a
    /// double.
    /// </summary>
    private double GetSeriesMax()
    {
        Zaldefen.Common.Math.Accumulators.Max max = new();
        foreach (PolarSeries item in series)
        {
            max.Accumulate(item.GetMaximum());
        }
        return max;
    }

    protected internal Point CalculatePoint(double distance, double angle, global::Avalonia.Point relativeTo)
    {
        // Unscaled form: the distance is used as given.
        return CalculatePoint(distance, angle, 1, relativeTo);
    }
    /// <summary>
    /// Screen y grows downward, so a rising angle already turns clockwise, and negating it turns
    /// counterclockwise. The orientation offset is added afterward, then the distance is scaled and
    /// projected from relativeTo. Example: angle 90 with North (-90) and Clockwise gives 0, a point
    /// straight right of relativeTo. Counterclockwise gives -180, a point to the left.
    /// </summary>
    protected internal Point CalculatePoint(double distance, double angle, double scale, global::Avalonia.Point relativeTo)
    {
        if (!Clockwise)
        {
            angle = -angle;
        }
        angle += (int)AngleOrientation;
        distance *= scale;
        double x = distance * AngleUtils.Cos(AngleUnit.Degree, angle);
        double y = distance * AngleUtils.Sin(AngleUnit.Degree, angle);
        return new(relativeTo.X + x, relativeTo.Y + y);
    }

    /// <summary>
    /// Any property change on any held series repaints the whole chart.
    /// </summary>
    private void Item_PropertyChanged(object? sender, AvaloniaPropertyChangedEventArgs e)
    {
        InvalidateVisual();
    }

    /// <summary>
    /// Goes through the list so the change handler attaches the series as a child.
    /// </summary>
    public void Add(PolarSeries item)
    {
        series.Add(item);
    }

    public void Clear()
    {
        // Raises a Remove event with every series (see ResetBehavior), which detaches all of them.
        series.Clear();
    }

    public bool Contains(PolarSeries item)
    {
        return series.Contains(item);
    }

    public void CopyTo(PolarSeries[] array, int arrayIndex)
    {
        series.CopyTo(array, arrayIndex);
    }

    public bool Remove(PolarSeries item)
    {
        // Returns false and changes nothing when the series is not held.
        return series.Remove(item);
    }


    public IEnumerator<PolarSeries> GetEnumerator()
    {
        // The cast picks the list's generic enumerator for ICollection of PolarSeries.
        return ((ICollection<PolarSeries>)series).GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
