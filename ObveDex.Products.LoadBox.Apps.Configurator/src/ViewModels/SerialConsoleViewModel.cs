/*
 * Provides a simple serial terminal. The user picks a port, connects at 115200 baud, sends lines
 * and sees received lines in a bounded history tagged by MessageType. A background thread started
 * in the constructor sleeps while no port is open and otherwise blocks on ReadLine, posting each
 * received line to the UI thread. Connect, Disconnect and the read loop's open check all lock the
 * port wrapper. The Connect, Disconnect and Send commands are registered against IsConnected.
 */
using Avalonia.Collections;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public partial class SerialConsoleViewModel : ViewModelBase
    {
        //
        // Members
        //

        public enum MessageType
        {
            /// <summary>
            /// Tags each DisplayText entry as received, transmitted, a system notice or an error.
            /// </summary>
            RECIEVE, TRANSMIT, SYSTEM, ERROR
        }

        /// <summary>
        /// Holds the current port or none. Connect and Disconnect replace it through
        /// SetImplementation.
        /// </summary>
        private readonly DisposableWrapperBase<SerialPort> serialport = new DisposableWrapperBase<SerialPort>();

        /// <summary>
        /// AddLine trims DisplayText down to this many entries.
        /// </summary>
        private const int DISPLAY_HISTORY = 900;
        private const int INPUT_HISTORY = 30;

        private string inputBuffer = string.Empty;
        private bool isConnected = false;
        private bool runReadThread = true;


        //
        // Properties
        //

        public ICommand ClearCommand { get; }

        public ICommand SendCommand { get; }

        public ICommand ConnectCommand { get; }

        public ICommand DisconnectCommand { get; }

        public string InputBuffer
        {
            get => inputBuffer;
            set => SetProperty(ref inputBuffer, value);
        }

        public bool IsConnected
        {
            get => isConnected;
            private set => SetProperty(ref isConnected, value);
        }

        public ItemSelectViewModel<string> SerialPorts { get; } = new ItemSelectViewModel<string>();

        /// <summary>
        /// Each entry pairs a MessageType with the line text.
        /// </summary>
        public AvaloniaList<Tuple<MessageType, string>> DisplayText { get; } = new AvaloniaList<Tuple<MessageType, string>>();

        public AvaloniaList<string> InputHistory { get; } = new AvaloniaList<string>();


        //
        // Constructors
        //

        public SerialConsoleViewModel()
        {
            // In the designer, sample lines fill the view.
            if (global::Avalonia.Controls.Design.IsDesignMode)
            {
                DisplayText.Add(Tuple.Create(MessageType.RECIEVE, "Output 1"));
                DisplayText.Add(Tuple.Create(MessageType.RECIEVE, "Output 2"));
                DisplayText.Add(Tuple.Create(MessageType.RECIEVE, "Output 3"));
                DisplayText.Add(Tuple.Create(MessageType.TRANSMIT, "Input 1"));
                DisplayText.Add(Tuple.Create(MessageType.RECIEVE, "Output 4"));
            }

            // The port list is read once at construction. Selection is the first name, or null
            // when there are no ports.
            SerialPorts.AddRange(SerialPort.GetPortNames());
            SerialPorts.Selection = SerialPorts.FirstOrDefault();

            ClearCommand = new RelayCommand(ClearScreen);
            ConnectCommand = new RelayCommand(Connect, ()=> !IsConnected);
            DisconnectCommand = new RelayCommand(Disconnect, () => IsConnected);
            SendCommand = new RelayCommand(SendText, ()=> IsConnected);

            // Each command is registered against IsConnected, so its enabled state follows connect
            // and disconnect.
            this.RegisterCommandPropertyDependency(nameof(IsConnected), ConnectCommand);
            this.RegisterCommandPropertyDependency(nameof(IsConnected), DisconnectCommand);
            this.RegisterCommandPropertyDependency(nameof(IsConnected), SendCommand);

            if (!global::Avalonia.Controls.Design.IsDesignMode)
            {
                // As a background thread it does not keep the process alive. Start() with no
                // argument passes null as the state.
                Thread th = new Thread(RunTask)
                {
                    Name = "SerialComReadThread",
                    IsBackground = true,
                };
                th.Start();
            }
        }


        //
        // Methods
        //

        private void SendText()
        {
            string input = InputBuffer ?? string.Empty;
            // Empty input is still written, which sends just a line ending. Blank input is then
            // neither displayed nor recorded.
            serialport.Implementation?.WriteLine(input);
            InputBuffer = string.Empty;

            if (string.IsNullOrWhiteSpace(input))
            {
                return;
            }

            AddLine(input, MessageType.TRANSMIT);
            // Duplicates are skipped, so each distinct line appears once, in order of first use.
            if (InputHistory.Contains(input))
            {
                return;
            }
            InputHistory.Add(input);
        }

        private void Connect()
        {
            // Any failure while opening is caught below, traced and shown in an error dialog, and
            // IsConnected keeps its previous value.
            try
            {
                lock (serialport)
                {
                    // With a ReadTimeout of 5000 ms, ReadLine in the read loop throws
                    // TimeoutException after 5 s without data. The loop ignores it and checks the
                    // port again.
                    SerialPort sp = new SerialPort(SerialPorts.Selection, 115200)
                    {
                        ReadTimeout = 5000
                    };
                    sp.Open();
                    serialport.SetImplementation(sp);
                    // IsConnected is taken from the port's state after Open.
                    IsConnected = serialport.Implementation.IsOpen;
                    if (IsConnected)
                    {
                        AddLine("Connected to port " + sp.PortName, MessageType.SYSTEM);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Singleton<PopupWindowDialogService>.Instance.ShowError(e, "Error", "OK", null);
            }
        }

        private void Disconnect()
        {
            lock (serialport)
            {
                // The notice is queued before the port is released, so it shows even if releasing
                // throws.
                AddLine("Port Disconnected", MessageType.SYSTEM);
                serialport.SetImplementation(null);
                IsConnected = false;
            }
        }

        private void RunTask(object state)
        {
            while (runReadThread)
            {
                try
                {
                    bool isOpen;
                    lock(serialport)
                    {
                        isOpen = serialport.Implementation?.IsOpen ?? false;
                    }
                    // With no open port, the loop polls every 100 ms.
                    if (!isOpen)
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    // ReadLine runs outside the lock, so Connect and Disconnect are not held up
                    // for the length of a blocking read.
                    string data = serialport.Implementation?.ReadLine();

                    if (data == null)
                    {
                        continue;
                    }

                    // Called from the read thread; AddLine posts the DisplayText change to the UI
                    // thread.
                    AddLine(data, MessageType.RECIEVE);
                }
                catch (TimeoutException)
                {
                    // Ignore
                }
                catch (Exception e)
                {
                    // Other errors are traced and the loop keeps running.
                    Trace.TraceError(e.ToString());
                }
            }
        }

        /// <summary>
        /// DisplayText is locked, though lines from the read thread are posted to the UI thread; once
        /// there are more than DISPLAY_HISTORY lines the oldest are dropped, so it holds at most
        /// 900.
        /// </summary>
        private void AddLine(string line, MessageType messageType)
        {
            // DisplayText is shown by the view, so it is changed on the UI thread.
            this.SafeInvoke(() =>
            {
            lock(DisplayText)
            {
                DisplayText.Add(Tuple.Create(messageType, line));

                // Clean items
                while (DisplayText.Count > DISPLAY_HISTORY)
                {
                    // For example, with 900 entries, adding one makes 901 and this removes the
                    // oldest, which brings the count back to 900.
                    DisplayText.RemoveAt(0);
                }
            }
            });
        }
    }
}
