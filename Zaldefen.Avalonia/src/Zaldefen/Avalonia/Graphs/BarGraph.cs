/*
 * Draws a templated bar-chart control that holds two collections of bar series, one with its value
 * axis on the left or bottom edge and one on the right or top edge. Each collection is attached as
 * a visual and logical child, and any property change on it triggers a repaint. Render shrinks the
 * padded bounds by each collection's axis padding to get the area the bars are clipped to, and
 * fills the background. It then draws each collection's axis and bars with one running bar index,
 * and finally draws the baseline. Styled properties registered with inherits are also owned by
 * BarSeriesCollection or BarSeries, so values set on the graph can reach them.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using System;
using System.Collections.Generic;
using Zaldefen.Common.Math.Accumulators;

namespace Zaldefen.Avalonia.Graphs
{
	public class BarGraph : TemplatedControl
	{
		public static readonly StyledProperty<double> AxisThicknessProperty = AvaloniaProperty.Register<BarGraph, double> ("AxisThickness", 1d, inherits: true);
		public static readonly StyledProperty<double> AxisPaddingProperty = AvaloniaProperty.Register<BarGraph, double> ("AxisPadding", 0d, inherits: true);
		public static readonly StyledProperty<IBrush> AxisBrushProperty = AvaloniaProperty.Register<BarGraph, IBrush> ("AxisBrush", Brushes.Black, inherits: true);
		public static readonly StyledProperty<double> MajorTickLengthProperty = AvaloniaProperty.Register<BarGraph, double> ("MajorTickLength", 10d, inherits: true);
		public static readonly StyledProperty<IBrush> SeriesBorderBrushProperty = AvaloniaProperty.Register<BarGraph, IBrush> ("SeriesBorderBrush", Brushes.Black, inherits: true);
		public static readonly StyledProperty<double> SeriesBorderThicknessProperty = AvaloniaProperty.Register<BarGraph, double> ("SeriesBorderThickness", 1d, inherits: true);
		public static readonly StyledProperty<IBrush> GraphBackgroundBrushProperty = AvaloniaProperty.Register<BarGraph, IBrush> ("GraphBackgrounBrush", Brushes.AntiqueWhite, inherits: true);
		/// <summary>
		/// Not inherited; it picks which edges carry the axes and the baseline in Render, and it is
		/// passed to every series through SeriesRenderParams.
		/// </summary>
		public static readonly StyledProperty<Orientation> BarOrientationProperty = AvaloniaProperty.Register<BarGraph, Orientation> ("BarOrientation", Orientation.Horizontal);
		public static readonly StyledProperty<double> ItemPaddingProperty = AvaloniaProperty.Register<BarGraph, double> ("ItemPadding", 0d);
		public static readonly StyledProperty<double> SeriesPaddingProperty = AvaloniaProperty.Register<BarGraph, double> ("SeriesPadding", 0d);
		public static readonly StyledProperty<double?> MinimumProperty = AvaloniaProperty.Register<BarGraph, double?> ("Minimum", inherits: true);
		public static readonly StyledProperty<double?> MaximumProperty = AvaloniaProperty.Register<BarGraph, double?> ("Maximum", inherits: true);
		public static readonly StyledProperty<double> IncrementProperty = AvaloniaProperty.Register<BarGraph, double> ("Increment", 1, inherits: true);
		public static readonly DirectProperty<BarGraph, BarSeriesCollection> Series1Property = AvaloniaProperty.RegisterDirect<BarGraph, BarSeriesCollection> (
			nameof (Series1),
			o => o.Series1,
			(o, x) => o.Series1 = x);
		public static readonly DirectProperty<BarGraph, BarSeriesCollection> Series2Property = AvaloniaProperty.RegisterDirect<BarGraph ,BarSeriesCollection> (
			nameof (Series2),
			o => o.Series2,
			(o, x) => o.Series2 = x);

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
		public IBrush SeriesBorderBrush
		{
			get => GetValue (SeriesBorderBrushProperty);
			set => SetValue (SeriesBorderBrushProperty, value);
		}
		public double SeriesBorderThickness
		{
			get => GetValue (SeriesBorderThicknessProperty);
			set => SetValue (SeriesBorderThicknessProperty, value);
		}
		public IBrush GraphBackgrounBrush
		{
			get => GetValue (GraphBackgroundBrushProperty);
			set => SetValue (GraphBackgroundBrushProperty, value);
		}
		public Orientation BarOrientation
		{
			get => GetValue (BarOrientationProperty);
			set => SetValue (BarOrientationProperty, value);
		}
		public double ItemPadding
		{
			get => GetValue (ItemPaddingProperty);
			set => SetValue (ItemPaddingProperty, value);
		}
		public double SeriesPadding
		{
			get => GetValue (SeriesPaddingProperty);
			set => SetValue (SeriesPaddingProperty, value);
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
		public double? Increment
		{
			get => GetValue (IncrementProperty);
			set => SetValue (IncrementProperty, value);
		}
		/// <summary>
		/// Field initializers skip the setter, so the constructor attaches this default; a caller
		/// may later assign null, and Render then uses the graph's own AxisPadding and a count of
		/// 0.
		/// </summary>
		BarSeriesCollection series1 = new SimpleBarSeriesCollection ();
		public BarSeriesCollection Series1
		{
			get => series1;
			set
			{
				var oldValue = series1;
				// SetAndRaise returns true only when the value really changes, so assigning the
				// same collection again neither detaches it nor subscribes it twice; the old one
				// is detached before the new one is attached.
				if (SetAndRaise (Series1Property, ref series1, value))
				{
					RemoveSeries (oldValue);
					AddSeries (value);
				}
			}
		}
		BarSeriesCollection series2 = new SimpleBarSeriesCollection ();
		public BarSeriesCollection Series2
		{
			get => series2;
			set
			{
				var oldValue = series2;
				if (SetAndRaise (Series2Property, ref series2, value))
				{
					RemoveSeries (oldValue);
					AddSeries (value);
				}
			}
		}
		/// <summary>
		/// Attaches the two default collections so they get the repaint subscription and tree
		/// membership the setters would otherwise provide.
		/// </summary>
		public BarGraph ()
		{
			AddSeries (series1);
			AddSeries (series2);
		}
		public override void Render (DrawingContext context)
		{
			Rect barRenderArea;
			base.Render (context);
			// renderArea takes the background and the axes; barRenderArea below is narrowed only
			// at the two axis ends and is the clip for bars.
			var renderArea = Bounds.Deflate (Padding);
			switch (BarOrientation)
			{
				case BarGraph.Orientation.Vertical:
					barRenderArea = renderArea.Deflate (new Thickness (0, Series2?.AxisPadding ?? AxisPadding, 0, Series1?.AxisPadding ?? AxisPadding));
					break;
				case BarGraph.Orientation.Horizontal:
					// E.g. renderArea 200 wide, Series1 AxisPadding 20 and Series2 AxisPadding 30
					// leave bars from x=20 to x=170, 150 wide.
					barRenderArea = renderArea.Deflate (new Thickness (Series1?.AxisPadding ?? AxisPadding, 0, Series2?.AxisPadding ?? AxisPadding, 0));
					break;
				default:
					throw new Exception ();
			}
			context.FillRectangle (GraphBackgrounBrush, renderArea);
			// Counts BarSeries across both collections, handed to each series as SeriesCount.
			var totalSeries = (Series1?.Count ?? 0) + (Series2?.Count ?? 0);
			// A null collection contributes 0; the result is cast to int for ItemCount.
			var totalItems = new Max<int> (Series1?.DataPointCount () ?? 0, Series2?.DataPointCount () ?? 0);
			// Item padding is never smaller than SeriesPadding: SeriesPadding 4 and ItemPadding 2
			// give 4.
			var itemPadding = SeriesPadding > ItemPadding ? SeriesPadding : ItemPadding;
			// Draws every BarSeries of one collection, numbering them from start. The range in the
			// parameters is that collection's own minimum and maximum, so each collection scales
			// its bars on its own axis.
			void DrawSeries (BarSeriesCollection series, int start)
			{
				if (!series.HasData ())
					return;
				using (context.PushClip (barRenderArea))
				{
					var renderParams = new SeriesRenderParams
					{
						Minimum = series.GetSeriesMinimum(),
						Maximum = series.GetSeriesMaximum(),
						Area = barRenderArea,
						ItemCount = (int)totalItems,
						ItemPadding = itemPadding,
						SeriesCount = totalSeries,
						SeriesPadding = SeriesPadding,
						Orientation = BarOrientation
					};
					foreach (var item in series)
					{
						// Indices continue across collections: if Series1 holds 3 series they use
						// 0, 1 and 2, and Series2 starts at 3.
						item.Draw (context, renderParams, start);
						start++;
					}
				}
			}
			if (Series1 != null && Series1.HasData ())
			{
				// The axis uses renderArea, not barRenderArea, so it sits on the outer edge; true
				// selects the left edge (Horizontal) or bottom edge (Vertical).
				Series1.DrawAxis (context, renderArea, BarOrientation, true);
				using (context.PushClip (barRenderArea))
					DrawSeries (Series1, 0);
			}
			if (Series2 != null && Series2.HasData ())
			{
				Series2.DrawAxis (context, renderArea, BarOrientation, false);
				using (context.PushClip (barRenderArea))
					DrawSeries (Series2, Series1?.Count ?? 0);
			}
			// Vertical draws the baseline down the left edge, Horizontal along the bottom edge; it
			// comes after the bars so it lies on top of them.
			var p = new Pen (AxisBrush, AxisThickness);
			switch (BarOrientation)
			{
				case BarGraph.Orientation.Vertical:
					context.DrawLine (p, renderArea.TopLeft, renderArea.BottomLeft);
					break;
				case BarGraph.Orientation.Horizontal:
					context.DrawLine (p, renderArea.BottomLeft, renderArea.BottomRight);
					break;
				default:
					throw new Exception ();
			}
		}
		/// <summary>
		/// Any property change on an attached collection, such as its range or axis style, redraws
		/// the whole graph.
		/// </summary>
		void Series_PropertyChanged (object? sender, AvaloniaPropertyChangedEventArgs e)
		{
			InvalidateVisual ();
		}
		/// <summary>
		/// Null is ignored so the setters can pass a cleared value straight through.
		/// </summary>
		void AddSeries (BarSeriesCollection? bars)
		{
			if (bars == null)
				return;
			bars.PropertyChanged += Series_PropertyChanged;
			VisualChildren.Add (bars);
			LogicalChildren.Add (bars);
		}
		/// <summary>
		/// Unsubscribing stops a detached collection from still repainting this graph.
		/// </summary>
		void RemoveSeries (BarSeriesCollection? bars)
		{
			if (bars == null)
				return;
			bars.PropertyChanged -= Series_PropertyChanged;
			VisualChildren.Remove (bars);
			LogicalChildren.Remove (bars);
		}
		public enum Orientation
		{
			Vertical,
			Horizontal
		}
		/// <summary>
		/// Values built once per collection in Render and handed unchanged to each BarSeries.Draw.
		/// </summary>
		internal readonly struct SeriesRenderParams
		{
			public double Minimum { get; init; }
			public double Maximum { get; init; }
			public Rect Area { get; init; }
			public int ItemCount { get; init; }
			public double ItemPadding { get; init; }
			public int SeriesCount { get; init; }
			public double SeriesPadding { get; init; }
			public BarGraph.Orientation Orientation { get; init; }
		}
	}
}
