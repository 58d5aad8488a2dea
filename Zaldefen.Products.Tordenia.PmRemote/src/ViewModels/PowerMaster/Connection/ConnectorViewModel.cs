/*
 * Presents a connection dialog that gathers candidate analyzers, lets the operator pick one and
 * then opens a client session for it. The abstract base owns the selection list, the select and
 * cancel commands, the version-range check and the close notification, while subclasses supply
 * discovery and connection. Discovery runs on the thread pool through DetectAnalyzersAsync and
 * hands each candidate to AddAnalyzer. Selection also runs off the UI thread, and any failure in
 * it ends in Cancel. The serial variant opens every port and waits for each device to announce
 * itself, the TCP variant offers one entry built from a static address and port, and a successful
 * connection installs the client into the shared wrapper and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using System.Security.Cryptography;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;
using Zaldefen.Common.IO;
using System.IO.Ports;
using System.IO;
using System.Text.Json;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using System.Net.Sockets;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection
{
    /// <summary>
    /// View model for connecting to a PowerMaster device via a variety of methods and selecting an analyzer
    /// </summary>
    /// <seealso cref="ObservableObject" />
    /// <seealso cref="IModal" />
    public abstract partial class ConnectorViewModel : ObservableObject, IModal
    {
        /// <summary>
        /// Highest analyzer API version this application accepts; an analyzer reporting more, e.g.
        /// 2.1, makes PcUpdateRequired true.
        /// </summary>
        public static Version ANALYZER_PVERSION_MAX { get; } = new Version(2, 0);
        /// <summary>
        /// Lowest accepted analyzer API version; anything below it, e.g. 0.9, makes
        /// AnalyzerUpdateRequired true. Both checks are strict, so 1.0 and 2.0 themselves are
        /// accepted.
        /// </summary>
        public static Version ANALYZER_PVERSION_MIN { get; } = new Version(1, 0);
        /// <summary>
        /// Backing field for Analyzers, replaced through SetProperty so bound views are notified.
        /// </summary>
        private ItemSelectViewModel<Analyzer> analyzers;
        /// <summary>
        /// Select command whose CanExecute is CanSelectAnalyzer; it runs the selection on the
        /// thread pool.
        /// </summary>
        private readonly IRelayCommand selectAnalyzerCommand;
        private readonly Pm3302ClientWrapper wrapper;
        /// <summary>
        /// Analyzer that was already connected when this view model was built, or null if the
        /// wrapper was not connected; choosing it again keeps the existing session instead of
        /// reconnecting.
        /// </summary>
        private readonly Analyzer connectedAnalyzer;

        /// <summary>
        /// The dialog service
        /// </summary>
        protected readonly IDialogService dialogService;
        /// <summary>
        /// Together with requireApplicationUpdate, this disables the select command while set,
        /// through CanSelectAnalyzer.
        /// </summary>
        private bool requireAnalyzerUpdate = false;
        private bool requireApplicationUpdate = false;

        /// <summary>
        /// Detects the analyzers using the connection method supported by this <see cref="ConnectorViewModel"/>
        /// </summary>
        public abstract void DetectAnalyzers();

        /// <summary>
        /// Performs the <paramref name="analyzer"/> selection using the connection method supported by this 
        /// <see cref="ConnectorViewModel"/>
        /// </summary>
        /// <param name="analyzer">The <see cref="Analyzer"/> to select</param>
        protected abstract void DoSelectAnalyzer(Analyzer analyzer);

        /// <summary>
        /// Gets the select analyzer command.
        /// </summary>
        /// <value>
        /// The select analyzer command.
        /// </value>
        public ICommand SelectAnalyzerCommand => selectAnalyzerCommand;

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Occurs when [request close].
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// Determines if this instance is closed.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is closed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// The <see cref="Analyzer"/> detected by this <see cref="ConnectorViewModel"/>.
        /// </summary>
        /// <value>
        /// The analyzers.
        /// </value>
        public ItemSelectViewModel<Analyzer> Analyzers
        {
            get => analyzers;
            private set => SetProperty(ref analyzers, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the analyzer requires an update.
        /// </summary>
        /// <value>
        /// <c>true</c> if the analyzer requires an update; otherwise, <c>false</c>.
        /// </value>
        public bool RequireAnalyzerUpdate
        {
            get => requireAnalyzerUpdate; 
            set => SetProperty(ref requireAnalyzerUpdate, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PC application requires an update.
        /// </summary>
        /// <value>
        /// <c>true</c> if the PC application requires an update; otherwise, <c>false</c>.
        /// </value>
        public bool RequireApplicationUpdate
        {
            get => requireApplicationUpdate; 
            set => SetProperty(ref requireApplicationUpdate, value);
        }

        /// <summary>
        /// Asks this instance to close.
        /// </summary>
        public void Close()
        {
            // Only callers that also lock this instance are serialized with this block;
            // NotifyClose sets the same state without the lock.
            lock (this)
            {
                IsClosed = true;
                RequestClose?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorViewModel" /> class.
        /// </summary>
        public ConnectorViewModel() 
            : this(Singleton<DummyDialogService>.Instance, 
                   Singleton<Pm3302ClientWrapper>.Instance) 
        { 
            // Runs after the chained constructor, so the connected-analyzer entry may already have
            // been added by then.
            this.EnsureDesignMode();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorViewModel" /> class.
        /// </summary>
        /// <param name="dialogService">The <see cref="IDialogService"/> to use.</param>
        /// <param name="wrapper">The <see cref="Pm3302ClientWrapper"/> to use.</param>
        public ConnectorViewModel(IDialogService dialogService, Pm3302ClientWrapper wrapper)
        {
            this.dialogService = dialogService;
            this.wrapper = wrapper;
            // The async lambda makes execution fire-and-forget: Execute returns at the first
            // await, and SelectAnalyzer handles its own exceptions.
            this.selectAnalyzerCommand = 
                new RelayCommand(async () => await SelectAnalyzerAsync(), CanSelectAnalyzer);
            this.CancelCommand = new RelayCommand(Cancel);

            if (wrapper.IsConnected) // Populate last connected options
            {
                // Snapshot of the wrapper's current properties; because Analyzer is a record, a
                // later entry with identical values compares equal to it.
                this.connectedAnalyzer = new Analyzer(wrapper.SerialNumber, 
                                         wrapper.SoftwareVersion, 
                                         wrapper.ApiProductCode, 
                                         wrapper.ApiVersion);
                AddAnalyzer(this.connectedAnalyzer);
            }
        }

        /// <summary>
        /// Detects the analyzers, populating the <see cref="Analyzers"/> collection.
        /// </summary>
        /// <returns></returns>
        public async Task DetectAnalyzersAsync()
        {
            // Runs the subclass's synchronous discovery on the thread pool, so blocking work such
            // as the serial error dialog's Wait stays off the caller's thread.
            await Task.Run(DetectAnalyzers);
        }

        private void SelectAnalyzer()
        {
            try
            {
                // Selection is expected to be non-null here because the command's CanExecute
                // requires it.
                Analyzer analyzer = Analyzers.Selection;
                // The progress dialog stays up until this try block ends, where using disposes it,
                // including when DoSelectAnalyzer throws.
                using var tempDialog = dialogService.ShowTemporaryDialog(
                    FormatStrings.Dlg_ConnectingAnalyzer.FormatWith(analyzer.SerialNumber), String.Empty);

                // Record equality compares all four fields, so any entry equal to the already
                // connected analyzer cancels and leaves the current session in place.
                if (analyzer == connectedAnalyzer)
                {
                    Cancel();
                }
                else
                {
                    DoSelectAnalyzer(analyzer);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a refused TCP connect or the serial version rejection, is
                // traced and the dialog is cancelled rather than left open.
                Trace.WriteLine(ex);
                Cancel();
            }
        }

        private async Task SelectAnalyzerAsync()
        {
            // Moves the blocking connection work off the UI thread.
            await Task.Run(SelectAnalyzer);
        }

        private bool CanSelectAnalyzer()
        {
            // Selection is disabled when Analyzers is null, nothing is selected or either update
            // flag is set; a selected analyzer with both flags false enables it.
            return Analyzers?.Selection != null && !RequireAnalyzerUpdate && !RequireApplicationUpdate;
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        protected virtual void Cancel()
        {
            // The base only raises the close request; the serial subclass overrides this to
            // release its ports.
            NotifyClose();
        }

        /// <summary>
        /// Notifies that this <see cref="ConnectorViewModel"/> has asked to close.
        /// </summary>
        protected void NotifyClose()
        {
            // IsClosed is set before RequestClose is raised, so handlers already see the closed
            // state.
            IsClosed = true;
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Completes initialization of a <see cref="IPm3302Client"/>.
        /// </summary>
        protected void WrapUpClient(IPm3302Client client)
        {
            // The handler is attached before installation, so it is in place by the time the
            // wrapper holds the client.
            client.ConnectionStatusChanged += delegate (Object _, Boolean connected)
            {
                // Clears the wrapper only while it still holds this client, so a disconnect from a
                // replaced client cannot remove a newer one.
                if (!connected && wrapper.Implementation == client)
                {
                    wrapper.SetImplementation(null);
                }
            };

            wrapper.SetImplementation(client, true);
        }

        /// <summary>
        /// Analyzer information
        /// </summary>
        /// <param name="SerialNumber">The analyzer serial number</param>
        /// <param name="SoftwareVersion">The analyzer software version</param>
        /// <param name="ProductCode">The analyzer product code</param>
        /// <param name="ApiVersion">The analyzer api version</param>
        public record Analyzer(String SerialNumber, 
                               Version SoftwareVersion, 
                               ApiProductCode ProductCode, 
                               Version ApiVersion) 
        {

            /// <summary>
            /// Determines whether [analyzer update required].
            /// </summary>
            /// <returns>
            ///   <c>true</c> if [analyzer update required]; otherwise, <c>false</c>.
            /// </returns>

            public Boolean AnalyzerUpdateRequired => ApiVersion < ANALYZER_PVERSION_MIN;
            /// <summary>
            /// Determines whether [pc update required].
            /// </summary>
            /// <returns>
            ///   <c>true</c> if [pc update required]; otherwise, <c>false</c>.
            /// </returns>
            public Boolean PcUpdateRequired => ApiVersion > ANALYZER_PVERSION_MAX;
        }
    }

    /// <summary>
    /// View model for connecting to a PowerMaster device via a serial(RJ45) connection
    /// </summary>
    /// <seealso cref="ConnectorViewModel" />
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class SerialConnectorViewModel : ConnectorViewModel
    {

        private static Version LAST_NON_ENCRYPTED_VERSION = new Version(9, 0, 1, 0);
        /// <summary>
        /// Fixed line rate used for every port opened during discovery and kept for the selected
        /// session.
        /// </summary>
        private const int BAUD_RATE = 115200;

        private Boolean EncryptionEnabled { get; set; }

        /// <summary>
        /// Marker that precedes each analyzer's announcement and is written back to the chosen port
        /// to start the session; ListenOnPort compares it one byte at a time.
        /// </summary>
        private static readonly Byte[] MAGIC_NUMBER = new byte[] { 0x80, 0x77, 0x88, 0x67 };

        /// <summary>
        /// Maps each announced analyzer to the open port it came from; filled by listener tasks and
        /// read when selecting or cancelling. Because keys are records, two announcements with
        /// identical fields share one entry and the later port replaces the earlier.
        /// </summary>
        private readonly Dictionary<Analyzer, SerialPort> analyzers = new Dictionary<Analyzer, SerialPort>();
        private readonly SerialDeviceDiscoveryService detector;
        private const Boolean SEND_RELIABLE = true;
        private static readonly Byte[] NULL_BYTE = new Byte[1];

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialConnectorViewModel"/> class.
        /// </summary>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="wrapper">The client wrapper.</param>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public SerialConnectorViewModel(IDialogService dialogService, Pm3302ClientWrapper wrapper) : base(dialogService, wrapper)
        {
            SerialDeviceDiscoveryService.Builder builder = new SerialDeviceDiscoveryService.Builder();
            detector = builder.Build();
        }

        /// <summary>
        /// Shared stop flag for every listener task, cleared on selection or cancel. A listener
        /// checks it only after a read times out, so it stops within about one ReadTimeout.
        /// </summary>
        private Boolean listening = true;

        /// <summary>
        /// Detects the analyzers using the connection method supported by this ConnectorViewModel
        /// </summary>
        public override void DetectAnalyzers()
        {
            // Counts ports that opened; zero means no serial connection is possible and an error
            // is shown.
            Int32 open = 0;
            foreach (String name in SerialPort.GetPortNames())
            {
                try
                {
                    SerialPort port = new SerialPort(name, BAUD_RATE)
                    {
                        Handshake = Handshake.None,
                    };
                    // Opening can throw for a busy or vanished port; the catch below logs it and
                    // moves on to the next name.
                    port.Open();
                    // Stale bytes are dropped so marker matching starts on fresh data.
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();

                    // The one-second timeout wakes the listener regularly so it can check the
                    // listening flag.
                    port.ReadTimeout = 1000;
                    // Each port gets its own listener and detection returns without waiting; a
                    // port that never announces an analyzer never enters the analyzers map.
                    Task.Run(() => ListenOnPort(port));
                    open++;
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"An error occurred opening port:  {name}:  {ex}", nameof(SerialConnectorViewModel));
                }
            }

            if (open < 1)
            {
                // Wait blocks this thread-pool thread until the message is dismissed.
                dialogService.ShowMessage(Strings.Dlg_NoConnectMethod, Strings.DlgTitle_Error).Wait();
            }
        }

        /// <summary>
        /// Performs the <paramref name="analyzer" /> selection using the connection method supported by this
        /// <see cref="ConnectorViewModel" />
        /// </summary>
        /// <param name="analyzer">The <see cref="Analyzer" /> to select</param>
        protected override void DoSelectAnalyzer(Analyzer analyzer)
        {
            // Throws KeyNotFoundException if no listener registered this analyzer; SelectAnalyzer
            // catches it and cancels.
            SerialPort port = analyzers[analyzer];

            // Other announced ports are closed here; ports that never announced are disposed by
            // their own listener once listening is false.
            foreach (SerialPort usbPort in analyzers.Values.Where(x => x != port))
            {
                usbPort.Close();
            }

            // Stop listening on ports
            listening = false;
            Trace.WriteLine("Connecting to analyzer on port " + port.PortName, nameof(SerialConnectorViewModel));
            // Sends the marker back to the chosen analyzer, then flushes and discards pending
            // input so the session starts with an empty receive buffer.
            port.BaseStream.Write(MAGIC_NUMBER, 0, MAGIC_NUMBER.Length);
            port.BaseStream.Flush();
            port.DiscardInBuffer();
            // Sets how many received bytes must be buffered before the port raises DataReceived.
            port.ReceivedBytesThreshold = 8;

            Pm3302Client client = null;
            // The session reads and writes through LightWeightReliableStream layered over the raw
            // port stream.
            Stream serialStream = new LightWeightReliableStream(port.BaseStream);
            
            // Identity fields come from the announcement rather than being queried again from the
            // device.
            client = new Pm3302Client(new SimpleSerialServer(serialStream))
            {
                SerialNumber = analyzer.SerialNumber,
                SoftwareVersion = analyzer.SoftwareVersion,
                ApiVersion = analyzer.ApiVersion,
            };

            // Runs after the client is built but before Start; on failure a warning is shown and
            // the thrown exception reaches SelectAnalyzer's catch, which cancels and closes every
            // announced port.
            AnalyzerInfoService.InitAnalyzer(analyzer);
            if (AnalyzerInfoService.NeedUpdate)
            {
                Singleton<PopupWindowDialogService>.Instance.ShowMessage($"You are currently running Analyzer version: {AnalyzerInfoService.SoftwareVersion}" +
                    $" you need to update to Analyzer version: {AnalyzerInfoService.NewestSoftwareVersion}", "Warning", "Cancel");
                throw new Exception("Exiting Due to Old Version...");
            }
            // Disposing the client later closes the port and clears the analyzer info registered
            // above.
            client.Disposed += delegate (Object _, EventArgs __) { port.Close(); };
            client.Disposed += delegate (Object _, EventArgs __) { AnalyzerInfoService.RemoveAnalyzer(); };
            // The client is started and installed in the wrapper before capabilities and
            // configuration are requested, and the dialog closes only after both calls return; an
            // exception in either skips NotifyClose and goes to Cancel.
            client.Start();

            WrapUpClient(client);
            client.LoadAnalyzerCapabilities();
            client.Get3302Configuration();
            NotifyClose();
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            // Stops all listeners and closes every port that announced an analyzer; ports still
            // waiting are disposed by their listener after its next timeout.
            listening = false;

            foreach (SerialPort port in analyzers.Values)
            {
                port.Close();
            }
            NotifyClose();
        }

        private void ListenOnPort(SerialPort port)
        {
            try
            {
                // leaveOpen is true so disposing the reader does not close the port stream that a
                // selected session will go on using.
                using (BinaryReader reader = new BinaryReader(port.BaseStream, Encoding.UTF8, true))
                {
                    while (listening)
                    {
                        try
                        {
                            // The match count lives inside the try, so every timeout restarts
                            // matching from zero.
                            Int32 matched = 0;
                            while (matched < MAGIC_NUMBER.Length)
                            {
                                Byte read = reader.ReadByte();
                                // A matching byte advances the count and any other byte resets it,
                                // e.g. two matching bytes followed by a wrong third byte leave
                                // matched at 0.
                                if (read == MAGIC_NUMBER[matched])
                                {
                                    matched++;
                                }
                                else
                                {
                                    matched = 0;
                                }
                            }

                            // Once the marker is seen, reads block without timeout so the rest of
                            // the announcement is read whole.
                            port.ReadTimeout = Timeout.Infinite;

                            // Announcement layout: two length-prefixed UTF-8 strings for serial
                            // number and version, then three little-endian Int32 values for
                            // product code, API major and API minor.
                            String serialNumber = reader.ReadString();
                            String version = reader.ReadString();
                            ApiProductCode code = (ApiProductCode)reader.ReadInt32();
                            Int32 apiMajor = reader.ReadInt32();
                            Int32 apiMinor = reader.ReadInt32();
                            // A malformed version string throws here; the outer catch logs it and
                            // the port is then disposed.
                            Analyzer analyzer = new Analyzer(serialNumber, new Version(version), code, new Version(apiMajor, apiMinor));
                            Trace.WriteLine($"Detected analyzer on port {port.PortName}:  {analyzer}", nameof(SerialConnectorViewModel));
                            // The port is registered before AddAnalyzer so the entry can be
                            // selected as soon as it appears.
                            analyzers[analyzer] = port;
                            AddAnalyzer(analyzer);

                            // Returning here skips the Dispose below, leaving the port open for
                            // DoSelectAnalyzer.
                            return;
                        }
                        catch (TimeoutException)
                        {
                            //Ignored
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError($"An error occurred listening for analyzers on port:  {port.PortName}:  {ex}", nameof(SerialConnectorViewModel));
            }

            // Reached when listening stops or an error occurs, releasing the port of a listener
            // that never delivered an analyzer.
            port.Dispose();
        }
    }

    /// <summary>
    /// View model for connecting to a PowerMaster device via a TCP/IP connection
    /// </summary>
    /// <seealso cref="ConnectorViewModel" />
    public class TcpIpConnector : ConnectorViewModel
    {
        /// <summary>
        /// Static, so the entered address and port persist across dialog instances and are read by
        /// both detection and connection.
        /// </summary>
        public static String Address { get; set; } = String.Empty;
        public static Int32 Port { get; set; } = 9001;
        /// <summary>
        /// API version given to the TCP entry and client; 1.1 lies inside the accepted 1.0 to 2.0
        /// range, so neither update check fires for it.
        /// </summary>
        public static readonly Version ApiVersion = new Version(1, 1);

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpIpConnector"/> class.
        /// </summary>
        public TcpIpConnector() 
            : this(Singleton<DummyDialogService>.Instance,
                   Singleton<Pm3302ClientWrapper>.Instance) { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TcpIpConnector" /> class.
        /// </summary>
        /// <param name="dialogService">The <see cref="Zaldefen.Mvvm.Services.Dialog.IDialogService" /> to use.</param>
        /// <param name="wrapper">The <see cref="Pm3302ClientWrapper" /> to use.</param>
        public TcpIpConnector(IDialogService dialogService, Pm3302ClientWrapper wrapper) : base(dialogService, wrapper)
        {
            //Nothing to do
        }

        /// <summary>
        /// Detects the analyzers using the connection method supported by this <see cref="ConnectorViewModel" />
        /// </summary>
        public override void DetectAnalyzers()
        {
            // No probing happens: one entry is built from the current Address and Port, e.g.
            // host:9001, with a zero software version.
            AddAnalyzer(new Analyzer($"{Address}:{Port}",
                                         new Version(),
                                         ApiProductCode.AnalyzerGen1,
                                         ApiVersion));
        }

        /// <summary>
        /// Performs the <paramref name="analyzer" /> selection using the connection method supported by this
        /// <see cref="ConnectorViewModel" />
        /// </summary>
        /// <param name="analyzer">The <see cref="Analyzer" /> to select</param>
        protected override void DoSelectAnalyzer(Analyzer analyzer)
        {
            // Connect blocks and throws on failure; SelectAnalyzer catches that and cancels.
            TcpClient tcp = new TcpClient();
            tcp.Connect(Address, Port);

            // The client gets a fixed serial number and the static ApiVersion instead of values
            // read from the device.
            Pm3302Client client = new Pm3302Client(new SimpleSerialServer(tcp.GetStream()))
            {
                SerialNumber = "1234",
                ApiVersion = ApiVersion
            };
            // Disposing the client also disposes the TCP connection.
            client.Disposed += delegate (Object _, EventArgs __) { tcp.Dispose(); };
            // Same sequence as the serial path: start, install into the wrapper, load capabilities
            // and configuration, then close the dialog.
            client.Start();
            WrapUpClient(client);
            client.LoadAnalyzerCapabilities();
            client.Get3302Configuration();
            NotifyClose();
        }
    }
}
