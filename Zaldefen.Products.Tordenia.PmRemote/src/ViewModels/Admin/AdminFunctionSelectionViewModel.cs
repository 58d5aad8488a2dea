/*
 * Navigation view model for the admin function selection screen, holding an optional reference to
 * the main view model.
 */
using Zaldefen.Mvvm.ViewModel;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Admin
{
    public class AdminFunctionSelectionViewModel : NavigableViewModel
    {
        public MainViewModel MainVM { get; }

        public AdminFunctionSelectionViewModel() : base()
        {

        }
        public AdminFunctionSelectionViewModel(MainViewModel mainVM): base()
        {
            MainVM = mainVM;
        }
    }
}
