/*
 * Empty widget view model; the home menu adds one instance when it is built.
 */
using Zaldefen.Mvvm.ViewModel;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Main.Widgets
{
    public class ExampleWidgetViewModel : ViewModelBase
    {
        public ExampleWidgetViewModel()
        {

        }
    }
}
