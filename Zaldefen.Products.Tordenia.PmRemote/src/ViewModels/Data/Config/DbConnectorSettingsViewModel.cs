/*
 * Base class for one database connector option. A subclass supplies the factory type and a
 * connection tester. TestConnection stores the tester's result in ConnectionStatus, and any other
 * property change sets the status back to null, so an edit cancels an earlier test. Each accepted
 * status change raises ConnectionStatusChanged for the selector.
 */
using System.ComponentModel.DataAnnotations;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{
    public abstract class DbConnectorSettingsViewModel : SelectionViewModel
    {
        public abstract Type FactoryType { get; }

        public DbConnectorSettingsViewModel() : base()
        {
            PropertyChanged += DbConnectorSettingsViewModel_PropertyChanged;
        }

        private void DbConnectorSettingsViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Events with an empty or null property name are ignored.
            if (string.IsNullOrWhiteSpace(e.PropertyName))
                return;
            // Setting ConnectionStatus raises its own PropertyChanged. Without this guard, every
            // new result would at once be reset to null.
            if (e.PropertyName == nameof(ConnectionStatus))
                return;
            ConnectionStatus = null;
        }

        protected abstract IDbProivderFactory GetConnectionTester();

        private IDbProivderFactory.DbConnectionStatus? connectionStatus;

        public virtual IDbProivderFactory.DbConnectionStatus? ConnectionStatus 
        {
            get => connectionStatus;
            protected set
            {
                // ConnectionStatusChanged fires only when SetProperty reports a change, so
                // repeating the same result raises nothing.
                if (SetProperty(ref connectionStatus, value))
                {
                    RaiseConnectionStatusChanged(value);
                }
            }
        }
        public event EventHandler<IDbProivderFactory.DbConnectionStatus?>? ConnectionStatusChanged;

        public virtual IDbProivderFactory.DbConnectionStatus TestConnection()
        {
            var tester = GetConnectionTester();
            // Storing the result here, not just returning it, is what notifies the selector and
            // refreshes its confirm state.
            ConnectionStatus = tester.TestConnection();
            return ConnectionStatus.Value;
        }


        public void ResetConnectionStatus()
        {
            ConnectionStatus = null;
        }

        protected void RaiseConnectionStatusChanged(IDbProivderFactory.DbConnectionStatus? status)
        {
            ConnectionStatusChanged?.Invoke(this, status);
        }
    }
}
