/*
 * Placeholder view model with no state; its constructor does nothing.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox
{
    public class ManualLoadBoxViewModel
    {
        public ManualLoadBoxViewModel() 
        {
        }
    }
}
