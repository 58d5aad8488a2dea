/*
 * Runs the calibration verification screen. The user edits a list of test vectors, one at a time,
 * through the shared ControlVM phase controls, and StartTest runs the enabled vectors in order on
 * a background task. A run first energizes the load box with the first vector. Then, for each
 * vector, it reprograms the waveform, configures the MT707 test provider with a pulse count and
 * the meter constant Kt, polls the provider until it finishes and writes the accuracy back to the
 * vector. The setup (vectors, divider, phase setup, unit and constant) is persisted as JSON by
 * Load and Save at construction, disposal, import and export, while results are written as CSV.
 * The serial link and devices are created by the dialog-service constructor, or lazily by
 * DoReadyCheck when no load box exists yet.
 */
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Tordenia.Comm;
using Tordenia.Zera;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common;
using Zaldefen.Common.IO;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Hardware;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using CsvHelper;
using Tordenia.Products.TestBoard;
using Zaldefen.Common.Math;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab
{

    ///The VM for the auto-calibration view. 
    public class LabAutoCalibrationVerificationViewModel : NavigableViewModel
    {
        #region Constants
        /// <summary>
        /// Sets the approximate divider.
        /// </summary>
        private const int DEFAULT_PULSE_DIVIDER_SETTING_INDEX = 3;

        /// <summary>
        /// Where the data will be saved by default.
        /// </summary>
        private const string SAVE_LOCATION = @"CalibrationVerification\CalibrationTest.json";

        /// <summary>
        /// The meter form. 
        /// </summary>
        private const string METER_FORM = "9";

        /// <summary>
        /// 4W-WYE
        /// </summary>
        private const string SERVICE_TYPE = "4W-WYE";

        /// <summary>
        /// Custom TimeSpan format with escaped colons that prints hours, minutes and seconds. It
        /// drops the days component and carries no sign, so a negative span prints the same digits
        /// as its absolute value; 90 seconds prints as 00:01:30.
        /// </summary>
        private const string TIMESPAN_FORMAT = @"hh\:mm\:ss";
        /// <summary>
        /// Fixed-point with three decimals, so 99.8754 is shown as 99.875 before the percent sign
        /// is appended.
        /// </summary>
        private const string RESULT_NUMBER_FORMAT = "F3";

        #endregion

        #region Enums

        /// <summary>
        /// The impultse unit to use.
        /// </summary>
        public enum ImpulseUnit
        {
            /// <summary>
            /// imp/(kh). This is basically the same a 1/Wh
            /// </summary>
            ImpPerWh,

            /// <summary>
            /// kh/imp. This is basically the same a Wh/imp
            /// </summary>
            WhPerImp
        }

        /// <summary>
        /// The type of setup for the phases. 
        /// </summary>
        public enum PhaseSetupType
        {

            /// <summary>
            /// Three indepedent phases
            /// </summary>
            ThreePhase,

            /// <summary>
            /// Serial/Parallel
            /// </summary>
            SeriesParallel
        }

        /// <summary>
        /// represents the type of test.
        /// </summary>
        public enum TestType
        {
            /// <summary>
            /// Test until a given number of pulses have been observed. 
            /// </summary>
            Pulse,

            /// <summary>
            /// Tests for a given time.
            /// </summary>
            Time
        }
        #endregion

        #region Variables
        /// <summary>
        /// Used to holder the currently select vector via the UI. Necessary to put this in its own var or else, it will dissapear before anything can update. 
        /// </summary>
        private CalibrationVerification_TestVector _selectedTestVector;
        #endregion

        #region Commands
        /// <summary>
        /// Bound by the view and assigned in the parameterless constructor; start, import, export
        /// and result saving are async relay commands, while add and remove run synchronously.
        /// </summary>
        public ICommand SaveResultsCommand { get; set; }
        public ICommand ImportCommand { get; set; }
        public ICommand ExportCommand { get; set; }
        public ICommand StartCalibrationVerificationCommand { get; set; }
        public ICommand AddTestVectorCommand { get; set; }
        public ICommand RemoveTestVectorCommand { get; set; }

        #endregion

        #region Properties
        /// <summary>
        /// Determines is this VM can be closed.
        /// </summary>
        public override bool CanBeClosedExternally => CanStartStop;

        /// <summary>
        /// Determines if the test can be saved or not.
        /// </summary>
        public bool CanSaveTest
        {
            // Cleared whenever StartTest is entered, including when it is used to stop a run, and
            // set again at the end of StartTest's run, whether that run completed or was
            // cancelled.
            get { return canSaveTest; }
            set { SetProperty(ref canSaveTest, value); }
        }
        #endregion

        #region Is
        /// <summary>
        /// Determines if the Test is currently running. 
        /// </summary>
        public static bool IsRunning { get; set; } = false;
        #endregion

        #region CanDo
        /// <summary>
        /// Determines if this the test can be started.
        /// </summary>
        public bool CanStartStop
        {
            get => this.canStartStop;
            set
            {
                SetProperty(ref this.canStartStop, value);
                // IsRunning is static, so it mirrors the last value written by any instance.
                // Clearing CanStartStop around load-box calls also blocks external closing through
                // CanBeClosedExternally.
                IsRunning = !canStartStop;
            }
        }

        /// <summary>
        /// Determines if the items in the control list can edit their values.
        /// </summary>
        public bool CanEdit
        {
            get => canEdit;
            // Routed through SetCanEdit so that every vector's own CanEdit follows this flag
            // before the change is raised.
            set => SetCanEdit(ref canEdit, value);
        }
        #endregion

        /// <summary>
        /// The selected unit. 
        /// </summary>
        public string UnitString
        {
            get { return unitString; }
            // OnUnitChange keeps this label in step with ImpulseUnitSelection.
            set => SetProperty(ref unitString, value);
        }

        /// <summary>
        /// The text on the start/stop button.
        /// </summary>
        public string StartStopText
        {
            get { return startStopText; }
            set { SetProperty(ref startStopText, value); }
        }

        /// <summary>
        /// The Selection of input voltages.
        /// </summary>
        public ItemSelectViewModel<string> PulseDividerSelection { get; set; } = new ItemSelectViewModel<string>();

        /// <summary>
        /// determins how the phases are linked together.
        /// </summary>
        public EnumSelectViewModel<PhaseSetupType> PhaseSetupSelection { get; set; } = new EnumSelectViewModel<PhaseSetupType>();

        /// <summary>
        /// Unit for the imp/wh from pulses.
        /// </summary>
        public EnumSelectViewModel<ImpulseUnit> ImpulseUnitSelection { get; set; } = new EnumSelectViewModel<ImpulseUnit>();

        /// <summary>
        /// Returns the selected vector from the user.
        /// </summary>
        public CalibrationVerification_TestVector SelectedVector
        {
            get { return _selectedTestVector; }
            // Goes through SetSelectedTestVector so the outgoing vector's drive settings are
            // captured from ControlVM before the new vector is loaded.
            set { SetSelectedTestVector(ref _selectedTestVector, value); }
        }


        /// <summary>
        /// Provides access to an external dialog service.
        /// </summary>
        private IDialogService DialogService { get; set; }
        /// <summary>
        /// The Test box provider.
        /// </summary>
        private MT707_TestProvider TestProvider { get; set; }

        /// <summary>
        /// A Container to hold all the test vectors to be run. 
        /// </summary>
        public ObservableCollection<CalibrationVerification_TestVector> TestVectors { get; set; } = new ObservableCollection<CalibrationVerification_TestVector>();

        /// <summary>
        /// Contains all the ptential pulse divider settings. 
        /// </summary>
        public Dictionary<string, double> Zera_PulseDividerSettings { get; set; } = new Dictionary<string, double>()
        {
            { "1 : 1", 1},
            { "1 : 10", 10},
            { "1 : 100", 100},
            { "1 : 1000", 1000},
        };

        /// <summary>
        /// The measurement value. 
        /// </summary>
        private double measurementUnitValue = 100_000;

        /// <summary>
        /// The number of pulses per KWh.
        /// </summary>
        public double MeasurementUnitValue
        {
            get => measurementUnitValue;
            set
            {

                // The increment is derived from the incoming value before the field changes, using
                // the unit selection at this moment. For example, 0.00001 in Wh/imp gives an
                // increment of 0.000001, while imp/Wh always gives 1.
                UnitIncrement = GetNewIncrement(value);
                SetProperty(ref measurementUnitValue, value);
            }
        }

        /// <summary>
        /// Get the connection to the device. 
        /// </summary>
        private SerialServerCommWrapper Server { get; set; }

        /// <summary>
        /// Gets the EM06 constant. 
        /// </summary>
        private double Kt
        {
            get
            {
                // Looks up the multiplier for the chosen divider label; a label that is not a key
                // of Zera_PulseDividerSettings throws KeyNotFoundException.
                double hardwareConstant = Zera_PulseDividerSettings[PulseDividerSelection.Selection];
                double userValue = this.MeasurementUnitValue;
                if (ImpulseUnitSelection.Selection == ImpulseUnit.ImpPerWh)
                {
                    // Kt is kept per pulse in Wh terms, so an imp/Wh entry is inverted first:
                    // 100000 imp/Wh with the "1 : 1000" divider gives 0.00001 × 1000 = 0.01.
                    userValue = 1 / userValue;
                }

                return userValue * hardwareConstant;
            }
        }
        /// <summary>
        /// Created by InitilizeCom and null until communication is set up; StartDrive, the run loop
        /// and SetToSafeState all dereference it.
        /// </summary>
        public ILoadBox LoadBox { get; set; }


        /// <summary>
        /// Decides the amount that the measurement unit should increment/decrement by. 
        /// </summary>
        private double unitIncrement = .000001;
        /// <summary>
        /// Shared editor for phase magnitudes and angles; it shows one vector's DriveData at a
        /// time.
        /// </summary>
        public ThreePhaseControlViewModel ControlVM { get; set; } = new ThreePhaseControlViewModel();

        public double UnitIncrement { 
            get => unitIncrement;
            set => SetProperty(ref unitIncrement, value);
        }
        /// <summary>
        /// Replaced at the start of each run. KillTest cancels it, and the run loop checks it
        /// before each waveform change and while polling.
        /// </summary>
        public CancellationTokenSource TokenSource { get; set; } = new CancellationTokenSource();

        /// <summary>
        /// Determines is this test is fundementaly active. 
        /// </summary>
        public bool canStartStop = true;

        private string unitString = Strings.Impl_Per_Wh_lbl;
        /// <summary>
        /// The button starts in its start state; StartTest switches it to the stop text while a run
        /// is active.
        /// </summary>
        private string startStopText = Strings.Btn_StartTest;
        private bool canEdit = true;

        #region Constructor
        /// <summary>
        /// Runs the code to setup this PC. 
        /// </summary>
        public LabAutoCalibrationVerificationViewModel()
        {
            //Magic numbers with some constants.
            PulseDividerSelection.AddRange(Zera_PulseDividerSettings.Keys.ToList());
            // Selects the fourth label of the key list built on the line above.
            PulseDividerSelection.SelectedIndex = DEFAULT_PULSE_DIVIDER_SETTING_INDEX;




            ControlVM = new ThreePhaseControlViewModel();

            //Hooks up events.
            ImpulseUnitSelection.SelectionChanged += OnUnitChange;
            // Handlers are attached before PhaseSetupSelection and the loaded state are assigned
            // below, so those assignments already update the phase controls and the unit label.
            PhaseSetupSelection.SelectionChanged += OnPhaseSetupChange;

            //Setup the commands. 
            StartCalibrationVerificationCommand = new AsyncRelayCommand(StartTest);
            AddTestVectorCommand = new RelayCommand(AddVector);
            RemoveTestVectorCommand = new RelayCommand(RemoveVector);
            ImportCommand = new AsyncRelayCommand(Import);
            ExportCommand = new AsyncRelayCommand(Export);
            SaveResultsCommand = new AsyncRelayCommand(SaveResults);

            // Defaults to series/parallel, which disables phases B and C in ControlVM through
            // OnPhaseSetupChange; a saved state can override this during Load.
            PhaseSetupSelection.Selection = PhaseSetupType.SeriesParallel;


            //Check for a file and then Load it.
            //  if not, just add a vector
            if (!Load())
            {
                // When there is no readable saved setup, one default vector is created, and
                // AddVector also selects it.
                AddVector();
            }


            //Check to make sure some kind of vector is selected.
            SelectedVector = TestVectors.FirstOrDefault();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the vectors and saved setup are loaded
        /// before the serial connection is attempted.
        /// </summary>
        public LabAutoCalibrationVerificationViewModel(IDialogService dialogProvider) : this() 
        {
            // Assigned before the connection attempt because ThrowCommunicationError needs the
            // dialog service on failure.
            this.DialogService = dialogProvider;


            //Start the process to connecting to the meter via the io box. 
            if (!InitilizeCom())
            {
                ThrowCommunicationError();
                return;
            }
        }
        #endregion

        /// <summary>
        /// Gets the a new increment, to be used, based on what the passed in value is. 
        /// </summary>
        /// <returns></returns>
        private double GetNewIncrement(double value)
        {
            if (ImpulseUnitSelection.Selection == ImpulseUnit.WhPerImp)
            {
                // Picks a step one decade below the value's own decade. For 0.00001, floor(-5 - 1)
                // = -6 gives 0.000001; for 0.0025, floor(-2.6 - 1) = -4 gives 0.0001.
                return Math.Pow(10, Math.Floor(Math.Log10(value) - 1));
            }
            // Imp/Wh values are rounded to whole numbers on unit change, so they step by one.
            return 1;
        }

        /// <summary>
        /// Throws a comm error and returns to the functionalg select view. 
        /// </summary>
        private void ThrowCommunicationError()
        {
            //Show an error because the comm failed.
            Task.Run(() => DialogService.ShowMessage(Strings.Lab_InitlizeComFailed, Strings.DlgTitle_Error));

            //Send the user back to the navigation menu.
            RaiseReleaseFocus();
        }

        /// <summary>
        /// Setups the communication between the PC and the io box. 
        /// </summary>
        private bool InitilizeCom()
        {
            try
            {            // Initialize Client
                // Opens the configured test-board port at 9600 baud with 8 data bits, no parity
                // and two stop bits; the load box and the test provider below share this same
                // wrapper.
                Server = new SerialServerCommWrapper(Settings.Default.TestBoard_MT_COM, 9600, StopBits.Two, 8, Parity.None);
                // The load box also receives the separately configured VSW port setting.
                LoadBox = new Tordenia8121_Loadbox(Server, Settings.Default.TestBoard_VSW_COM);

                // The provider is handed the token of the source that exists at this point.
                TestProvider = new MT707_TestProvider(Server, TokenSource.Token);
                // Success depends on the load box passing its connection check, not just on the
                // objects being constructed.
                return LoadBox.CheckConnectionGood();
            }
            catch
            {
                // Any exception while opening ports or constructing devices is reported as a
                // failed connection instead of propagating.
                Server?.Dispose();
                Server = null;
                LoadBox = null;
                return false;
            }
        }

        private void SetCanEdit(ref bool canEdit, bool value)
        {
            // Pushes the flag to each vector in the list before raising the change; vectors added
            // later keep their own default of true.
            foreach (var item in TestVectors)
            {
                item.CanEdit = value;
            }
            SetProperty(ref canEdit, value);
        }

        /// <summary>
        /// Respondible for settign up the voltages in the drive settings. 
        /// </summary>
        private void OnPhaseSetupChange(object sender, PhaseSetupType e)
        {
            // Phase A (index 0) is never toggled. Only B and C (indices 1 and 2) are enabled for
            // independent three-phase drive, or disabled when series/parallel replicates phase A's
            // values.
            switch (e)
            {
                //Three Phase Setup. 
                case PhaseSetupType.ThreePhase:
                    ControlVM.PhaseControls[1].VoltageEnabled = true;
                    ControlVM.PhaseControls[1].CurrentEnabled = true;
                    ControlVM.PhaseControls[2].VoltageEnabled = true;
                    ControlVM.PhaseControls[2].CurrentEnabled = true;
                    break;

                //Series Parallel Setup.
                case PhaseSetupType.SeriesParallel:

                    ControlVM.PhaseControls[1].VoltageEnabled = false;
                    ControlVM.PhaseControls[1].CurrentEnabled = false;

                    ControlVM.PhaseControls[2].VoltageEnabled = false;
                    ControlVM.PhaseControls[2].CurrentEnabled = false;

                    break;
            }
        }

        /// <summary>
        /// Imports a Mt707 file. 
        /// </summary>
        /// <returns></returns>
        public async Task Import()
        {
            string filePath;
            using (DialogService.ShowIndeterminateProgress("Importing File..."))
            {
                // Only json files are offered. The chosen path goes to Load, which resolves it
                // through HiddenFileLocationService and replaces the vectors and selections; if
                // the loader reports failure, the current setup stays untouched.
                filePath = await FileSelectionService.OpenFilePath(new List<string>() { "json" });
                await ThreadingUtils.SafeInvokeAsync(async () =>
                {
                    Load(filePath);
                });
            }
        }

        /// <summary>
        /// Exports a Mt707 file. 
        /// </summary>
        /// <returns></returns>
        public async Task Export()
        {
            string filePath;
            // The suggested file name embeds today's date, and the result of Save decides which
            // message the dialog service shows.
            using (DialogService.ShowIndeterminateProgress(Strings.ExportingFile_dlg))
            {
                // Open the Dialog box and get the file path. 
                filePath = await FileSelectionService.GetFilePath("json", new List<string>() { "json" }, $"Calibration-Verification-Export ({DateTime.Now.ToString("MM-dd-yyyy")}).json");
                await ThreadingUtils.SafeInvokeAsync(async () =>
                {
                    //Save the file.
                    if (Save(filePath))
                    {
                        // Save was a sucess. 
                        await DialogService.ShowMessage(Strings.ExportWasSuccessful_dlg.Replace("{0}", filePath), Strings.DlgTitle_Success);
                    }
                    else
                    {
                        // Save was a failure. 
                        await DialogService.ShowMessage(Strings.FiledToExport_dlg, Strings.DlgTitle_Error);
                    }
                });
            }
        }

        #region Save States
        /// <summary>
        /// Loads in the system state from a file at the given location.
        /// </summary>
        /// <param name="fileToLoad"></param>
        /// <returns>true if all opertions where sucessful.</returns>
        private bool Load(string fileToLoad)
        {
            try
            {
                var loader = new JsonSaveSystem<AutoCalState>();
                // The JSON loader reports failure through its return value; in that case the
                // method returns before touching TestVectors, so the current setup survives.
                bool WasSuccessful = loader.Load(out AutoCalState state, HiddenFileLocationService.GetAppDataFolder(fileToLoad));
                if (!WasSuccessful)
                {
                    return WasSuccessful;
                }

                //Clear the list to make sure it's empty. 
                this.TestVectors.Clear();

                // Saved vectors are added one by one into the existing ObservableCollection, which
                // keeps the instance the view is bound to.
                foreach (var item in state.TestVectors)
                {
                    TestVectors.Add(item);
                }
                // Setting the selections can raise SelectionChanged: the phase-setup handler
                // updates ControlVM, and the unit handler inverts MeasurementUnitValue.
                PulseDividerSelection.Selection = state.PulseDividerSelection;
                PhaseSetupSelection.Selection = state.PhaseSetupSelection;
                ImpulseUnitSelection.Selection = state.ImpulseUnitSelection;
                // Assigned after ImpulseUnitSelection so the saved constant overwrites any value
                // OnUnitChange just inverted; moving it above the unit selection would leave a
                // flipped constant.
                MeasurementUnitValue = state.UnitValue;
                return true;
            }
            catch
            {
                // Any exception, such as a malformed file, makes Load report false instead of
                // propagating.
                return false;
            }
        }

        /// <summary>
        /// Loads in the sytem state from a defualt location. 
        /// </summary>
        /// <returns>true if all opertions where sucessful.</returns>
        private bool Load()
        {
            // Uses the fixed relative path SAVE_LOCATION, resolved through
            // HiddenFileLocationService.GetAppDataFolder.
            return Load(SAVE_LOCATION);
        }

        private bool Save(string location)
        {
            try
            {
                //Generate the new state to be saved.
                var state = new AutoCalState(this);
                //Save the file.
                var loader = new JsonSaveSystem<AutoCalState>();
                // The snapshot comes from AutoCalState's constructor reading this view model, and
                // the path is resolved the same way as in Load.
                loader.Save(state, HiddenFileLocationService.GetAppDataFolder(location));
                // Failures are swallowed and reported as false, so Export can show its failure
                // message and Dispose can carry on.
                return true;
            }
            catch
            {
                //Do nothing if that failed. 
                return false;
            }
        }

        /// <summary>
        /// Saves the current test in the a local file. 
        /// </summary>
        private bool Save()
        {
            // Called from Dispose, so the setup is written to the default location whenever the
            // screen is disposed.
            return Save(SAVE_LOCATION);
        }
        #endregion

        /// <summary>
        /// Change the method of displaying numbers. 
        /// </summary>
        private void OnUnitChange(object sender, ImpulseUnit e)
        {
            // Only the label changes here; the stored value is converted below for both
            // directions.
            switch (e)
            {
                case ImpulseUnit.ImpPerWh:
                    UnitString = Strings.Impl_Per_Wh_lbl;
                    break;
                case ImpulseUnit.WhPerImp:
                    UnitString = Strings.Wh_Per_Impl_lbl;
                    break;
                default:
                    break;
            }
            //Flip the vlaue. 
            MeasurementUnitValue = 1 / MeasurementUnitValue;

            // The inversion above turns 100000 imp/Wh into 0.00001 Wh/imp and back again. Rounding
            // removes any fractional residue from the double inversion, so imp/Wh values stay
            // whole numbers.
            if (e == ImpulseUnit.ImpPerWh)
            {
                MeasurementUnitValue = Math.Round(MeasurementUnitValue);
            }
        }
        #region Set and Get Values

        /// <summary>
        /// Sets the current test vector to the vaule supllied. 
        /// Loads the drive setting for the selected vector and then saves the state of the old drive setting through the selected vector. 
        /// </summary>
        public void SetSelectedTestVector(ref CalibrationVerification_TestVector field, CalibrationVerification_TestVector value)
        {
            //Save the settgings
            if (SelectedVector != null)
            {
                // The outgoing vector is read through SelectedVector before the field changes, so
                // ControlVM's edits are written into that vector and not into the incoming one.
                ControlVM.SaveDriveSetting(SelectedVector.DriveData);
            }

            //The vector has changed and we should update the Control Vw/ VM
            LoadVector(value);
            // LoadVector runs before the property change is raised, so ControlVM already shows the
            // new vector's settings when the view reacts.
            SetProperty(ref field, value);
        }
        #endregion

        /// <summary>
        /// Checks to see if the systems is ready to run a test. 
        /// </summary>
        /// <returns></returns>
        public bool DoReadyCheck()
        {
            // Communication is set up lazily when no load box exists yet, as after the
            // parameterless constructor.
            if (this.LoadBox == null)
            {
                if (!InitilizeCom())
                {
                    return false;
                }
            }
            return true;
        }

        bool testHasStarted = false;
        bool canSaveTest = false;

        /// <summary>
        /// Starts the test and evertyhing that comes with it. 
        /// </summary>
        public async Task StartTest()
        {
            // StartTest doubles as the stop action: pressing it again while testHasStarted is set
            // cancels the run instead of starting another.
            CanSaveTest = false;
            //Stop the test early. 
            if (testHasStarted)
            {
                StartStopText = Strings.Btn_StartTest;
                testHasStarted = false;
                // KillTest cancels the token and stops the load box. The first press's awaiting
                // call then finishes its own cleanup and restores the buttons.
                KillTest();
                return;
            }

            if (!TestVectors.Any())
            {
                return;
            }

            //A test might fail to start, let the user try again.
            if (!DoReadyCheck())
            {
                ThrowCommunicationError();
                return;
            }

            if (SelectedVector != null)
            {
                ControlVM.SaveDriveSetting(SelectedVector.DriveData);
            }

            // Each run gets a fresh cancellation source so that a stop from the previous run does
            // not cancel this one.
            TokenSource.Dispose();
            TokenSource = new CancellationTokenSource();


            // Run all of the tests on the selected vectors.
            StartStopText = Strings.Btn_Stop;

            var soundManager = ResourceLocator.SoundManager;
            // Set before the background work starts so that a second press during the run is
            // treated as a stop.
            testHasStarted = true;
            await Task.Run(() =>
            {


                //Setup the GUI and Clear old Data.
                CanEdit = false;
                // Clears the result of every vector, enabled or not, before any vector runs.
                foreach (var test in TestVectors)
                {
                    ThreadingUtils.SafeInvoke(() =>
                    {
                        test.Result = "";
                    });
                }

                //Start the loadbox, and get the drive up to speed before running.
                //Some meter drivers are inconsistent causing random Division by Zero. 
                //This prevents that for the most part. 
                StartDrive(ExtractDriveData(TestVectors.First().DriveData), 60);


                //Run each subTest,
                foreach (var test in TestVectors)
                {
                    // Vectors run strictly in list order, and each one is first marked as
                    // starting.
                    SetTestStatus(test, Strings.Lab_Starting);


                    // A skipped vector does not reprogram the drive, so the previous vector's
                    // waveform stays applied until the next enabled vector.
                    if (!test.IsEnabled)
                    {
                        SetTestStatus(test, "");
                        continue;
                    }


                    //Set the test to running on the UI
                    ThreadingUtils.SafeInvoke(() =>
                    {
                        test.IsRunning = true;
                        test.Result = "";
                    });
                    // Kt is read once per vector so the pulse count and the provider configuration
                    // use the same constant.
                    var kt = this.Kt;
                    //Setup the Drive settings.
                    double _pulses = 0;

                    switch (test.VectorType)
                    {
                        case TestType.Pulse:
                            // A pulse test uses TimeOrPulses directly as the count; the later cast
                            // to int truncates any fraction, so 1000.7 becomes 1000.
                            _pulses = test.TimeOrPulses;
                            break;
                        case TestType.Time:
                            // A time test converts rounded seconds into the expected pulse count
                            // at this vector's system voltage, current and power factor. For
                            // example, 60 s at 120 V, 5 A, PF 1 and Kt 0.01 gives 3000 pulses.
                            _pulses = GetDemandPulses(Math.Round(test.TimeOrPulses), test.DriveData.SysV, test.DriveData.SysI, test.PowerFactor, kt);
                            break;
                    }

                    //Make the Test Setup from the Drive Setup.
                    TestSetupInfo Config = new TestSetupInfo()
                    {
                        Kt = kt,
                        NumberOfPulses = (int)_pulses,
                        Mode = test.Mode
                    };

                    //Turn on the drive, and wait till the drive stabilizes.
                    SetTestStatus(test, Strings.Lab_StartingWFG);
                    // Cancellation is checked before reprogramming, so a stop between vectors ends
                    // the run without changing the waveform again.
                    if (!TokenSource.Token.IsCancellationRequested)
                    {
                        // CanStartStop is cleared while the load box applies the waveform at 60
                        // Hz, which also blocks closing the screen during the change.
                        this.CanStartStop = false;
                        this.LoadBox.SetWFG(ExtractDriveData(test.DriveData), 60);
                        this.CanStartStop = true;
                    }
                    else return;
                    SetTestStatus(test, Strings.Lab_SettingUpTest);

                    // The provider gets Kt, the pulse count and the energy mode before it is
                    // started, over the same Server connection the load box uses.
                    TestProvider.SetupTest(Config);
                    TestProvider.StartTest();


                    SetTestStatus(test, Strings.Lab_Running);

                    //Read results every x seconds.
                    DateTime start = DateTime.Now;
                    // Polls every 250 ms until the provider reports status 3, or until
                    // cancellation. CalculateMaxTimeout here only drives the displayed time left
                    // and does not end the loop.
                    while (TestProvider.GetTestStatus() != 3)
                    {
                        Thread.Sleep(250);

                        ThreadingUtils.SafeInvoke(() =>
                        {
                            // Subtracting now from start gives a negative span, but
                            // TIMESPAN_FORMAT prints no sign, so the digits read as elapsed time.
                            test.TimeElapsed = (start - DateTime.Now).ToString(TIMESPAN_FORMAT);

                            // Time left is the estimated maximum for this vector minus the real
                            // time since the provider started.
                            var timeLeft = CalculateMaxTimeout(test) - (DateTime.Now - start);

                            test.TimeLeft = timeLeft.ToString(TIMESPAN_FORMAT);
                        });

                        //Check to see if the test has be halted.
                        if (TokenSource.Token.IsCancellationRequested)
                        {
                            return;
                        }
                    }

                    soundManager.PlaySound(SoundType.Sub_Test_Complete);

                    //Write the final state to the UI
                    ThreadingUtils.SafeInvoke(() =>
                    {
                        test.IsRunning = false;
                        // The provider result is offset by 100 for display, so -0.125 shows as
                        // 99.875%. ResultNumber stores the same offset value, and TotalEnergy is
                        // read from the provider as well.
                        test.Result = "" + (TestProvider.GetResult() + 100).ToString(RESULT_NUMBER_FORMAT) + "%";
                        test.ResultNumber = TestProvider.GetResult() + 100;
                        test.TotalEnergy = TestProvider.GetTotalEnergy();
                    });
                    SetTestStatus(test, ""); //Equivalent to set the status to "Completed". 
                }
            }, TokenSource.Token);

            //Start the clean up process. 
            await Task.Run(SetToSafeState);

            //Restore the buttons
            StartStopText = Strings.Btn_StartTest;
            // Reached after cleanup whether the vector loop completed or returned on cancellation,
            // and re-enables editing and result saving.
            testHasStarted = false;
            CanEdit = true;
            CanSaveTest = true;

            soundManager.PlaySound(SoundType.Test_Complete);
        }

        public void StartDrive(PhasorArray phasors, double freq)
        {
            this.CanStartStop = false;
            // Starts the waveform with the fixed meter form and service type, forward watt-hour
            // mode and the configured stabilization time; CanStartStop is cleared around the call
            // so a run is reported as active.
            this.LoadBox.StartWFG(phasors, freq, Settings.Default.Lab_Stabilization_Time, METER_FORM, SERVICE_TYPE, EnergyMode.PositiveWattHour);
            this.CanStartStop = true;
        }

        private void SetTestStatus(CalibrationVerification_TestVector test, string toSet)
        {
            ThreadingUtils.SafeInvoke(() =>
            {
                // Vector status is a bound property, so it is changed through
                // ThreadingUtils.SafeInvoke from the background run.
                test.Status = toSet;
            });
        }
        /// <summary>
        /// Calculate the timeout for the selected vector to keep the calibration verification from running forever.
        /// </summary>
        /// <returns></returns> 
        public TimeSpan CalculateMaxTimeout(CalibrationVerification_TestVector testVec)
        {
            switch (testVec.VectorType)
            {
                case TestType.Pulse:
                    // Three extra pulses of margin are added to the requested count.
                    double PULSE_OVERHEAD = 3;
                    double PULSE_SECOND_DIVIDER = 3600;
                    double PULSE_PHASES = 3;
                    var vec = testVec;
                    double kt = Kt;
                    double voltage = testVec.DriveData.SysV;
                    double current = testVec.DriveData.SysI;
                    double pf = vec.PowerFactor;
                    var phases = PULSE_PHASES;
                    // Estimates seconds as Kt × 3600 / (V × I × PF × 3) × (pulses + 3). With Kt
                    // 0.01, 120 V, 5 A, PF 1 and 1000 pulses, that is 0.02 s per pulse × 1003 =
                    // 20.06 s. Voltage, current and power factor must be nonzero.
                    var time = (kt * PULSE_SECOND_DIVIDER) / ((voltage * current * pf * phases)) * (testVec.TimeOrPulses + PULSE_OVERHEAD);
                    return TimeSpan.FromSeconds(time);
                case TestType.Time:
                    //Sets the timeout to the test time in seconds.
                    return TimeSpan.FromSeconds(testVec.TimeOrPulses);
            }
            // Reached only for a TestType value outside the two handled cases.
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Gets the amount of pulses that occur from testtime. 
        /// </summary>
        /// <returns>number of pulses</returns>
        private int GetDemandPulses(double testTime, double voltage, double current, double pf, double kt)
        {
            // Total power assumes three equal phases at the system voltage and current: 120 V × 5
            // A × PF 1 × 3 = 1800 W.
            var watts = (voltage * current * pf * 3);
            var hours = (testTime / 3600);
            // Divides energy in Wh by Kt per pulse: 1800 W for 60 s is 30 Wh, and 30 / 0.01 = 3000
            // pulses, rounded to the nearest whole pulse.
            var pulses = watts * hours / kt;
            return (int)Math.Round(pulses);
        }

        /// <summary>
        /// Transforms the drive data to a Tordenia recognizable type.
        /// </summary>
        /// <param name="toExtract"></param>
        /// <returns></returns>
        public PhasorArray ExtractDriveData(MeterTestDriveData toExtract)
        {

            // The phase setup selection, not the vector, decides which drive fields are used.
            switch (PhaseSetupSelection.Selection)
            {
                case PhaseSetupType.ThreePhase:
                    // Phase A voltage is the zero-angle reference; every other phasor keeps its
                    // own magnitude and angle.
                    return new PhasorArray()
                    {
                        V1 = new Zaldefen.Common.Math.Phasor(toExtract.Va, 0),
                        V2 = new Zaldefen.Common.Math.Phasor(toExtract.Vb, toExtract.Vb_Phase),
                        V3 = new Zaldefen.Common.Math.Phasor(toExtract.Vc, toExtract.Vc_Phase),
                        I1 = new Zaldefen.Common.Math.Phasor(toExtract.Ia, toExtract.Ia_Phase),
                        I2 = new Zaldefen.Common.Math.Phasor(toExtract.Ib, toExtract.Ib_Phase),
                        I3 = new Zaldefen.Common.Math.Phasor(toExtract.Ic, toExtract.Ic_Phase),
                    };

                case PhaseSetupType.SeriesParallel:
                    // Series/parallel feeds phase A's voltage and current into all three phasors
                    // at 0°, ignoring the B and C fields and every angle, including Ia_Phase.
                    return new PhasorArray()
                    {
                        V1 = new Zaldefen.Common.Math.Phasor(toExtract.Va, 0),
                        V2 = new Zaldefen.Common.Math.Phasor(toExtract.Va, 0),
                        V3 = new Zaldefen.Common.Math.Phasor(toExtract.Va, 0),
                        I1 = new Zaldefen.Common.Math.Phasor(toExtract.Ia, 0),
                        I2 = new Zaldefen.Common.Math.Phasor(toExtract.Ia, 0),
                        I3 = new Zaldefen.Common.Math.Phasor(toExtract.Ia, 0),
                    };
            }
            // Any other selection falls back to the same mapping as three-phase.
            return new PhasorArray()
            {
                V1 = new Zaldefen.Common.Math.Phasor(toExtract.Va, 0),
                V2 = new Zaldefen.Common.Math.Phasor(toExtract.Vb, toExtract.Vb_Phase),
                V3 = new Zaldefen.Common.Math.Phasor(toExtract.Vc, toExtract.Vc_Phase),
                I1 = new Zaldefen.Common.Math.Phasor(toExtract.Ia, toExtract.Ia_Phase),
                I2 = new Zaldefen.Common.Math.Phasor(toExtract.Ib, toExtract.Ib_Phase),
                I3 = new Zaldefen.Common.Math.Phasor(toExtract.Ic, toExtract.Ic_Phase),
            };
        }

        /// <summary>
        /// stops the test.
        /// </summary>
        public void KillTest()
        {
            try
            {
                // Exceptions from Cancel are swallowed, and the finally block still stops the load
                // box.
                TokenSource.Cancel();
            }
            catch
            {
            }
            finally
            {
                //Make sure the harness to stop.
                SetToSafeState();
            }
        }

        /// <summary>
        /// Brings the Autocal system to a safe state. 
        /// </summary>
        public void SetToSafeState()
        {
            //Turn the loadbox off. 
            this.LoadBox.StopWFG();

            //Restore the startstop button 
            CanStartStop = true;
            // Needs LoadBox to exist. KillTest and the end of StartTest both call this method, so
            // a stopped run reaches it twice.
            CanEdit = true;
        }

        /// <summary>
        /// Adds a copy of the selected vector to the collection of vectors. 
        /// </summary>
        public void AddVector()
        {
            // Names use the count plus one, so names can repeat after removals: removing one of
            // two vectors and adding again yields a second "Test: 2".
            var vector = new CalibrationVerification_TestVector($"Test: {TestVectors.Count + 1}");
            if (SelectedVector != null)
            {
                // The new vector starts from the selected vector's stored DriveData; mode, type,
                // count and power factor keep the vector defaults.
                SelectedVector.DriveData.CopyTo(vector.DriveData);
            }

            TestVectors.Add(vector);
            // Selecting the new vector saves ControlVM into the previously selected vector and
            // then loads the copy.
            SelectedVector = TestVectors.Last();
        }

        /// <summary>
        /// Loads a new Test vector.
        /// </summary>
        /// <param name="toLoad"></param>
        public void LoadVector(CalibrationVerification_TestVector toLoad)
        {
            if (toLoad == null)
            {
                // A null vector leaves ControlVM unchanged.
                return;
            }

            //Loads the drive setting to the VM.
            ControlVM.SetDriveSettings(toLoad.DriveData);

            //Check for Series Parallel. And any other drive settings needed.
            switch (PhaseSetupSelection.Selection)
            {
                // Re-applies the series/parallel lock after the settings are loaded, so phases B
                // and C stay disabled.
                case PhaseSetupType.SeriesParallel:
                    ControlVM.PhaseControls[1].VoltageEnabled = false;
                    ControlVM.PhaseControls[1].CurrentEnabled = false;
                    ControlVM.PhaseControls[2].VoltageEnabled = false;
                    ControlVM.PhaseControls[2].CurrentEnabled = false;
                    break;
            }
        }


        /// <summary>
        /// Removes a Vector from the vector list
        /// </summary>
        public void RemoveVector()
        {
            // Removes the current selection; with nothing selected, or an item not in the list,
            // the collection is left as it is.
            TestVectors.Remove(SelectedVector);
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Forced true before saving, which also clears the static IsRunning.
            CanStartStop = true;
            // The setup is written to SAVE_LOCATION on every dispose, before any running test is
            // stopped and the port is released.
            Save();

            if (testHasStarted)
            {
                KillTest();
            }

            //Dispose of the COM Port.
            Server?.Dispose();
        }

        protected override bool CanReleaseFocus()
        {
            // Adds no condition of its own to the base check.
            return base.CanReleaseFocus();
        }
        #endregion

        #region Supporting Datstructures

        /// <summary>
        /// Stores information about a given vector tests run. 
        /// </summary>
        public class CalibrationVerification_TestVector : ViewModelBase
        {
            /// <summary>
            /// Stores the result of the test.
            /// </summary> 
            private string result = "";

            /// <summary>
            /// The vector holds both its configuration and the run state shown during testing.
            /// Status, TimeElapsed, TimeLeft, Result, ResultNumber, TotalEnergy and IsRunning are
            /// marked JsonIgnore, so saved setups keep only the name, mode, type, count, power
            /// factor, enabled flag and drive data.
            /// </summary>
            private string status = "";
            private string timeElapsed = "";
            private string timeLeft = "";

            /// <summary>
            /// The drive settings of the test.
            /// </summary>
            private MeterTestDriveData driveData = new MeterTestDriveData()
            {
                Va = 120,
                Vb = 120,
                Vb_Phase = 120,
                Vc = 120,
                Vc_Phase = 240,
                Ia = 5,
                Ia_Phase = 0,
                Ib = 5,
                Ib_Phase = 120,
                Ic = 5,
                Ic_Phase = 240,
                Meter_Form = 9,
                Class = 20,
                Service_Type = "4W-Wye"
            };

            /// <summary>
            /// The energy mode of the test.
            /// </summary>
            private EnergyMode mode = EnergyMode.PositiveWattHour;

            /// <summary>
            /// The energy mode of the test. 
            /// </summary>
            public EnergyMode Mode
            {
                get => mode;
                set
                {
                    SetProperty(ref mode, value);
                }
            }

            /// <summary>
            /// Stores to the drive settings for the test.
            /// </summary>
            public MeterTestDriveData DriveData
            {
                get => driveData;
                set
                {
                    SetProperty(ref driveData, value);
                }
            }


            /// <summary>
            /// Determines if this test should be allowed to run. 
            /// </summary> 
            private bool isEnabled = true;

            /// <summary>
            /// Determines is the VM can be edited. 
            /// </summary>
            private bool canEdit = true;

            /// <summary>
            /// Determines if that test is runnable.
            /// </summary>
            public bool IsEnabled
            {
                get => isEnabled;
                set
                {
                    SetProperty(ref isEnabled, value);
                }
            }

            /// <summary>
            /// Determines if the view of these conrols that be edited. 
            /// </summary>
            public bool CanEdit
            {
                get => canEdit;
                set
                {
                    SetProperty(ref canEdit, value);
                }
            }

            /// <summary>
            /// The name of the vector. 
            /// </summary>
            private string name = "VECTOR DEFAULT";

            /// <summary>
            /// The  Name of the test.
            /// </summary>
            public string Name
            {
                get => name;
                set { SetProperty(ref name, value); }
            }

            /// <summary>
            /// Stores the Status when the test is runnng.
            /// </summary>
            [JsonIgnore]
            public string Status
            {
                get { return status; }
                set { SetProperty(ref status, value); }
            }

            /// <summary>
            /// Stores the time elapsed while the test runs. 
            /// </summary>
            [JsonIgnore]
            public string TimeElapsed
            {
                get { return timeElapsed; }
                set { SetProperty(ref timeElapsed, value); }
            }

            /// <summary>
            /// Stores the time left for the system to run. 
            /// </summary>
            [JsonIgnore]
            public string TimeLeft
            {
                get { return timeLeft; }
                set { SetProperty(ref timeLeft, value); }
            }

            /// <summary>
            /// Contains the results of the running test. 
            /// </summary>
            [JsonIgnore]
            public string Result
            {
                get { return result; }
                set { SetProperty(ref result, value); }
            }


            /// <summary>
            /// Contains the results of the running test. 
            /// </summary>
            [JsonIgnore]
            public double ResultNumber
            {
                get { return resultNumber; }
                set { SetProperty(ref resultNumber, value); }
            }

            /// <summary>
            /// Contains the total energy measured by the test. 
            /// </summary>
            [JsonIgnore]
            public double TotalEnergy
            {
                // An auto-property without change notification, so the view is not told when a run
                // writes it.
                get;set;
            }

            /// <summary>
            /// Stores the current Type of test.
            /// </summary>
            private TestType myType;
            /// <summary>
            /// Gets/Sets the Type of test.
            /// </summary>
            public TestType VectorType
            {
                get { return myType; }
                set { SetProperty(ref myType, value); }
            }

            /// <summary>
            /// The Time the run the test at.
            /// </summary>
            private double timeOrPulses = 1000;
            /// <summary>
            /// The Time the run the test at.
            /// </summary>
            public double TimeOrPulses
            {
                // Interpreted through VectorType: a pulse count for pulse tests and seconds for
                // time tests, so the default 1000 means either 1000 pulses or 1000 s.
                get { return timeOrPulses; }
                set { SetProperty(ref timeOrPulses, value); }
            }

            /// <summary>
            /// The power factor of the test.
            /// </summary>
            private double powerFactor = 1;

            /// <summary>
            /// The power factor of the test.
            /// </summary>
            public double PowerFactor
            {
                get { return powerFactor; }
                set { SetProperty(ref powerFactor, value); }
            }

            /// <summary>
            /// Determines if the Vector is currently running. 
            /// </summary>
            private bool isRunning = false;

            /// <summary>
            /// Determines if the Vector is currently running. 
            /// </summary>
            [JsonIgnore]
            public bool IsRunning
            {
                get { return isRunning; }
                set { SetProperty(ref isRunning, value); }
            }

            private double resultNumber = 0;

            /// <summary>
            /// Contains all the possible test types.
            /// </summary>
            [JsonIgnore]
            public List<TestType> AvalibleTypes => new List<TestType>((TestType[])Enum.GetValues(typeof(TestType)));

            /// <summary>
            /// Contains the diferent tpyes of energy modes. 
            /// </summary>
            [JsonIgnore]
            public List<EnergyMode> AvalibleModes
            {
                get
                {
                    // A new list is built on every read, offering only these three energy modes to
                    // the view.
                    return new List<EnergyMode>()
                    {
                        EnergyMode.PositiveWattHour,
                        EnergyMode.Qhao,
                        EnergyMode.ReverseWattHour
                    };
                }
            }
            #region default constructor 

            public CalibrationVerification_TestVector()
            {

            }
            public CalibrationVerification_TestVector(string _name)
            {
                Name = _name;
            }


            #endregion
        }

        /// <summary>
        /// One CSV row per vector; CsvHelper writes a header from these property names.
        /// </summary>
        public class CalibrationVerification_TestResult
        {
            public string Name { get; set; }
            public double TotalEnergy { get; set; }
            public EnergyMode EnergyMode { get; set; }
            public int Pulses { get; set; }
            public string TestTime { get; set; }
            public double TestResult { get; set; }
            public TestType TestType { get; set; }
            public ImpulseUnit Unit { get; set; }
            public double Constant { get; set; }

            public CalibrationVerification_TestResult() { }
        }
        #endregion

        #region Import and Export

        async public Task SaveResults()
        {
            // Only a csv path is requested; an empty or null path means nothing is written.
            var result = await FileSelectionService.GetFilePath("csv");

            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            // Every vector is exported, including disabled ones and those not yet run, which carry
            // empty or zero results.
            var export = new List<CalibrationVerification_TestResult>();
            // Convert the list of CalibrationVerification_TestVector to CalibrationVerification_TestResult. 
            foreach (var item in TestVectors)
            {
                export.Add(GenerateTestResult(item));
            }


            //Write it to a file.
            try
            {
                // Any I/O or CsvHelper exception while writing is caught, and its message is shown
                // instead of propagating.
                using (var sw = new StreamWriter(result))
                using (var csv = new CsvWriter(sw, CultureInfo.InvariantCulture))
                {
                    csv.WriteRecords(export);
                }
                await DialogService.ShowMessage($"Save was Successful.", "Save Status");

            }
            catch (Exception ex)
            {
                await DialogService.ShowMessage($"Save Failed: {ex.Message}", "Save Status");
            }
        }

        /// <summary>
        /// Generates a result for a given vector. 
        /// </summary>
        CalibrationVerification_TestResult GenerateTestResult(CalibrationVerification_TestVector vec)
        {
            CalibrationVerification_TestResult result = new CalibrationVerification_TestResult();
            result.Name = vec.Name;
            result.EnergyMode = vec.Mode;
            result.TestResult = vec.ResultNumber;
            result.TotalEnergy = vec.TotalEnergy;

            // Pulses is filled only for pulse tests; time tests leave it at 0 and carry their
            // duration through TestTime.
            if (vec.VectorType == TestType.Pulse)
            {
                result.Pulses = (int)Math.Round(vec.TimeOrPulses);
            }
            // TestTime is the formatted elapsed string from the last run's display, not a numeric
            // duration.
            result.TestTime = vec.TimeElapsed;
            result.TestType = vec.VectorType;
            // Unit and Constant come from the screen's selection at save time, not from the run,
            // and Constant is the entered MeasurementUnitValue rather than the divider-scaled Kt.
            result.Unit = this.ImpulseUnitSelection.Selection;
            result.Constant = MeasurementUnitValue;
            return result;
        }
        #endregion
    }
}
