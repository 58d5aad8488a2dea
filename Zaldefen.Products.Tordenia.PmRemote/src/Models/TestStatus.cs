/*
 * The state of a running test screen: waiting to start (the default), in progress, complete, or
 * stopped by an error.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models;

public enum TestStatus
{
    Waiting,
    InProgress,
    Complete,
    Error
}
