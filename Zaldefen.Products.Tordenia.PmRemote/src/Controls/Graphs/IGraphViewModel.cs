/*
 * A graph view model as the report tabs hold it: either a graph or the error notice shown in its
 * place (IsError).
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public interface IGraphViewModel
{
    bool IsError { get; }
}
