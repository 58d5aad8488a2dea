/*
 * Loads the stored application settings into bindable properties, lets the view edit them, and
 * writes them back. The constructor builds the colour, harmonic and serial-port selectors, wires
 * the commands, then calls Reset so the stored values replace the defaults. Reset and Save both
 * read and write the single shared Properties.Settings.Default instance. Save turns the text
 * fields into numbers, saves the settings, and offers a restart or exit if the style flag changed.
 * Save and Cancel both end by raising a focus release.
 */
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ColorCodes = ObveDex.Properties.ColorCodes;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc;

public class ApplicationSettingsViewModel : NavigableViewModel
{
	/// <summary>
	/// Pairs a display name with the colour code that is stored. Reset finds an option by matching
	/// Code, and Save stores only Code.
	/// </summary>
	public record ColorOption(string Name, string Code);

	/// <summary>
	/// The order matters here. The selectors need their option lists before Reset assigns
	/// selections, and _avaliblePorts must be filled before Reset reads it. Reset runs last so that
	/// stored values replace the defaults set here.
	/// </summary>
	public ApplicationSettingsViewModel()
	{
		// default selections.
		GraphicColorPhaseA.Init(colorOptions, colorOptions[0]);
		GraphicColorPhaseB.Init(colorOptions, colorOptions[1]);
		GraphicColorPhaseC.Init(colorOptions, colorOptions[2]);
		// The indexes point into colorOptions: 4 is the entry named by Strings.Color_Black and 0
		// is Strings.Color_Red. Reset falls back to these same indexes.
		VoltageHarmonicColor.Init(colorOptions, colorOptions[4]);
		CurrentHarmonicColor.Init(colorOptions, colorOptions[0]);

		// hook up our commands.
		SelectCustomerLogoFileCommand = new AsyncRelayCommand(SelectCustomerLogoFile);
		ResetCommand = new RelayCommand(Reset);
		SaveCommand = new RelayCommand(Save);
		CancelCommand = new RelayCommand(Cancel);

		// setting up our protocols
		_avaliblePorts = SerialPort.GetPortNames();
		MT707_COM.Init(_avaliblePorts, _avaliblePorts.FirstOrDefault());
		VSW_COM.Init(_avaliblePorts, _avaliblePorts.FirstOrDefault());
		Commisioning_COM.Init(_avaliblePorts, _avaliblePorts.FirstOrDefault());

		// initalize properties.
		Reset();
	}

	/// <summary>
	/// Only this constructor sets dialogService, which Save uses for the restart prompt.
	/// </summary>
	public ApplicationSettingsViewModel(IDialogService _dialogService) : this()
	{
		dialogService = _dialogService;
	}

	public ICommand SelectCustomerLogoFileCommand { get; }

	public ICommand ResetCommand { get; }

	public ICommand SaveCommand { get; }

	public ICommand CancelCommand { get; }

	/// <summary>
	/// Reset fills this from the stored TimeSpan's TotalSeconds, and Save turns it back with
	/// TimeSpan.FromSeconds. A 90-second timeout therefore shows and saves as 90, and fractions
	/// such as 1.5 are kept.
	/// </summary>
	public double LabTestTimeoutInSeconds {
		get => _labTestTimeoutInSeconds;
		set => SetProperty(ref _labTestTimeoutInSeconds, value);
	}

	private double _labTestTimeoutInSeconds = 0;

	/// <summary>
	/// Comission_Baud.
	/// Indicates the communication speed used by the Comissioning Adaptor.
	/// </summary>
	
	 public string Commisioning_Baud
    {
        // Held as text for binding. Save writes it only if int.TryParse succeeds, so an empty or
        // non-numeric entry leaves the stored baud rate as it was.
        get => _comission_Baud;
        set => SetProperty(ref _comission_Baud, value);
        }

	/// <summary>
	/// Same rule as the baud rate: text such as "12a" fails to parse in Save and the stored read
	/// limit stays unchanged.
	/// </summary>
	public string Comissioning_ReadLimit
    {
        get => _comissioning_readLimit;
        set => SetProperty(ref _comissioning_readLimit, value);
        }

	public bool Admin_UseClassicReports
    {
        get => _admin_use_classic_reports;
        set => SetProperty(ref _admin_use_classic_reports, value);
        }

	/// <summary>
	/// No range is enforced here; Save stores whatever count the view set.
	/// </summary>
	public int HomeMenuColumnCount
    {
        get => _homeMenuColumnCount;
        set => SetProperty(ref _homeMenuColumnCount, value);
        }

	public string HomeScreenLabel
    {
        get => _homeLabel;
        set => SetProperty(ref _homeLabel, value);
        }

	public bool DataSync_Enabled
    {
        get => dataSync_Enabled;
        set => SetProperty(ref dataSync_Enabled, value);
    }

	public double Lab_Stabilization_Time
    {
        get => _labStabilizationTime;
        set => SetProperty(ref _labStabilizationTime, value);
    }

	/// <summary>
	/// Both port numbers are kept as text and parsed only in Save. A value that fails to parse is
	/// not written.
	/// </summary>
	public string UdpPort { 
		get => _udpPort; 
		set => SetProperty(ref _udpPort, value); 
	}

	public string TcpPort { 
		get => _tcpPort; 
		set => SetProperty(ref _tcpPort, value); 
	}

	/// <summary>
	/// Stored exactly as typed; nothing here parses or checks the address.
	/// </summary>
	public string NetworkAdapterIP { 
		get => _IpAddress; 
		set => SetProperty(ref _IpAddress, value); 
	}

	/// <summary>
	/// Save compares this with the stored IsOldStyle value to decide whether a restart prompt is
	/// needed.
	/// </summary>
	public bool UseOldStyle { 
		get => _useOldStyle; 
		set => SetProperty(ref _useOldStyle, value); 
	}

	/// <summary>
	/// Set only in Save, just before the stored style flag is overwritten.
	/// </summary>
	private bool NeedsRestart { get; set; }

	public ItemSelectViewModel<ColorOption> GraphicColorPhaseA { get; } = new();

	public ItemSelectViewModel<ColorOption> GraphicColorPhaseB { get; } = new();

	public ItemSelectViewModel<ColorOption> GraphicColorPhaseC { get; } = new();

	public ItemSelectViewModel<ColorOption> VoltageHarmonicColor { get; } = new();

	public ItemSelectViewModel<ColorOption> CurrentHarmonicColor { get; } = new();

	public ItemSelectViewModel<int> ViewableHarmonics { get; } = new(new []{5,20,30,50});

	/// <summary>
	/// All three port selectors share the one port list read in the constructor.
	/// </summary>
	public ItemSelectViewModel<string> MT707_COM { get; } = new();

	public ItemSelectViewModel<string> VSW_COM { get; } = new();

	public ItemSelectViewModel<string> Commisioning_COM { get; } = new();

 	#region Private Members


	private string _udpPort = "";

	private string _tcpPort = "";

	private string _IpAddress = "";

	private int _homeMenuColumnCount = 1;

	private string _homeLabel = "";

	private string _comission_Baud	= "";

	private string _comissioning_readLimit = "";

	private IDialogService dialogService;

	private bool _admin_use_classic_reports;

	#endregion

	/// <summary>
	/// Selects the customer logo file asynchronously.
	/// </summary>
	public async Task SelectCustomerLogoFile()
	{
		// Only jpg, bmp and png files are offered. A null result means nothing was chosen. Only
		// the first path returned is used, and it is not persisted until Save runs.
		var dialog = new OpenFileDialog()
		{
			Filters = new List<FileDialogFilter> 
			{ 
				new FileDialogFilter { Name = "Images", Extensions = new List<string> { "jpg", "bmp", "png" } }
			},
		};

		// wait on our dialog until it displays.
		var result = await dialog.ShowAsync();

		// exit if none selected.
		if (result == null)
			return;

		// current file at zero.
		CustomerLogoFile = new FileInfo(result[0]);
	}

	private bool isCustomerLogoEnable;

	public bool IsCustomerLogoEnable {
		get => isCustomerLogoEnable;
		set => SetProperty(ref isCustomerLogoEnable, value);
	}

	private FileInfo? customerLogoFile;

	/// <summary>
	/// FileInfo only wraps a path, so Reset can build one for a stored path even if the file is no
	/// longer there.
	/// </summary>
	public FileInfo? CustomerLogoFile {
		get => customerLogoFile;
		set => SetProperty(ref customerLogoFile, value);
	}

	private bool dataSync_Enabled;

	private bool isAudioFeedbackEnabled;

	public bool IsAudioFeedbackEnabled {
		get => isAudioFeedbackEnabled;
		set => SetProperty(ref isAudioFeedbackEnabled, value);
	}

	private bool showVectorLabels;

	public bool ShowVectorLabels {
		get => showVectorLabels;
		set => SetProperty(ref showVectorLabels, value);
	}

	/// <summary>
	/// The order matters: the constructor and Reset pick defaults by index (0, 1, 2 and 4). Each
	/// name is paired with the ColorCodes.Codes element at the same position.
	/// </summary>
	private static readonly IReadOnlyList<ColorOption> colorOptions = new[]
	{
		new ColorOption(Strings.Color_Red, ColorCodes.Codes[0]),
		new ColorOption(Strings.Color_Yellow, ColorCodes.Codes[1]),
		new ColorOption(Strings.Color_Blue, ColorCodes.Codes[2]),
		new ColorOption(Strings.Color_Green, ColorCodes.Codes[3]),
		new ColorOption(Strings.Color_Black, ColorCodes.Codes[4]),
		new ColorOption(Strings.Color_Orange, ColorCodes.Codes[5]),
		new ColorOption(Strings.Color_Brown, ColorCodes.Codes[6]),
		new ColorOption(Strings.Color_Gray, ColorCodes.Codes[7]),
	};

	/// <summary>
	/// available serial ports
	/// </summary>
	private IEnumerable<string> _avaliblePorts;

	private double _labStabilizationTime = 0;

	public bool _useOldStyle = false;

	/// <summary>
	/// Overwrites every edited property with its stored value, so unsaved changes are lost. Runs
	/// from ResetCommand and from the constructor. For each port, a stored name that is not
	/// currently present falls back to the first available port. For example, a stored COM5 with
	/// only COM1 and COM3 present selects COM1.
	/// </summary>
	public void Reset()
	{
		// get settings label and columns
		HomeScreenLabel = Properties.Settings.Default.Home_Menu_Label;
		HomeMenuColumnCount = Properties.Settings.Default.HomeMenu_ColumnCount;

		// check new theme
		UseOldStyle = Properties.Settings.Default.IsOldStyle;

		// graphics settings
		GraphicColorPhaseA.Selection = colorOptions.FirstOrDefault(x => x.Code == Properties.Settings.Default.PhaseColorA) ?? colorOptions[0];
		// If no option's Code matches the stored code, the ?? falls back to the constructor's
		// default index. Phase B would then get colorOptions[1].
		GraphicColorPhaseB.Selection = colorOptions.FirstOrDefault(x => x.Code == Properties.Settings.Default.PhaseColorB) ?? colorOptions[1];
		GraphicColorPhaseC.Selection = colorOptions.FirstOrDefault(x => x.Code == Properties.Settings.Default.PhaseColorC) ?? colorOptions[2];
		ShowVectorLabels = Properties.Settings.Default.DisplayVectorLabels;

		// harmonics settings
		VoltageHarmonicColor.Selection = colorOptions.FirstOrDefault(x => x.Code == Properties.Settings.Default.HarmonixGraphColorV) ?? colorOptions[4];
		CurrentHarmonicColor.Selection = colorOptions.FirstOrDefault(x => x.Code == Properties.Settings.Default.HarmonixGraphColorI) ?? colorOptions[0];
		ViewableHarmonics.Selection = Properties.Settings.Default.HarmonixMaxView;

		// misc settings
		IsAudioFeedbackEnabled = Properties.Settings.Default.AudioFeedbackEnabled;

		// customer logo settings.
		IsCustomerLogoEnable = Properties.Settings.Default.CustomerLogoEnable;
		// A blank or whitespace path becomes null rather than a FileInfo.
		CustomerLogoFile = (string.IsNullOrWhiteSpace(Properties.Settings.Default.CustomerLogoFile))
			? null
			: new FileInfo(Properties.Settings.Default.CustomerLogoFile);

		// The stored numbers are turned into text for the text-bound properties; Save parses them
		// back.
		Commisioning_Baud = Properties.Settings.Default.Comissioning_Baud.ToString();
		Comissioning_ReadLimit = Properties.Settings.Default.Comissioning_ReadLimit.ToString();
		DataSync_Enabled = Properties.Settings.Default.DataSync_Enabled;

		Admin_UseClassicReports = Properties.Settings.Default.Admin_Use_Old_Reports;

		// com ports
		if (_avaliblePorts != null && _avaliblePorts.Count() > 0)
        {
			// MT-707
			if (_avaliblePorts.Contains(Properties.Settings.Default.TestBoard_MT_COM))
				MT707_COM.Selection = _avaliblePorts.FirstOrDefault(c => c == Properties.Settings.Default.TestBoard_MT_COM);
			else
				MT707_COM.Selection = _avaliblePorts.First();

            // Vector Switch
            if (_avaliblePorts.Contains(Properties.Settings.Default.TestBoard_VSW_COM))
				VSW_COM.Selection = _avaliblePorts.FirstOrDefault(c => c == Properties.Settings.Default.TestBoard_VSW_COM);
			else
				VSW_COM.Selection = _avaliblePorts.First();

            // Comissioning Adaptor
            if (_avaliblePorts.Contains(Properties.Settings.Default.Comissioning_COM))
				Commisioning_COM.Selection = _avaliblePorts.FirstOrDefault(c => c == Properties.Settings.Default.Comissioning_COM);
			else
				Commisioning_COM.Selection = _avaliblePorts.First();

        }
        else
        {
			// With no ports present, all three selections become empty strings, and Save then
			// stores these in place of earlier port names.
			MT707_COM.Selection = "";
			VSW_COM.Selection = "";
			Commisioning_COM.Selection = "";
		}

		UdpPort = Properties.Settings.Default.DataSync_Udp_Port.ToString();
		TcpPort = Properties.Settings.Default.DataSync_Port.ToString();
		NetworkAdapterIP = Properties.Settings.Default.DataSync_IPv4;
		LabTestTimeoutInSeconds = Properties.Settings.Default.Lab_Test_Timeout.TotalSeconds;
		Lab_Stabilization_Time = Properties.Settings.Default.Lab_Stabilization_Time;
	}

	/// <summary>
	/// Writes every property back to Properties.Settings.Default and saves it. The logo path is
	/// written only when a file is set, so clearing the selection keeps the stored path. The
	/// restart check depends on comparing the style flag before overwriting it.
	/// </summary>
	public void Save()
	{
		// save colors
		Properties.Settings.Default.PhaseColorA = GraphicColorPhaseA.Selection.Code;
		Properties.Settings.Default.PhaseColorB = GraphicColorPhaseB.Selection.Code;
		Properties.Settings.Default.PhaseColorC = GraphicColorPhaseC.Selection.Code;
		Properties.Settings.Default.DisplayVectorLabels = ShowVectorLabels;
		Properties.Settings.Default.HarmonixGraphColorV = VoltageHarmonicColor.Selection.Code;
		Properties.Settings.Default.HarmonixGraphColorI = CurrentHarmonicColor.Selection.Code;
		Properties.Settings.Default.HarmonixMaxView = ViewableHarmonics.Selection;

		// settings graphical 
		Properties.Settings.Default.Home_Menu_Label = HomeScreenLabel;
		Properties.Settings.Default.HomeMenu_ColumnCount = HomeMenuColumnCount;

		// customer logo settings.
		Properties.Settings.Default.CustomerLogoEnable = IsCustomerLogoEnable;

		// feedback
		Properties.Settings.Default.AudioFeedbackEnabled = IsAudioFeedbackEnabled;

		// reset check new theme
		NeedsRestart = Properties.Settings.Default.IsOldStyle != UseOldStyle;
		// This must stay after the comparison above. Otherwise the stored value would already
		// equal UseOldStyle and NeedsRestart would always be false.
		Properties.Settings.Default.IsOldStyle = UseOldStyle;

		// customer logo file.
		if (CustomerLogoFile != null && !string.IsNullOrWhiteSpace(CustomerLogoFile.FullName))
			Properties.Settings.Default.CustomerLogoFile = CustomerLogoFile.FullName;

		// com ports
		Properties.Settings.Default.TestBoard_MT_COM = MT707_COM.Selection;
		Properties.Settings.Default.TestBoard_VSW_COM = VSW_COM.Selection;
		Properties.Settings.Default.Comissioning_COM = Commisioning_COM.Selection;

		// TryParse sets baud even when it fails, but the stored value is changed only on success.
		int baud = 0;
		if (int.TryParse(Commisioning_Baud, out baud))
			Properties.Settings.Default.Comissioning_Baud = baud;

		int limit = 0;
		if (int.TryParse(Comissioning_ReadLimit, out limit))
			Properties.Settings.Default.Comissioning_ReadLimit = limit;

		// communications
		Properties.Settings.Default.Admin_Use_Old_Reports = Admin_UseClassicReports;
		Properties.Settings.Default.Lab_Test_Timeout = TimeSpan.FromSeconds(LabTestTimeoutInSeconds);
		// A negative entry is saved as its magnitude: -2.5 is stored as 2.5. The property keeps
		// -2.5 until Reset runs.
		Properties.Settings.Default.Lab_Stabilization_Time = Math.Abs(Lab_Stabilization_Time);
		Properties.Settings.Default.DataSync_IPv4 = NetworkAdapterIP;
		Properties.Settings.Default.DataSync_Enabled = DataSync_Enabled;
		
		// The variable p is reused for both ports. Each port setting is written only when its own
		// parse succeeds.
		int p = 0;
		if (int.TryParse(TcpPort, out p))
			Properties.Settings.Default.DataSync_Port = p;

		if (int.TryParse(UdpPort, out p))
			Properties.Settings.Default.DataSync_Udp_Port = p;

		// store our settings for next-time.
		Properties.Settings.Default.Save();

		// show our restart dialog.
		if (NeedsRestart)
		{
			// The prompt runs on a separate task, so Save goes on to release focus without waiting
			// for it. The settings are saved before the prompt, so they are kept whichever choice
			// is made. A true result restarts the application and false exits it.
			Task.Run(async () =>
			{
				// prompt
				bool exit = await dialogService.ShowMessage(
					Strings.Dlg_SettingsRequireRestart,
					Strings.DlgTitleRestartRequired,
					Strings.Btn_Restart,
					Strings.Btn_Exit);

				// restart
				if (exit)
					Application.Current.Restart();
				else
					Application.Current.Exit();
			});
		}

		// release focus and return to prior view.
		RaiseReleaseFocus();
	}

	/// <summary>
	/// Does not call Reset, so the edited values stay in the properties until Reset runs again.
	/// </summary>
	public void Cancel()
	{
		// release focus and return to prior view.
		RaiseReleaseFocus();
	}
}
