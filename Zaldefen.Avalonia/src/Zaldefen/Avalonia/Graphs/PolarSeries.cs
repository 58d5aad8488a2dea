using Avalonia;
using Avalonia.Media;

namespace Zaldefen.Avalonia.Graphs
{
	/// <summary>
	/// A series drawn on a PolarChart: the chart asks each series for its largest value to scale the
	/// disk, then has it draw itself within the chart's disk bounds against that maximum.
	/// </summary>
	public abstract class PolarSeries : SeriesBase
	{
		internal abstract double GetMaximum ();
		internal abstract void Draw (DrawingContext context, Rect chartBounds, double maximum);
	}
}
