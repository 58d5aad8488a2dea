/*
 * Marks the graphs drawn on a horizontal and a vertical axis (accuracy parallelograms, CT error
 * trend). Nothing reads it beyond the type.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public interface IXYAxisGraph
{
}
