/*
 * Holds shared instances of the graph converters, which are internal classes, so views can
 * reference them through these static properties.
 */
using Avalonia.Data.Converters;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public static class GraphConverters
{
    public static IValueConverter TransformerRatioResult2AccuracyPlot { get; } = new Graph.TransformerRatioResult2AccuracyPlotConverter();
    public static IValueConverter TransformerRatioResult2PhasePlotConverter { get; } = new Graph.TransformerRatioResult2PhasePlotConverter();
    public static IValueConverter TransformerRatioResult2RatioPlotConverter { get; } = new Graph.TransformerRatioResult2RatioPlotConverter();
}
