/*
 * Drives the main window's navigation between a connector screen and a connected-device screen.
 * The connector raises Confirmed with a discovered device advertisement. The handler opens TCP,
 * wraps the stream in a bidirectional IPC link, builds a LoadBoxViewModel over a
 * Pm335vAdminClient, starts its data load on the thread pool and focuses it on the UI thread. When
 * that view model releases focus, or the Disconnect command runs, a new connector takes focus.
 * Each focus change re-evaluates whether Disconnect can run.
 */
using CommunityToolkit.Mvvm.Input;
using Tordenia.Products.LoadBox;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Pm335V;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Util;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public class MainWindowViewModel : NavigableViewModel
    {
        //
        // Constructors
        // 

        public MainWindowViewModel()
        {
            // In the designer the constructor returns here, which leaves SerialConsole and
            // DisconnectCommand null.
            if (this.IsDesignMode())
            {
                return;
            }

            SerialConsole = new SerialConsoleViewModel();
            GoToConnector();
            // Disconnect is enabled only while CheckFocusType<LoadBoxViewModel>() holds. The
            // FocusChanged handler re-queries this after every focus change.
            DisconnectCommand = new RelayCommand(
                GoToConnect,
                () => CheckFocusType<LoadBoxViewModel>());

            FocusChanged += MainWindowViewModel_FocusChanged;
        }

        private void MainWindowViewModel_FocusChanged(object sender, object e)
        {
            ThreadingUtils.SafeInvoke(this, UpdateCommands);
        }


        //
        // Methods
        //

        private void GoToConnector()
        {
            LoadBoxConnectorViewModel nav = new LoadBoxConnectorViewModel();
            SetFocus(nav);
            nav.Confirmed += Connection_Confirmed;
        }

        private void Connection_Confirmed(object sender, NetworkDeviceAdvertisement e)
        {
            // Handlers are never removed from Confirmed, so this check drops events from any
            // connector that CheckFocus no longer accepts.
            if (!CheckFocus(sender))
            {
                return;
            }

            Trace.WriteLine("Connecting to analyzer '" + e.SerialNumber + "'");
            TcpClient tcp = new TcpClient();
            BidiSipcClient link;
            try
            {
            tcp.Connect(e.IpAddress, (int)e.Port);
            
            link = new BidiSipcClient.Builder(tcp.GetStream())
            {
                AllowMultipleOutgoingRequests = false,
                AcknowledgeTimeout = TimeSpan.FromSeconds(10),
                DefaultRequestTimeout = TimeSpan.FromSeconds(10)
            }
                .Build();
            // From here the link owns the socket: disposing the link disposes the TcpClient.
            link.Disposed += (_, __) => tcp.Dispose();
            link.Open();
            }
            catch
            {
                // A failure while connecting, building or opening disposes the socket and
                // rethrows, and no view model is created.
                tcp.Dispose();
                throw;
            }

            var newNav = new LoadBoxViewModel(new Pm335vAdminClient(link));

            // The load is not awaited, so the view model is focused before its data arrives, and
            // exceptions from the load are not observed here.
            Task.Run(newNav.InitializeDataAsync);

            // Confirm runs on the thread pool; Focus is shown by the window, so it changes on the UI
            // thread.
            ThreadingUtils.SafeInvoke(this, () =>
            {
            SetFocus(newNav);
            newNav.ReleaseFocus += P335v_ReleaseFocus;
            });
        }

        private void P335v_ReleaseFocus(object sender, EventArgs e)
        {
            if (!CheckFocus(sender))
            {
                return;
            }
            // A lost link is reported on the connection's thread.
            ThreadingUtils.SafeInvoke(this, GoToConnect);
        }

        private void GoToConnect()
        {
            LoadBoxConnectorViewModel nav = new LoadBoxConnectorViewModel();
            SetFocus(nav);
            nav.Confirmed += Connection_Confirmed;
        }

        /// <summary>
        /// The cast gives null when DisconnectCommand is not a RelayCommand, and then nothing is
        /// notified.
        /// </summary>
        private void UpdateCommands()
        {
            (DisconnectCommand as RelayCommand)?.NotifyCanExecuteChanged();
        }


        //
        // Properties
        //

        public ICommand DisconnectCommand { get; }

        public SerialConsoleViewModel SerialConsole { get; }
    }
}
