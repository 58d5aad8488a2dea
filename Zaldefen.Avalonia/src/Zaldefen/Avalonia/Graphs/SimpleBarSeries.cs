using Avalonia;
using Avalonia.Collections;
using Avalonia.Media;
using System.Linq;

namespace Zaldefen.Avalonia.Graphs
{
	/// <summary>
	/// A bar series over a plain list of values: value i is drawn in item slot i, in this series'
	/// place within the slot. Changing the list raises Values' change, which redraws the graph.
	/// </summary>
	public class SimpleBarSeries : BarSeries
	{
		public static readonly DirectProperty<SimpleBarSeries, AvaloniaList<double>> ValuesProperty =
			AvaloniaProperty.RegisterDirect<SimpleBarSeries, AvaloniaList<double>> (nameof (Values), o => o.Values);
		public AvaloniaList<double> Values { get; } = new ();

		public SimpleBarSeries ()
		{
			Values.CollectionChanged += (_, _) => RaisePropertyChanged (ValuesProperty, Values, Values);
		}

		internal override int DataPointCount => Values.Count;
		internal override bool HasData () => Values.Count > 0;
		internal override double GetMaximum () => Values.Count > 0 ? Values.Max () : 0;
		internal override double GetMinimum () => Values.Count > 0 ? Values.Min () : 0;

		internal override void Draw (DrawingContext context, BarGraph.SeriesRenderParams parameters, int index)
		{
			var area = parameters.Area;
			bool horizontal = parameters.Orientation == BarGraph.Orientation.Horizontal;
			// Items run along the width for horizontal bar layout (values up the height), and along
			// the height for vertical layout (values across the width).
			double itemLength = (horizontal ? area.Width : area.Height) / System.Math.Max (parameters.ItemCount, 1);
			double barLength = (itemLength - parameters.ItemPadding) / System.Math.Max (parameters.SeriesCount, 1);
			double valueLength = horizontal ? area.Height : area.Width;
			double range = parameters.Maximum - parameters.Minimum;
			var pen = BorderThickness > 0 && BorderBrush != null ? new Pen (BorderBrush, BorderThickness) : null;
			for (int i = 0; i < Values.Count; i++)
			{
				double size = range > 0 ? (Values[i] - parameters.Minimum) * valueLength / range : 0;
				double offset = i * itemLength + parameters.ItemPadding / 2 + index * barLength;
				var bar = horizontal
					? new Rect (area.Left + offset, area.Bottom - size, System.Math.Max (barLength - parameters.SeriesPadding, 0), System.Math.Max (size, 0))
					: new Rect (area.Left, area.Top + offset, System.Math.Max (size, 0), System.Math.Max (barLength - parameters.SeriesPadding, 0));
				context.DrawRectangle (Fill, pen, bar);
			}
		}
	}

	/// <summary>
	/// The collection a BarGraph starts with in each of its two slots.
	/// </summary>
	public class SimpleBarSeriesCollection : BarSeriesCollection<SimpleBarSeries>
	{
	}
}
