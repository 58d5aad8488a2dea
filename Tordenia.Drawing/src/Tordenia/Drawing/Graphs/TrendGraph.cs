/*
 * Builds an OxyPlot line chart with linear bottom and left axes and encodes it as PNG bytes. The
 * constructor stores the size and builds the empty model. AddSeries appends one colored line per
 * call, and Print renders the model at Width by Height through OxyplotExportService.
 */
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot;
using Tordenia.Drawing.Services;

namespace Tordenia.Drawing.Graphs
{
    public class TrendGraph
    {
        public PlotModel Model { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }


        /// <summary>
        /// Replaces Model with a new one, so any series added before a second call are dropped. The
        /// format strings control how tick labels are written.
        /// </summary>
        public void GenerateGraph(string x_axis_name, string y_axis_name, string x_axis_format, string y_axis_format)
        {
            Model = new PlotModel();
            var xAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Title = x_axis_name,
                StringFormat = x_axis_format
            };
            var yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                Title = y_axis_name,
                StringFormat = y_axis_format
            };

            Model.Axes.Add(xAxis);
            Model.Axes.Add(yAxis);

        }

        public TrendGraph(string x_axis_name, string y_axis_name, string x_axis_format, string y_axis_format, int width, int height)
        {
            this.Width = width;
            this.Height = height;
            GenerateGraph(x_axis_name, y_axis_name, x_axis_format, y_axis_format);

        }

        /// <summary>
        /// Each tuple's Item1 becomes X and Item2 becomes Y, kept in enumeration order.
        /// </summary>
        public void AddSeries(IEnumerable<Tuple<double, double>> points, string seriesName, OxyColor color)
        {
            IEnumerable<DataPoint> ToDataPoints(IEnumerable<Tuple<double, double>> tuples)
            {
                return tuples.Select(v =>
                    new DataPoint(v.Item1, v.Item2)
                );
            }
            var series = new LineSeries { Title = seriesName, Color = color };
            series.Points.AddRange(ToDataPoints(points));
            Model.Series.Add(series);
        }

        /// <summary>
        /// Width and Height are read here, so changing them after construction changes the image
        /// size.
        /// </summary>
        public byte[] Print()
        {
            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(Model, ms, Width, Height);
                return ms.ToArray();
            }
        }

    }
}
