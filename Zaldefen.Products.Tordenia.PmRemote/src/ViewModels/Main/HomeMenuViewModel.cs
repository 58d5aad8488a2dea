/*
 * Supplies the home menu's label, grid column count and widgets. The constructor takes the label
 * from settings, and ColumnCount reads settings on every get. Widgets is filled once with a single
 * example widget.
 */
using System.Collections.ObjectModel;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Main.Widgets;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Main
{
    public class HomeMenuViewModel : NavigableViewModel
    {
        public ObservableCollection<ViewModelBase> Widgets { get; set; } = new ObservableCollection<ViewModelBase>();

        /// <summary>
        /// This default is replaced in the constructor by the settings value.
        /// </summary>
        string _homeMenuLabel = "Home Menu";

        public HomeMenuViewModel()
        {
            HomeMenuLabel = Settings.Default.Home_Menu_Label;
            LoadWidgets();
        }

        void LoadWidgets()
        {
            Widgets.Add(new ExampleWidgetViewModel());
        }

        public int ColumnCount => Settings.Default.HomeMenu_ColumnCount;
        public string HomeMenuLabel
        {
            get => _homeMenuLabel;
            set => SetProperty(ref _homeMenuLabel, value);
        }
    }
}
