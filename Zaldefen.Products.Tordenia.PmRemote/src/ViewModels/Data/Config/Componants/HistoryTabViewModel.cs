/*
 * Represents one saved merge source as a row with Merge and Remove buttons. Each button hands the
 * row's ServerName to a callback that the owning view model assigns to OnMerge or OnRemove, so the
 * row itself never touches the history list or the database.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using ObveDex.Data.EfCore.Merge;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config.Componants
{
    public class HistoryTabViewModel : INotifyPropertyChanged
    {
        private string _serverName;

        public HistoryTabViewModel()
        { }
        /// <summary>
        /// Only this constructor creates the commands; a row made with the parameterless one has no
        /// working buttons.
        /// </summary>
        public HistoryTabViewModel(MergeHistoryData data)
        {
            MergeCommand = new AsyncRelayCommand(MergeFromButton);
            ServerName = data.ServerName;
            RemoveCommand = new RelayCommand(RemoveFromButton);
        }

        public ICommand MergeCommand { get; set; }
        public ICommand RemoveCommand { get; set; }
        public Merge OnMerge;
        public Remove OnRemove;

        public async Task MergeFromButton()
        {
            OnMerge(ServerName);
            return;
        }

        public void RemoveFromButton()
        {
            // OnRemove is checked for null, so a row without a remove handler ignores the click.
            if (OnRemove != null)
            {
                OnRemove(ServerName);
            }
        }


        #region Notification
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public string ServerName
        {
            get { return _serverName; }
            set
            {
                // PropertyChanged is raised only when the name actually differs.
                if (_serverName != value)
                {
                    _serverName = value;
                    RaisePropertyChanged(nameof(ServerName));
                }
            }
        }


        public delegate void Merge(string destConString);

        public delegate void Remove(string toRemove);
    }
}
