/*
 * Abstract container that groups bar series sharing one value axis, reports their counts and range
 * to BarGraph, and draws that axis with evenly spaced ticks. Its axis, border and range properties
 * are the graph's own properties added to this type, so they can be set on the graph or per
 * collection. Subclasses supply the enumeration, counts and range. DrawAxis turns that range and
 * Increment into pixel steps along the edge of the area BarGraph passes in.
 */
using Avalonia;
using Avalonia.Media;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zaldefen.Avalonia.Graphs
{
	public abstract class BarSeriesCollection : Visual, IEnumerable<BarSeries>
	{
		public static readonly StyledProperty<double> AxisThicknessProperty = BarGraph.AxisThicknessProperty.AddOwner<BarSeriesCollection>();
		public static readonly StyledProperty<double> AxisPaddingProperty = BarGraph.AxisPaddingProperty.AddOwner<BarSeriesCollection>();
		public static readonly StyledProperty<IBrush> AxisBrushProperty = BarGraph.AxisBrushProperty.AddOwner<BarSeriesCollection>();
		public static readonly StyledProperty<double> MajorTickLengthProperty = BarGraph.MajorTickLengthProperty.AddOwner<BarSeriesCollection>();
		public static readonly StyledProperty<IBrush> BorderBrushProperty = BarGraph.SeriesBorderBrushProperty.AddOwner<BarSeriesCollection>();
		public static readonly StyledProperty<double> BorderThicknessProperty = BarGraph.SeriesBorderThicknessProperty.AddOwner<BarSeriesCollection>();
		/// <summary>
		/// DrawAxis reads the range only through GetSeriesMinimum and GetSeriesMaximum, not through
		/// these properties.
		/// </summary>
		public static readonly StyledProperty<double?> MinimumProperty = BarGraph.MinimumProperty.AddOwner<BarSeriesCollection> ();
		public static readonly StyledProperty<double?> MaximumProperty = BarGraph.MaximumProperty.AddOwner<BarSeriesCollection> ();
		public static readonly StyledProperty<double> IncrementProperty = BarGraph.IncrementProperty.AddOwner<BarSeriesCollection> ();
		public double AxisThickness
		{
			get => GetValue (AxisThicknessProperty);
			set => SetValue (AxisThicknessProperty, value);
		}
		public double AxisPadding
		{
			get => GetValue (AxisPaddingProperty);
			set => SetValue (AxisPaddingProperty, value);
		}
		public IBrush AxisBrush
		{
			get => GetValue (AxisBrushProperty);
			set => SetValue (AxisBrushProperty, value);
		}
		public double MajorTickLength
		{
			get => GetValue (MajorTickLengthProperty);
			set => SetValue (MajorTickLengthProperty, value);
		}
		public IBrush BorderBrush
		{
			get => GetValue (BorderBrushProperty);
			set => SetValue (BorderBrushProperty, value);
		}
		public double BorderThickness
		{
			get => GetValue (BorderThicknessProperty);
			set => SetValue (BorderThicknessProperty, value);
		}
		public double? Minimum
		{
			get => GetValue (MinimumProperty);
			set => SetValue (MinimumProperty, value);
		}
		public double? Maximum
		{
			get => GetValue (MaximumProperty);
			set => SetValue (MaximumProperty, value);
		}
		public double Increment
		{
			get => GetValue (IncrementProperty);
			set => SetValue (IncrementProperty, value);
		}
		/// <summary>
		/// BarGraph uses Count to offset Series2's bar indices and DataPointCount for the item
		/// count.
		/// </summary>
		public abstract  int Count { get; }
		internal abstract int DataPointCount ();
		internal abstract bool HasData ();
		internal abstract double GetSeriesMaximum ();
		internal abstract double GetSeriesMinimum ();
		public abstract IEnumerator<BarSeries> GetEnumerator ();
		/// <summary>
		/// left is true for Series1 and selects the left edge in Horizontal layout or the bottom
		/// edge in Vertical layout; false selects the right or top edge.
		/// </summary>
		internal void DrawAxis (DrawingContext context, Rect area, BarGraph.Orientation orientation, bool left)
		{
			Point start, end;
			Func<Point, Point> increment;
			Func<Point, Point> ticks;
			// A negative minimum is raised to 0, so the first tick then marks 0 while max is used
			// as is.
			var min = GetSeriesMinimum ();
			if (min < 0)
				min = 0;
			var max = GetSeriesMaximum ();
			var inc = Increment;
			var tickLength = MajorTickLength;
			bool onFacingSide = true;
			switch (orientation)
			{
				case BarGraph.Orientation.Horizontal:
					{
						// The axis runs along the height: min 0, max 10, height 200 and Increment
						// 2 give a step of 2 × 20 = 40 px upward.
						var actualIncrement = inc * GetScale (min, max, area.Height);
						increment = (p) => new Point (p.X, p.Y - actualIncrement);
						if (left)
						{
							start = area.BottomLeft;
							end = area.TopLeft;
						}
						else
						{
							start = area.BottomRight;
							end = area.TopRight;
						}
						// With onFacingSide true, ticks point into the area: the left axis ticks
						// grow rightward and the right axis ticks leftward.
						if (left ^ onFacingSide)
							ticks = (p) => new Point (p.X - tickLength, p.Y);
						else
							ticks = (p) => new Point (p.X + tickLength, p.Y);
					}
					break;
				case BarGraph.Orientation.Vertical:
					{
						var actualIncrement = inc * GetScale (min, max, area.Width);
						increment = (p) => new Point (p.X + actualIncrement, p.Y);
						if (left)
						{
							start = area.BottomLeft;
							end = area.BottomRight;
						}
						else
						{
							start = area.TopLeft;
							end = area.TopRight;
						}
						// Same rule for the horizontal axes: bottom ticks grow upward and top
						// ticks downward.
						if (left ^ onFacingSide)
							ticks = (p) => new Point (p.X, p.Y + tickLength);
						else
							ticks = (p) => new Point (p.X, p.Y - tickLength);
					}
					break;
				default:
					// Any other orientation draws nothing.
					return;
			}
			var p = new Pen (AxisBrush, AxisThickness);
			context.DrawLine (p, start, end);
			// Draws one tick per step from min up to and including max, moving the point by the
			// pixel step; min 0, max 10 and Increment 2 give 6 ticks at 0, 2, 4, 6, 8 and 10.
			for (Point? i = start; min <= max; min += inc, i = increment (i.Value))
				context.DrawLine (p, i.Value, ticks (i.Value));
		}
		/// <summary>
		/// Pixels per data unit, e.g. 200 px over a range of 0 to 10 gives 20.
		/// </summary>
		static double GetScale (double min, double max, double actual) => actual / (max - min);
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}
}
