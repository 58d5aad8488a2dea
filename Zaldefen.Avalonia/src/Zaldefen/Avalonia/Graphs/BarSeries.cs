/*
 * Abstract base for one data series in a bar graph; it shares the graph's border brush and
 * thickness through AddOwner, and subclasses supply their data count, range and drawing.
 */
using Avalonia;
using Avalonia.Media;

namespace Zaldefen.Avalonia.Graphs
{
	public abstract class BarSeries : SeriesBase
	{
		public static readonly StyledProperty<IBrush> BorderBrushProperty = BarGraph.SeriesBorderBrushProperty.AddOwner<BarSeries>();
		public static readonly StyledProperty<double> BorderThicknessProperty = BarGraph.SeriesBorderThicknessProperty.AddOwner<BarSeries>();
		internal abstract int DataPointCount { get; }
		public IBrush? BorderBrush
		{
			get => GetValue(BorderBrushProperty);
			set => SetValue (BorderBrushProperty, value);
		}
		public double BorderThickness
		{
			get => GetValue (BorderThicknessProperty);
			set => SetValue(BorderThicknessProperty, value);
		}
		internal abstract bool HasData ();
		internal abstract double GetMaximum ();
		internal abstract double GetMinimum ();
		/// <summary>
		/// index is the running position Render assigns, counting across both collections.
		/// </summary>
		internal abstract void Draw (DrawingContext context, BarGraph.SeriesRenderParams parameters, int index);
	}
}
