/*
 * Reads the instrument configuration through the client, spreads it over selection lists and
 * bindable properties, and writes the edited values back to the instrument when the dialog is
 * confirmed. Load runs on a worker thread through LoadAsync. It fills every list and property and
 * remembers the configuration it read. DoConfirm starts from that remembered configuration, so
 * fields this screen does not map go back unchanged. Each fixed selection list pairs a display
 * label with the code the instrument stores. The load and store helpers must mirror each other
 * field for field. The preset commands only change the six measurement mode selections, which
 * reach the instrument at the next confirm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Math;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Math;
using ObveDex.Model;
using static ObveDex.Model.Units;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;

/// <summary>
/// Viewmodel for PowerMaster 3302 settings
/// </summary>
public class SettingsViewModel : SelectionViewModel
{
    /// <summary>
    /// Shows a temporary busy dialog while the instrument is read or written. Load and DoConfirm
    /// dispose the returned handle through a using declaration, so the dialog closes even when the
    /// call inside throws.
    /// </summary>
    private readonly IDialogService dialogService;
    /// <summary>
    /// Load reads the configuration through Get3302Configuration and DoConfirm sends it back
    /// through Update3302Configuration. Both calls happen while the busy dialog is open.
    /// </summary>
    private readonly IPm3302Client configProvider;
    /// <summary>
    /// The configuration last read by Load, or null before any load. DoConfirm starts from it, so
    /// configuration fields this view model never maps keep the values the instrument reported.
    /// With no prior load, DoConfirm falls back to a fresh Pm3302Config and its own defaults.
    /// </summary>
    private Pm3302Config? original;

    /// <summary>
    /// Command to update from instrument configuration
    /// </summary>
    public ICommand LoadSettingsCommand { get; }
    /// <summary>
    /// Command to preset time domain measurement modes
    /// </summary>
    public ICommand PresetTimeDomainCommand { get; }
    /// <summary>
    /// Command to preset frequency domain measurement modes
    /// </summary>
    public ICommand PresetFrequencyDomainCommand { get; }
    /// <summary>
    /// Command to preset fundamental measurement modes
    /// </summary>
    public ICommand PresetFundamentalCommand { get; }

    #region Constructors

    /// <summary>
    /// Chains to the main constructor with the shared DummyDialogService and DummyPm3302Client
    /// singletons, so the view model can be created without arguments. The handlers, colour lists
    /// and commands are still all set up by the main constructor.
    /// </summary>
    public SettingsViewModel()
        : this(Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
    {
    }

    #endregion

    /// <summary>
    /// Meter test limit presets of 1.0, 2.0 and 3.0, plus a Custom entry whose value is null.
    /// Picking a preset copies its number into MeterTestErrorLimit through the constructor's
    /// handler. Picking Custom leaves the number as it is so it can be typed in. Only
    /// MeterTestErrorLimit is saved, never the selection itself.
    /// </summary>
    public KeyValueSelectViewModel<string, double?> MeterTestErrorLimits { get; } = new KeyValueSelectViewModel<string, double?>(
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec1, 1.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec2, 2.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec3, 3.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracyCustom, null)
        );

    /// <summary>
    /// CT counterpart with the same four entries and its own handler, which feeds CtTestErrorLimit.
    /// Load selects Custom when SetValue cannot match the stored limit.
    /// </summary>
    public KeyValueSelectViewModel<string, double?> CtTestErrorLimits { get; } = new KeyValueSelectViewModel<string, double?>(
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec1, 1.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec2, 2.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec3, 3.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracyCustom, null)
        );

    /// <summary>
    /// PT counterpart with the same entries and the same rule, feeding PtTestErrorLimit. The three
    /// lists are separate instances, so each keeps its own selection and its own SelectionChanged
    /// event.
    /// </summary>
    public KeyValueSelectViewModel<string, double?> PtTestErrorLimits { get; } = new KeyValueSelectViewModel<string, double?>(
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec1, 1.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec2, 2.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracySpec3, 3.0),
        new KeyValuePair<string, double?>(Strings.Label_AccuracyCustom, null)
        );

    /// <summary>
    /// Demand test interval choices. The int (3, 5 or 15) is what StoreProperties_Generated writes,
    /// and Load matches the stored int against these values, so the labels can change without
    /// touching the stored code.
    /// </summary>
    public KeyValueSelectViewModel<string, int> DemandTestMeterInterval { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.Label_DemandTestInterval3, 3),
        new KeyValuePair<string, int>(Strings.Label_DemandTestInterval5, 5),
        new KeyValuePair<string, int>(Strings.Label_DemandTestInterval15, 15)
        );

    /// <summary>
    /// Demand test view choices stored as the text codes SUM, AVG and ENG. Load matches the
    /// instrument's string against these codes through SetValue, so the codes must stay exactly as
    /// the instrument writes them.
    /// </summary>
    public KeyValueSelectViewModel<string, string> DemandTestView { get; } = new KeyValueSelectViewModel<string, string>(
        new KeyValuePair<string, string>(Strings.Label_DemandTestViewSum, "SUM"),
        new KeyValuePair<string, string>(Strings.Label_DemandTestViewAvg, "AVG"),
        new KeyValuePair<string, string>(Strings.Label_DemandTestViewEnergy, "ENG")
        );

    /// <summary>
    /// Harmonic count choices of 5, 20, 30 and 50. The chosen int is copied straight to and from
    /// HarmonicsViewMaxCount with no label mapping.
    /// </summary>
    public ItemSelectViewModel<int> HarmonicsViewMaxCount { get; } = new ItemSelectViewModel<int>(5, 20, 30, 50);

    /// <summary>
    /// Voltage measurement mode. Load parses the instrument's text with Enum.Parse, and DoConfirm
    /// writes Selection.ToString(), so the stored text is the enum member name. Text that is not an
    /// exact member name makes Enum.Parse throw, because the parse is case sensitive.
    /// </summary>
    public EnumSelectViewModel<MeasurementMode.Domain> MeasureModeV { get; } = new EnumSelectViewModel<MeasurementMode.Domain>();
    /// <summary>
    /// Current measurement mode, using the same Domain enum and the same text round trip as the
    /// voltage mode.
    /// </summary>
    public EnumSelectViewModel<MeasurementMode.Domain> MeasureModeI { get; } = new EnumSelectViewModel<MeasurementMode.Domain>();
    /// <summary>
    /// Active, reactive and apparent power and power factor each use their own enum. Their member
    /// names, not the Domain names, are what is stored, and the preset commands pick one member
    /// from each enum.
    /// </summary>
    public EnumSelectViewModel<MeasurementMode.Watt> MeasureModeP { get; } = new EnumSelectViewModel<MeasurementMode.Watt>();
    public EnumSelectViewModel<MeasurementMode.Var> MeasureModeQ { get; } = new EnumSelectViewModel<MeasurementMode.Var>();
    public EnumSelectViewModel<MeasurementMode.Va> MeasureModeS { get; } = new EnumSelectViewModel<MeasurementMode.Va>();
    public EnumSelectViewModel<MeasurementMode.PowerFactor> MeasureModePF { get; } = new EnumSelectViewModel<MeasurementMode.PowerFactor>();

    /// <summary>
    /// Calculation type codes: 0 for the vector label and 1 for the arithmetic label. The int is
    /// what the configuration stores.
    /// </summary>
    public KeyValueSelectViewModel<string, int> SysCalculationType { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.LabelOp_MathTypeVector, 0),
        new KeyValuePair<string, int>(Strings.LabelOp_MathTypeArithmetic, 1)
        );

    /// <summary>
    /// Pulse output quantity coded 0 for Wh, 1 for VAh and 2 for VARh. These unit labels are
    /// literals rather than Strings entries, so they read the same in every language.
    /// </summary>
    public KeyValueSelectViewModel<string, int> PulseOutputMode { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>("Wh", 0),
        new KeyValuePair<string, int>("VAh", 1),
        new KeyValuePair<string, int>("VARh", 2)
        );

    /// <summary>
    /// The series starts at 1, adds one per step and continues while the value is below 10, giving
    /// backlight levels 1 through 9.
    /// </summary>
    public ItemSelectViewModel<int> Backlight { get; } = new ItemSelectViewModel<int>(
        new Series<int>(1, x => ++x, x => x < 10)
        );

    /// <summary>
    /// Traced through the lambdas: 1 comes first, then the series starts at 5 and adds 5 while the
    /// value is below 100, so the list reads 1, 5, 10, 15 and so on up to 95.
    /// </summary>
    public ItemSelectViewModel<int> IntervalTimeBase { get; } = new ItemSelectViewModel<int>(
        // time base has one weird point and then up to 99 in the same function
        new[] { 1 }.Concat(new Series<int>(5, x => x + 5, x => x < 100))
        );

    /// <summary>
    /// Languages are offered as specific cultures. DoConfirm stores Selection.Name, so en-US is
    /// written as the text "en-US". Load builds a new culture from the stored text.
    /// CreateSpecificCulture throws CultureNotFoundException for a name .NET does not recognise.
    /// </summary>
    public ItemSelectViewModel<CultureInfo> Language { get; } = new ItemSelectViewModel<CultureInfo>(
        CultureInfo.CreateSpecificCulture("en-US"),
        CultureInfo.CreateSpecificCulture("es-MX"),
        CultureInfo.CreateSpecificCulture("pt-BR"),
        CultureInfo.CreateSpecificCulture("fr-CA")
        );

    /// <summary>
    /// Beep volume starts at 0 and steps by one while the value is below 7, giving the choices 0
    /// through 6.
    /// </summary>
    public ItemSelectViewModel<int> MeterBeepVolume { get; } = new ItemSelectViewModel<int>(
        new Series<int>(0, x => ++x, x => x < 7)
        );

    /// <summary>
    /// Maps the absolute and relative labels to the bool stored in CtDisplayAbsoluteData, where
    /// true goes with the absolute label.
    /// </summary>
    public KeyValueSelectViewModel<string, bool> CtDisplayAbsoluteData { get; } = new KeyValueSelectViewModel<string, bool>(
        new KeyValuePair<string, bool>(Strings.LabelOp_AccParallelogramDisplayAbsolute, true),
        new KeyValuePair<string, bool>(Strings.LabelOp_AccParallelogramDisplayRelative, false)
        );

    /// <summary>
    /// Accuracy parallelogram codes: 0 for the IEEE label, 1 for the user label and 2 for both.
    /// </summary>
    public KeyValueSelectViewModel<string, int> AccuracyParallelogram { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.LabelOp_AccParallelogramIEEE, 0),
        new KeyValuePair<string, int>(Strings.LabelOp_AccParallelogramUser, 1),
        new KeyValuePair<string, int>(Strings.LabelOp_AccParallelogramBoth, 2)
        );

    /// <summary>
    /// Standards body choices come from the StandardsBody enum. Load casts the stored int to the
    /// enum and DoConfirm casts it back. A C# enum cast does not check that the int names a member,
    /// so any int passes through as it is.
    /// </summary>
    public EnumSelectViewModel<StandardsBody> MeteringType { get; } = new EnumSelectViewModel<StandardsBody>();

    /// <summary>
    /// "V - I" is code 1 and "I - V" is code 0, so the list order does not follow the codes. Always
    /// match by value, never by position.
    /// </summary>
    public KeyValueSelectViewModel<string, int> PhaseDifference { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>("V - I", 1),
        new KeyValuePair<string, int>("I - V", 0)
        );

    /// <summary>
    /// Angle sign codes: 0 for the positive label and 1 for the negative label.
    /// </summary>
    public KeyValueSelectViewModel<string, int> LeadLagAngleOptions { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.LabelOp_LeadLagAngle_Positive, 0),
        new KeyValuePair<string, int>(Strings.LabelOp_LeadLagAngle_Negative, 1)
        );

    /// <summary>
    /// Nominal frequency choices of 50 and 60, copied straight to and from SystemFrequency with no
    /// label mapping.
    /// </summary>
    public ItemSelectViewModel<int> SystemFrequency { get; } = new ItemSelectViewModel<int>(50, 60);

    /// <summary>
    /// Only the two codes 3 and 12 exist in this list. Load matches the stored int through
    /// SetValue, and DoConfirm writes the selected code back.
    /// </summary>
    public KeyValueSelectViewModel<string, int> VectorClockPosition { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.Orientation_Horizontal, 3), // 3 o'clock
        new KeyValuePair<string, int>(Strings.Orientation_Vertical, 12) // 12 o'clock
        );

    /// <summary>
    /// Registration is code 1 and error is code 0. As in PhaseDifference, the first entry carries
    /// the higher code.
    /// </summary>
    public KeyValueSelectViewModel<string, int> PercentErrorOrRegistration { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.LabelOp_PercentAccuracy_Reg, 1),
        new KeyValuePair<string, int>(Strings.LabelOp_PercentAccuracy_Err, 0)
        );

    /// <summary>
    /// Pulse constant form, coded 0 for kt and 1 for imp/kwh. The labels are literals rather than
    /// Strings entries.
    /// </summary>
    public KeyValueSelectViewModel<string, int> MeteringPulseConstants { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>("kt", 0),
        new KeyValuePair<string, int>("imp/kwh", 1)
        );

    /// <summary>
    /// Length units carry WireLength values rather than ints. Load casts the stored int to
    /// WireLength before calling SetValue, and DoConfirm casts the selected value back to int.
    /// </summary>
    public KeyValueSelectViewModel<string, WireLength> BurdenMeasureLengthUnits { get; } = new KeyValueSelectViewModel<string, WireLength>(
        new KeyValuePair<string, WireLength>(Strings.Unit_Feet, WireLength.Feet),
        new KeyValuePair<string, WireLength>(Strings.Unit_Meters, WireLength.Meters)
        );

    /// <summary>
    /// Wire diameter units: the AWG label is code 0 and the mm² label is code 1.
    /// </summary>
    public KeyValueSelectViewModel<string, int> BurdenMeasureDiameterUnits { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.Unit_AWG, 0),
        new KeyValuePair<string, int>(Strings.Unit_MM2, 1)
        );


    /// <summary>
    /// Phase A colours are coded 0 through 7 in the order listed. The constructor also hands this
    /// list to Init for phases B and C.
    /// </summary>
    public KeyValueSelectViewModel<string, int> GraphicColorPhaseA { get; } = new KeyValueSelectViewModel<string, int>(
        new KeyValuePair<string, int>(Strings.Color_Red, 0),
        new KeyValuePair<string, int>(Strings.Color_Yellow, 1),
        new KeyValuePair<string, int>(Strings.Color_Blue, 2),
        new KeyValuePair<string, int>(Strings.Color_Green, 3),
        new KeyValuePair<string, int>(Strings.Color_Black, 4),
        new KeyValuePair<string, int>(Strings.Color_Orange, 5),
        new KeyValuePair<string, int>(Strings.Color_Brown, 6),
        new KeyValuePair<string, int>(Strings.Color_Gray, 7)
        );

    /// <summary>
    /// Created empty. The constructor initialises it from phase A's list through Init, passing
    /// Yellow with code 1 as its pair.
    /// </summary>
    public KeyValueSelectViewModel<string, int> GraphicColorPhaseB { get; } = new KeyValueSelectViewModel<string, int>();

    /// <summary>
    /// Created empty like phase B. The constructor initialises it from phase A's list, passing Blue
    /// with code 2 as its pair.
    /// </summary>
    public KeyValueSelectViewModel<string, int> GraphicColorPhaseC { get; } = new KeyValueSelectViewModel<string, int>();


/// <summary>
/// Stores the two services and wires the three error-limit lists to their numeric properties. It
/// then initialises the phase B and C colour lists from phase A and creates the four commands.
/// Nothing is read from the instrument here. LoadSettingsCommand or Load must run before the
/// properties reflect the instrument instead of the field defaults.
/// </summary>
public SettingsViewModel(IDialogService dialogService, IPm3302Client pmConfig)
    {
        this.dialogService = dialogService;
        this.configProvider = pmConfig;

        // Only a preset entry carries a number; the Custom entry's null value is skipped, so a
        // typed-in limit is not overwritten. Load assigns MeterTestErrorLimit itself only when
        // SetValue fails. When a preset such as 2.0 matches, this handler is the only path that
        // sets the limit.
        MeterTestErrorLimits.SelectionChanged += (o, x) =>
        {
            if(x.Value.HasValue)
            {
                this.MeterTestErrorLimit = x.Value.Value;
            }
        };
        // Same rule for CT: choosing the 3.0 entry sets CtTestErrorLimit to 3.0, and choosing
        // Custom keeps whatever number is already there.
        CtTestErrorLimits.SelectionChanged += (o, x) =>
        {
            if(x.Value.HasValue)
            {
                this.CtTestErrorLimit = x.Value.Value;
            }
        };
        // Same rule for PT, feeding PtTestErrorLimit only when the chosen entry holds a number.
        PtTestErrorLimits.SelectionChanged += (o, x) =>
        {
            if(x.Value.HasValue)
            {
                this.PtTestErrorLimit = x.Value.Value;
            }
        };

        // Phases B and C are initialised from phase A's list, with the pairs Yellow (1) and Blue
        // (2) passed in. Phase A is already filled at this point because field initializers run
        // before the constructor body.
        GraphicColorPhaseB.Init(GraphicColorPhaseA, new KeyValuePair<string, int>(Strings.Color_Yellow, 1));
        GraphicColorPhaseC.Init(GraphicColorPhaseA, new KeyValuePair<string, int>(Strings.Color_Blue, 2));

        // Loading goes through AsyncRelayCommand, so the instrument read runs through LoadAsync
        // instead of the calling thread. The presets are plain RelayCommands because they only set
        // six selections.
        this.LoadSettingsCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(LoadAsync);
        this.PresetTimeDomainCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(PresetTimeDomain);
        this.PresetFrequencyDomainCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(PresetFrequencyDomain);
        this.PresetFundamentalCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(PresetFundamental);
    }

    /// <summary>
    /// Command to set all measurement modes to time domain
    /// </summary>
    public void PresetTimeDomain()
    {
        // Every one of the six modes takes its member named Time. Only the view model changes; the
        // instrument sees the new modes at the next confirm.
        this.MeasureModeV.Selection = MeasurementMode.Domain.TDrms;
        this.MeasureModeI.Selection = MeasurementMode.Domain.TDrms;
        this.MeasureModeP.Selection = MeasurementMode.Watt.Pa;
        this.MeasureModeQ.Selection = MeasurementMode.Var.Qa;
        this.MeasureModeS.Selection = MeasurementMode.Va.Sa;
        this.MeasureModePF.Selection = MeasurementMode.PowerFactor.PFa;
    }

    /// <summary>
    /// Command to set all measurement modes to frequency domain
    /// </summary>
    public void PresetFrequencyDomain()
    {
        // Voltage and current take Domain.Frequency, but for P, Q, S and PF this preset picks the
        // member named Domain of each power enum. Renaming any of these members changes the text
        // saved to the instrument, because DoConfirm stores member names.
        this.MeasureModeV.Selection = MeasurementMode.Domain.FDrms;
        this.MeasureModeI.Selection = MeasurementMode.Domain.FDrms;
        this.MeasureModeP.Selection = MeasurementMode.Watt.P1;
        this.MeasureModeQ.Selection = MeasurementMode.Var.Q1;
        this.MeasureModeS.Selection = MeasurementMode.Va.S1pq;
        this.MeasureModePF.Selection = MeasurementMode.PowerFactor.PF1;
    }

    /// <summary>
    /// Command to set all measurement modes to fundamental
    /// </summary>
    public void PresetFundamental()
    {
        // Each of the six enums has a member named Fundamental, and all six selections are set to
        // it.
        this.MeasureModeV.Selection = MeasurementMode.Domain.Fund;
        this.MeasureModeI.Selection = MeasurementMode.Domain.Fund;
        this.MeasureModeP.Selection = MeasurementMode.Watt.Pt;
        this.MeasureModeQ.Selection = MeasurementMode.Var.Qt;
        this.MeasureModeS.Selection = MeasurementMode.Va.St;
        this.MeasureModePF.Selection = MeasurementMode.PowerFactor.PFt;
    }




    /// <summary>
    /// Loads the values from the pm
    /// </summary>
    public void Load()
    {
        // The loading dialog stays open for the instrument read and all the copying that follows.
        // It is disposed when Load returns or throws.
        using var x = this.dialogService.ShowTemporaryDialog(Strings.Dlg_LoadingAnalyzerSettings, string.Empty);
        // The configuration is remembered in original before any copying, so DoConfirm can still
        // start from it if a later step of Load throws.
        var pmConfig = original = this.configProvider.Get3302Configuration();
        this.TabletMode = pmConfig.TabletMode;

        // When SetValue returns false, Load selects the Custom entry by passing null and writes
        // the raw number itself. For a limit no preset carries, such as 1.5, Custom is shown and
        // MeterTestErrorLimit becomes 1.5.
        if (!this.MeterTestErrorLimits.SetValue(pmConfig.MeterTestErrorLimits))
        {
            this.MeterTestErrorLimits.SetValue(null);
            this.MeterTestErrorLimit = pmConfig.MeterTestErrorLimits;
        }

        // CT limit uses the same fallback: if no preset matches, Custom is selected and
        // CtTestErrorLimit takes the raw number.
        if (!this.CtTestErrorLimits.SetValue(pmConfig.CtTestErrorLimits))
        {
            this.CtTestErrorLimits.SetValue(null);
            this.CtTestErrorLimit = pmConfig.CtTestErrorLimits;
        }

        // PT limit uses the same fallback: if no preset matches, Custom is selected and
        // PtTestErrorLimit takes the raw number.
        if (!this.PtTestErrorLimits.SetValue(pmConfig.PtTestErrorLimits))
        {
            this.PtTestErrorLimits.SetValue(null);
            this.PtTestErrorLimit = pmConfig.PtTestErrorLimits;
        }

        // A null mode string leaves that selection as it was. Any other text must be an exact
        // member name, or Enum.Parse throws and Load stops before the remaining fields are copied.
        if (pmConfig.MeasureModeV != null) this.MeasureModeV.Selection = Enum.Parse<MeasurementMode.Domain>(pmConfig.MeasureModeV);
        if (pmConfig.MeasureModeI != null) this.MeasureModeI.Selection = Enum.Parse<MeasurementMode.Domain>(pmConfig.MeasureModeI);
        if (pmConfig.MeasureModeP != null) this.MeasureModeP.Selection = Enum.Parse<MeasurementMode.Watt>(pmConfig.MeasureModeP);
        if (pmConfig.MeasureModeQ != null) this.MeasureModeQ.Selection = Enum.Parse<MeasurementMode.Var>(pmConfig.MeasureModeQ);
        if (pmConfig.MeasureModeS != null) this.MeasureModeS.Selection = Enum.Parse<MeasurementMode.Va>(pmConfig.MeasureModeS);
        if (pmConfig.MeasureModePF != null) this.MeasureModePF.Selection = Enum.Parse<MeasurementMode.PowerFactor>(pmConfig.MeasureModePF);

        // A null Language falls back to "en-US". Otherwise a new culture is built from the stored
        // name, for example "pt-BR", and its Name is written back by DoConfirm.
        this.Language.Selection = CultureInfo.CreateSpecificCulture(pmConfig?.Language ?? "en-US");

        // Both casts take the stored int as it is, and DoConfirm casts back to int, so the code
        // round-trips unchanged.
        this.MeteringType.Selection = (StandardsBody)pmConfig.MeteringType;
        this.BurdenMeasureLengthUnits.SetValue((WireLength)pmConfig.BurdenMeasureLengthUnits);

        // All other fields are copied by this helper. It must list the same fields as
        // StoreProperties_Generated.
        LoadProperties_Generated(pmConfig);
    }

    /// <summary>
    /// Loads the values from the pm
    /// </summary>
    public async Task LoadAsync()
    {
        // Runs the synchronous Load on a thread-pool thread so the instrument read does not block
        // the caller. Exceptions from Load surface when the returned task is awaited.
        await Task.Run(Load);
    }

    /// <summary>
    /// Copies every edited value into a configuration object and sends it to the instrument in one
    /// call, then returns empty event args. It runs synchronously under the saving dialog. It sends
    /// the view model's current state, which is the field defaults if Load never ran.
    /// </summary>
    protected override EventArgs DoConfirm()
    {
        using var x = this.dialogService.ShowTemporaryDialog(Strings.Dlg_SavingAnalyzerSettings, string.Empty);

        // Starting from original keeps configuration fields this view model does not map at their
        // loaded values. Without a prior load, a fresh configuration with its own defaults is
        // used.
        var pmConfig = original ?? new Pm3302Config();

        // The numeric limits are saved rather than the preset selections, so a custom value such
        // as 1.5 is sent exactly as typed.
        pmConfig.MeterTestErrorLimits = this.MeterTestErrorLimit;
        pmConfig.CtTestErrorLimits = this.CtTestErrorLimit;
        pmConfig.PtTestErrorLimits = this.PtTestErrorLimit;
        pmConfig.TabletMode = this.TabletMode;

        // Name gives the specific culture form, for example "fr-CA", which Load can rebuild with
        // CreateSpecificCulture.
        pmConfig.Language = this.Language.Selection.Name;
        pmConfig.MeteringType = (int)this.MeteringType.Selection;
        // Selection.Value holds a WireLength, which is cast back to the int the configuration
        // stores.
        pmConfig.BurdenMeasureLengthUnits = (int)this.BurdenMeasureLengthUnits.Selection.Value;

        // The member names written here are what Load parses back with Enum.Parse, so the mode
        // text round-trips. For example, Watt.Fundamental is stored as "Fundamental".
        pmConfig.MeasureModeV = this.MeasureModeV.Selection.ToString();
        pmConfig.MeasureModeI = this.MeasureModeI.Selection.ToString();
        pmConfig.MeasureModeP = this.MeasureModeP.Selection.ToString();
        pmConfig.MeasureModeQ = this.MeasureModeQ.Selection.ToString();
        pmConfig.MeasureModeS = this.MeasureModeS.Selection.ToString();
        pmConfig.MeasureModePF = this.MeasureModePF.Selection.ToString();

        // The remaining fields go through the mirror helper before the single send below, so the
        // instrument receives one complete configuration.
        StoreProperties_Generated(pmConfig);

        // The whole configuration is sent in one call. If it throws, the saving dialog is still
        // disposed by the using declaration.
        this.configProvider.Update3302Configuration(pmConfig);
        return EventArgs.Empty;
    }

    /// <summary>
    /// Plain values go straight to properties. Coded values go through SetValue or Selection, so
    /// the matching label is shown. Every line here has a mirror line in StoreProperties_Generated.
    /// A field added to only one side is either never shown or never saved.
    /// </summary>
    private void LoadProperties_Generated(Pm3302Config pmConfig)
    {
        this.SaveHarmonicsAfterMeterTest = pmConfig.SaveHarmonicsAfterMeterTest;
        this.SaveMeterTrendAfterMeterTest = pmConfig.SaveMeterTrendAfterMeterTest;
        this.SaveWaveformsAfterMeterTest = pmConfig.SaveWaveformsAfterMeterTest;
        // Matched by value rather than position: a stored 15 selects the third entry and a stored
        // 3 selects the first.
        this.DemandTestMeterInterval.SetValue(pmConfig.DemandTestMeterInterval);
        this.DemandTestView.SetValue(pmConfig.DemandTestView);
        this.OverallTestWorkflow = pmConfig.OverallTestWorkflow;
        // ItemSelect lists take the raw value as the selection, with no label lookup.
        this.HarmonicsViewMaxCount.Selection = pmConfig.HarmonicsViewMaxCount;
        this.HarmonicsMinThreshold = pmConfig.HarmonicsMinThreshold;
        this.SysCalculationType.SetValue(pmConfig.SysCalculationType);
        this.PulseOutputMode.SetValue(pmConfig.PulseOutputMode);
        this.DemandTestView.SetValue(pmConfig.DemandTestView);
        this.Backlight.Selection = pmConfig.Backlight;
        this.EnableAudioFeedback = pmConfig.EnableAudioFeedback;
        this.IntervalTimeBase.Selection = pmConfig.IntervalTimeBase;
        this.MeterBeepVolume.Selection = pmConfig.MeterBeepVolume;
        this.PauseAfterEachStep = pmConfig.PauseAfterEachStep;
        this.AccuracyParallelogram.SetValue(pmConfig.AccuracyParallelogram);
        this.CtDisplayAbsoluteData.SetValue(pmConfig.CtDisplayAbsoluteData);
        this.EnableCtPtPassFail = pmConfig.EnableCtPtPassFail;
        this.ArithmeticVectorToggleInMeterTest = pmConfig.ArithmeticVectorToggleInMeterTest;
        this.BurdenMeasureDiameterUnits.SetValue(pmConfig.BurdenMeasureDiameterUnits);
        this.CustomerLoadRestartWithLastPulses = pmConfig.CustomerLoadRestartWithLastPulses;
        // Colour codes run from 0 to 7. For example, a stored 5 selects Orange in whichever phase
        // list receives it.
        this.GraphicColorPhaseA.SetValue(pmConfig.GraphicColorPhaseA);
        this.GraphicColorPhaseB.SetValue(pmConfig.GraphicColorPhaseB);
        this.GraphicColorPhaseC.SetValue(pmConfig.GraphicColorPhaseC);
        this.LeadLagAngleOptions.SetValue(pmConfig.LeadLagAngleOptions);
        this.MeteringPulseConstants.SetValue(pmConfig.MeteringPulseConstants);
        this.PercentErrorOrRegistration.SetValue(pmConfig.PercentErrorOrRegistration);
        this.PhaseDifference.SetValue(pmConfig.PhaseDifference);
        // Plain int copied as it is; no selection list is involved.
        this.RegisterTestErrorLimit = pmConfig.RegisterTestErrorLimit;
        this.SystemFrequency.Selection = pmConfig.SystemFrequency;
        this.VectorClockPosition.SetValue(pmConfig.VectorClockPosition);
        // The Uts text fields are copied one to one. Their names combine a group number from 1 to
        // 20 with a final digit from 1 to 3, sixty fields in all. The same set is written back in
        // StoreProperties_Generated.
        this.Uts11 = pmConfig.Uts11;
        this.Uts12 = pmConfig.Uts12;
        this.Uts13 = pmConfig.Uts13;
        this.Uts21 = pmConfig.Uts21;
        this.Uts22 = pmConfig.Uts22;
        this.Uts23 = pmConfig.Uts23;
        this.Uts31 = pmConfig.Uts31;
        this.Uts32 = pmConfig.Uts32;
        this.Uts33 = pmConfig.Uts33;
        this.Uts41 = pmConfig.Uts41;
        this.Uts42 = pmConfig.Uts42;
        this.Uts43 = pmConfig.Uts43;
        this.Uts51 = pmConfig.Uts51;
        this.Uts52 = pmConfig.Uts52;
        this.Uts53 = pmConfig.Uts53;
        this.Uts61 = pmConfig.Uts61;
        this.Uts62 = pmConfig.Uts62;
        this.Uts63 = pmConfig.Uts63;
        this.Uts71 = pmConfig.Uts71;
        this.Uts72 = pmConfig.Uts72;
        this.Uts73 = pmConfig.Uts73;
        this.Uts81 = pmConfig.Uts81;
        this.Uts82 = pmConfig.Uts82;
        this.Uts83 = pmConfig.Uts83;
        this.Uts91 = pmConfig.Uts91;
        this.Uts92 = pmConfig.Uts92;
        this.Uts93 = pmConfig.Uts93;
        this.Uts101 = pmConfig.Uts101;
        this.Uts102 = pmConfig.Uts102;
        this.Uts103 = pmConfig.Uts103;
        this.Uts111 = pmConfig.Uts111;
        this.Uts112 = pmConfig.Uts112;
        this.Uts113 = pmConfig.Uts113;
        this.Uts121 = pmConfig.Uts121;
        this.Uts122 = pmConfig.Uts122;
        this.Uts123 = pmConfig.Uts123;
        this.Uts131 = pmConfig.Uts131;
        this.Uts132 = pmConfig.Uts132;
        this.Uts133 = pmConfig.Uts133;
        this.Uts141 = pmConfig.Uts141;
        this.Uts142 = pmConfig.Uts142;
        this.Uts143 = pmConfig.Uts143;
        this.Uts151 = pmConfig.Uts151;
        this.Uts152 = pmConfig.Uts152;
        this.Uts153 = pmConfig.Uts153;
        this.Uts161 = pmConfig.Uts161;
        this.Uts162 = pmConfig.Uts162;
        this.Uts163 = pmConfig.Uts163;
        this.Uts171 = pmConfig.Uts171;
        this.Uts172 = pmConfig.Uts172;
        this.Uts173 = pmConfig.Uts173;
        this.Uts181 = pmConfig.Uts181;
        this.Uts182 = pmConfig.Uts182;
        this.Uts183 = pmConfig.Uts183;
        this.Uts191 = pmConfig.Uts191;
        this.Uts192 = pmConfig.Uts192;
        this.Uts193 = pmConfig.Uts193;
        this.Uts201 = pmConfig.Uts201;
        this.Uts202 = pmConfig.Uts202;
        this.Uts203 = pmConfig.Uts203;
        // Sixty free-text user fields are copied one to one, numbered 1 to 60 on both sides.
        this.UserField1 = pmConfig.UserField1;
        this.UserField2 = pmConfig.UserField2;
        this.UserField3 = pmConfig.UserField3;
        this.UserField4 = pmConfig.UserField4;
        this.UserField5 = pmConfig.UserField5;
        this.UserField6 = pmConfig.UserField6;
        this.UserField7 = pmConfig.UserField7;
        this.UserField8 = pmConfig.UserField8;
        this.UserField9 = pmConfig.UserField9;
        this.UserField10 = pmConfig.UserField10;
        this.UserField11 = pmConfig.UserField11;
        this.UserField12 = pmConfig.UserField12;
        this.UserField13 = pmConfig.UserField13;
        this.UserField14 = pmConfig.UserField14;
        this.UserField15 = pmConfig.UserField15;
        this.UserField16 = pmConfig.UserField16;
        this.UserField17 = pmConfig.UserField17;
        this.UserField18 = pmConfig.UserField18;
        this.UserField19 = pmConfig.UserField19;
        this.UserField20 = pmConfig.UserField20;
        this.UserField21 = pmConfig.UserField21;
        this.UserField22 = pmConfig.UserField22;
        this.UserField23 = pmConfig.UserField23;
        this.UserField24 = pmConfig.UserField24;
        this.UserField25 = pmConfig.UserField25;
        this.UserField26 = pmConfig.UserField26;
        this.UserField27 = pmConfig.UserField27;
        this.UserField28 = pmConfig.UserField28;
        this.UserField29 = pmConfig.UserField29;
        this.UserField30 = pmConfig.UserField30;
        this.UserField31 = pmConfig.UserField31;
        this.UserField32 = pmConfig.UserField32;
        this.UserField33 = pmConfig.UserField33;
        this.UserField34 = pmConfig.UserField34;
        this.UserField35 = pmConfig.UserField35;
        this.UserField36 = pmConfig.UserField36;
        this.UserField37 = pmConfig.UserField37;
        this.UserField38 = pmConfig.UserField38;
        this.UserField39 = pmConfig.UserField39;
        this.UserField40 = pmConfig.UserField40;
        this.UserField41 = pmConfig.UserField41;
        this.UserField42 = pmConfig.UserField42;
        this.UserField43 = pmConfig.UserField43;
        this.UserField44 = pmConfig.UserField44;
        this.UserField45 = pmConfig.UserField45;
        this.UserField46 = pmConfig.UserField46;
        this.UserField47 = pmConfig.UserField47;
        this.UserField48 = pmConfig.UserField48;
        this.UserField49 = pmConfig.UserField49;
        this.UserField50 = pmConfig.UserField50;
        this.UserField51 = pmConfig.UserField51;
        this.UserField52 = pmConfig.UserField52;
        this.UserField53 = pmConfig.UserField53;
        this.UserField54 = pmConfig.UserField54;
        this.UserField55 = pmConfig.UserField55;
        this.UserField56 = pmConfig.UserField56;
        this.UserField57 = pmConfig.UserField57;
        this.UserField58 = pmConfig.UserField58;
        this.UserField59 = pmConfig.UserField59;
        this.UserField60 = pmConfig.UserField60;
    }

    /// <summary>
    /// Writes the bindable state back into the configuration, mirroring LoadProperties_Generated
    /// field for field. Selection lists contribute Selection.Value, the stored code rather than the
    /// label. ItemSelect lists and plain properties contribute their values directly.
    /// </summary>
    private void StoreProperties_Generated(Pm3302Config pmConfig)
    {
        pmConfig.SaveHarmonicsAfterMeterTest = this.SaveHarmonicsAfterMeterTest;
        pmConfig.SaveMeterTrendAfterMeterTest = this.SaveMeterTrendAfterMeterTest;
        pmConfig.SaveWaveformsAfterMeterTest = this.SaveWaveformsAfterMeterTest;
        // Selection.Value is the code paired with the chosen label, for example 15 for the third
        // demand interval, not the label text.
        pmConfig.DemandTestMeterInterval = this.DemandTestMeterInterval.Selection.Value;
        pmConfig.DemandTestView = this.DemandTestView.Selection.Value;
        pmConfig.OverallTestWorkflow = this.OverallTestWorkflow;
        pmConfig.HarmonicsViewMaxCount = this.HarmonicsViewMaxCount.Selection;
        pmConfig.HarmonicsMinThreshold = this.HarmonicsMinThreshold;
        pmConfig.SysCalculationType = this.SysCalculationType.Selection.Value;
        pmConfig.PulseOutputMode = this.PulseOutputMode.Selection.Value;
        pmConfig.DemandTestView = this.DemandTestView.Selection.Value;
        pmConfig.Backlight = this.Backlight.Selection;
        pmConfig.EnableAudioFeedback = this.EnableAudioFeedback;
        pmConfig.IntervalTimeBase = this.IntervalTimeBase.Selection;
        pmConfig.MeterBeepVolume = this.MeterBeepVolume.Selection;
        pmConfig.PauseAfterEachStep = this.PauseAfterEachStep;
        pmConfig.AccuracyParallelogram = this.AccuracyParallelogram.Selection.Value;
        pmConfig.CtDisplayAbsoluteData = this.CtDisplayAbsoluteData.Selection.Value;
        pmConfig.EnableCtPtPassFail = this.EnableCtPtPassFail;
        pmConfig.ArithmeticVectorToggleInMeterTest = this.ArithmeticVectorToggleInMeterTest;
        pmConfig.BurdenMeasureDiameterUnits = this.BurdenMeasureDiameterUnits.Selection.Value;
        pmConfig.CustomerLoadRestartWithLastPulses = this.CustomerLoadRestartWithLastPulses;
        // Each phase writes the code from its own colour list, so the three colour settings are
        // saved independently of one another.
        pmConfig.GraphicColorPhaseA = this.GraphicColorPhaseA.Selection.Value;
        pmConfig.GraphicColorPhaseB = this.GraphicColorPhaseB.Selection.Value;
        pmConfig.GraphicColorPhaseC = this.GraphicColorPhaseC.Selection.Value;
        pmConfig.LeadLagAngleOptions = this.LeadLagAngleOptions.Selection.Value;
        pmConfig.MeteringPulseConstants = this.MeteringPulseConstants.Selection.Value;
        pmConfig.PercentErrorOrRegistration = this.PercentErrorOrRegistration.Selection.Value;
        pmConfig.PhaseDifference = this.PhaseDifference.Selection.Value;
        pmConfig.RegisterTestErrorLimit = this.RegisterTestErrorLimit;
        pmConfig.SystemFrequency = this.SystemFrequency.Selection;
        pmConfig.VectorClockPosition = this.VectorClockPosition.Selection.Value;
        // Uts text goes back one to one, in the same order it was loaded.
        pmConfig.Uts11 = this.Uts11;
        pmConfig.Uts12 = this.Uts12;
        pmConfig.Uts13 = this.Uts13;
        pmConfig.Uts21 = this.Uts21;
        pmConfig.Uts22 = this.Uts22;
        pmConfig.Uts23 = this.Uts23;
        pmConfig.Uts31 = this.Uts31;
        pmConfig.Uts32 = this.Uts32;
        pmConfig.Uts33 = this.Uts33;
        pmConfig.Uts41 = this.Uts41;
        pmConfig.Uts42 = this.Uts42;
        pmConfig.Uts43 = this.Uts43;
        pmConfig.Uts51 = this.Uts51;
        pmConfig.Uts52 = this.Uts52;
        pmConfig.Uts53 = this.Uts53;
        pmConfig.Uts61 = this.Uts61;
        pmConfig.Uts62 = this.Uts62;
        pmConfig.Uts63 = this.Uts63;
        pmConfig.Uts71 = this.Uts71;
        pmConfig.Uts72 = this.Uts72;
        pmConfig.Uts73 = this.Uts73;
        pmConfig.Uts81 = this.Uts81;
        pmConfig.Uts82 = this.Uts82;
        pmConfig.Uts83 = this.Uts83;
        pmConfig.Uts91 = this.Uts91;
        pmConfig.Uts92 = this.Uts92;
        pmConfig.Uts93 = this.Uts93;
        pmConfig.Uts101 = this.Uts101;
        pmConfig.Uts102 = this.Uts102;
        pmConfig.Uts103 = this.Uts103;
        pmConfig.Uts111 = this.Uts111;
        pmConfig.Uts112 = this.Uts112;
        pmConfig.Uts113 = this.Uts113;
        pmConfig.Uts121 = this.Uts121;
        pmConfig.Uts122 = this.Uts122;
        pmConfig.Uts123 = this.Uts123;
        pmConfig.Uts131 = this.Uts131;
        pmConfig.Uts132 = this.Uts132;
        pmConfig.Uts133 = this.Uts133;
        pmConfig.Uts141 = this.Uts141;
        pmConfig.Uts142 = this.Uts142;
        pmConfig.Uts143 = this.Uts143;
        pmConfig.Uts151 = this.Uts151;
        pmConfig.Uts152 = this.Uts152;
        pmConfig.Uts153 = this.Uts153;
        pmConfig.Uts161 = this.Uts161;
        pmConfig.Uts162 = this.Uts162;
        pmConfig.Uts163 = this.Uts163;
        pmConfig.Uts171 = this.Uts171;
        pmConfig.Uts172 = this.Uts172;
        pmConfig.Uts173 = this.Uts173;
        pmConfig.Uts181 = this.Uts181;
        pmConfig.Uts182 = this.Uts182;
        pmConfig.Uts183 = this.Uts183;
        pmConfig.Uts191 = this.Uts191;
        pmConfig.Uts192 = this.Uts192;
        pmConfig.Uts193 = this.Uts193;
        pmConfig.Uts201 = this.Uts201;
        pmConfig.Uts202 = this.Uts202;
        pmConfig.Uts203 = this.Uts203;
        // User fields go back one to one; whatever text is bound at confirm time is sent.
        pmConfig.UserField1 = this.UserField1;
        pmConfig.UserField2 = this.UserField2;
        pmConfig.UserField3 = this.UserField3;
        pmConfig.UserField4 = this.UserField4;
        pmConfig.UserField5 = this.UserField5;
        pmConfig.UserField6 = this.UserField6;
        pmConfig.UserField7 = this.UserField7;
        pmConfig.UserField8 = this.UserField8;
        pmConfig.UserField9 = this.UserField9;
        pmConfig.UserField10 = this.UserField10;
        pmConfig.UserField11 = this.UserField11;
        pmConfig.UserField12 = this.UserField12;
        pmConfig.UserField13 = this.UserField13;
        pmConfig.UserField14 = this.UserField14;
        pmConfig.UserField15 = this.UserField15;
        pmConfig.UserField16 = this.UserField16;
        pmConfig.UserField17 = this.UserField17;
        pmConfig.UserField18 = this.UserField18;
        pmConfig.UserField19 = this.UserField19;
        pmConfig.UserField20 = this.UserField20;
        pmConfig.UserField21 = this.UserField21;
        pmConfig.UserField22 = this.UserField22;
        pmConfig.UserField23 = this.UserField23;
        pmConfig.UserField24 = this.UserField24;
        pmConfig.UserField25 = this.UserField25;
        pmConfig.UserField26 = this.UserField26;
        pmConfig.UserField27 = this.UserField27;
        pmConfig.UserField28 = this.UserField28;
        pmConfig.UserField29 = this.UserField29;
        pmConfig.UserField30 = this.UserField30;
        pmConfig.UserField31 = this.UserField31;
        pmConfig.UserField32 = this.UserField32;
        pmConfig.UserField33 = this.UserField33;
        pmConfig.UserField34 = this.UserField34;
        pmConfig.UserField35 = this.UserField35;
        pmConfig.UserField36 = this.UserField36;
        pmConfig.UserField37 = this.UserField37;
        pmConfig.UserField38 = this.UserField38;
        pmConfig.UserField39 = this.UserField39;
        pmConfig.UserField40 = this.UserField40;
        pmConfig.UserField41 = this.UserField41;
        pmConfig.UserField42 = this.UserField42;
        pmConfig.UserField43 = this.UserField43;
        pmConfig.UserField44 = this.UserField44;
        pmConfig.UserField45 = this.UserField45;
        pmConfig.UserField46 = this.UserField46;
        pmConfig.UserField47 = this.UserField47;
        pmConfig.UserField48 = this.UserField48;
        pmConfig.UserField49 = this.UserField49;
        pmConfig.UserField50 = this.UserField50;
        pmConfig.UserField51 = this.UserField51;
        pmConfig.UserField52 = this.UserField52;
        pmConfig.UserField53 = this.UserField53;
        pmConfig.UserField54 = this.UserField54;
        pmConfig.UserField55 = this.UserField55;
        pmConfig.UserField56 = this.UserField56;
        pmConfig.UserField57 = this.UserField57;
        pmConfig.UserField58 = this.UserField58;
        pmConfig.UserField59 = this.UserField59;
        pmConfig.UserField60 = this.UserField60;
    }

    #region Properties

    /// <summary>
    /// Field defaults hold until Load runs, and are sent as they are if the dialog is confirmed
    /// without loading. Each error limit starts at 1, matching the first preset.
    /// </summary>
    private double meterTestErrorLimit = 1d;
    private double ctTestErrorLimit = 1d;
    private double ptTestErrorLimit = 1d;
    private bool saveHarmonicsAfterMeterTest = true;
    private bool saveMeterTrendAfterMeterTest = true;
    private bool saveWaveformsAfterMeterTest = true;
    private bool overallTestWorkflow = true;
    /// <summary>
    /// Default minimum harmonic threshold of 0.01, replaced by the instrument's value on load and
    /// written back on confirm.
    /// </summary>
    private double harmonicsMinThreshold = 0.01;
    private int outputKh = 10;
    private bool pauseAfterEachStep = true;
    private bool enableAudioFeedback = true;
    private bool enableCtPtPassFail = true;
    private bool arithmeticVectorToggleInMeterTest = true;
    private bool customerLoadRestartWithLastPulses;
    private bool tabletMode;
    /// <summary>
    /// Default register test limit of 10. It is an int, unlike the three double test limits above,
    /// and has no preset list.
    /// </summary>
    private int registerTestErrorLimit = 10;

    /// <summary>
    /// Each setter hands its backing field by reference and its own name to SetProperty, so
    /// bindings learn which property changed. The three limits are set both by the preset handlers
    /// and by Load.
    /// </summary>
    public double MeterTestErrorLimit { get => meterTestErrorLimit; set => SetProperty(ref meterTestErrorLimit, value, nameof(MeterTestErrorLimit)); }
    public double CtTestErrorLimit { get => ctTestErrorLimit; set => SetProperty(ref ctTestErrorLimit, value, nameof(CtTestErrorLimit)); }
    public double PtTestErrorLimit { get => ptTestErrorLimit; set => SetProperty(ref ptTestErrorLimit, value, nameof(PtTestErrorLimit)); }
    public bool SaveHarmonicsAfterMeterTest { get => saveHarmonicsAfterMeterTest; set => SetProperty(ref saveHarmonicsAfterMeterTest, value, nameof(SaveHarmonicsAfterMeterTest)); }
    public bool SaveMeterTrendAfterMeterTest { get => saveMeterTrendAfterMeterTest; set => SetProperty(ref saveMeterTrendAfterMeterTest, value, nameof(SaveMeterTrendAfterMeterTest)); }
    public bool SaveWaveformsAfterMeterTest { get => saveWaveformsAfterMeterTest; set => SetProperty(ref saveWaveformsAfterMeterTest, value, nameof(SaveWaveformsAfterMeterTest)); }
    public bool OverallTestWorkflow { get => overallTestWorkflow; set => SetProperty(ref overallTestWorkflow, value, nameof(OverallTestWorkflow)); }
    public double HarmonicsMinThreshold { get => harmonicsMinThreshold; set => SetProperty(ref harmonicsMinThreshold, value, nameof(HarmonicsMinThreshold)); }
    public int OutputKh { get => outputKh; set => SetProperty(ref outputKh, value, nameof(OutputKh)); }
    public bool PauseAfterEachStep { get => pauseAfterEachStep; set => SetProperty(ref pauseAfterEachStep, value, nameof(PauseAfterEachStep)); }
    public bool EnableAudioFeedback { get => enableAudioFeedback; set => SetProperty(ref enableAudioFeedback, value, nameof(EnableAudioFeedback)); }
    public bool EnableCtPtPassFail { get => enableCtPtPassFail; set => SetProperty(ref enableCtPtPassFail, value, nameof(EnableCtPtPassFail)); }
    public bool ArithmeticVectorToggleInMeterTest { get => arithmeticVectorToggleInMeterTest; set => SetProperty(ref arithmeticVectorToggleInMeterTest, value, nameof(ArithmeticVectorToggleInMeterTest)); }
    public bool CustomerLoadRestartWithLastPulses { get => customerLoadRestartWithLastPulses; set => SetProperty(ref customerLoadRestartWithLastPulses, value, nameof(CustomerLoadRestartWithLastPulses)); }
    /// <summary>
    /// Tablet mode is loaded and saved directly in Load and DoConfirm, not through the mirror
    /// helpers.
    /// </summary>
    public bool TabletMode { get => tabletMode; set => SetProperty(ref tabletMode, value, nameof(TabletMode)); }
    public int RegisterTestErrorLimit { get => registerTestErrorLimit; set => SetProperty(ref registerTestErrorLimit, value, nameof(RegisterTestErrorLimit)); }

    /// <summary>
    /// The Uts fields start as empty strings, so bindings have text before Load copies the
    /// instrument's values.
    /// </summary>
    private string uts11 = string.Empty;
    private string uts12 = string.Empty;
    private string uts13 = string.Empty;
    private string uts21 = string.Empty;
    private string uts22 = string.Empty;
    private string uts23 = string.Empty;
    private string uts31 = string.Empty;
    private string uts32 = string.Empty;
    private string uts33 = string.Empty;
    private string uts41 = string.Empty;
    private string uts42 = string.Empty;
    private string uts43 = string.Empty;
    private string uts51 = string.Empty;
    private string uts52 = string.Empty;
    private string uts53 = string.Empty;
    private string uts61 = string.Empty;
    private string uts62 = string.Empty;
    private string uts63 = string.Empty;
    private string uts71 = string.Empty;
    private string uts72 = string.Empty;
    private string uts73 = string.Empty;
    private string uts81 = string.Empty;
    private string uts82 = string.Empty;
    private string uts83 = string.Empty;
    private string uts91 = string.Empty;
    private string uts92 = string.Empty;
    private string uts93 = string.Empty;
    private string uts101 = string.Empty;
    private string uts102 = string.Empty;
    private string uts103 = string.Empty;
    private string uts111 = string.Empty;
    private string uts112 = string.Empty;
    private string uts113 = string.Empty;
    private string uts121 = string.Empty;
    private string uts122 = string.Empty;
    private string uts123 = string.Empty;
    private string uts131 = string.Empty;
    private string uts132 = string.Empty;
    private string uts133 = string.Empty;
    private string uts141 = string.Empty;
    private string uts142 = string.Empty;
    private string uts143 = string.Empty;
    private string uts151 = string.Empty;
    private string uts152 = string.Empty;
    private string uts153 = string.Empty;
    private string uts161 = string.Empty;
    private string uts162 = string.Empty;
    private string uts163 = string.Empty;
    private string uts171 = string.Empty;
    private string uts172 = string.Empty;
    private string uts173 = string.Empty;
    private string uts181 = string.Empty;
    private string uts182 = string.Empty;
    private string uts183 = string.Empty;
    private string uts191 = string.Empty;
    private string uts192 = string.Empty;
    private string uts193 = string.Empty;
    private string uts201 = string.Empty;
    private string uts202 = string.Empty;
    private string uts203 = string.Empty;

    /// <summary>
    /// Bindable Uts properties, each raising change notification under its own name.
    /// </summary>
    public string Uts11 { get => uts11; set => SetProperty(ref uts11, value, nameof(Uts11)); }
    public string Uts12 { get => uts12; set => SetProperty(ref uts12, value, nameof(Uts12)); }
    public string Uts13 { get => uts13; set => SetProperty(ref uts13, value, nameof(Uts13)); }
    public string Uts21 { get => uts21; set => SetProperty(ref uts21, value, nameof(Uts21)); }
    public string Uts22 { get => uts22; set => SetProperty(ref uts22, value, nameof(Uts22)); }
    public string Uts23 { get => uts23; set => SetProperty(ref uts23, value, nameof(Uts23)); }
    public string Uts31 { get => uts31; set => SetProperty(ref uts31, value, nameof(Uts31)); }
    public string Uts32 { get => uts32; set => SetProperty(ref uts32, value, nameof(Uts32)); }
    public string Uts33 { get => uts33; set => SetProperty(ref uts33, value, nameof(Uts33)); }
    public string Uts41 { get => uts41; set => SetProperty(ref uts41, value, nameof(Uts41)); }
    public string Uts42 { get => uts42; set => SetProperty(ref uts42, value, nameof(Uts42)); }
    public string Uts43 { get => uts43; set => SetProperty(ref uts43, value, nameof(Uts43)); }
    public string Uts51 { get => uts51; set => SetProperty(ref uts51, value, nameof(Uts51)); }
    public string Uts52 { get => uts52; set => SetProperty(ref uts52, value, nameof(Uts52)); }
    public string Uts53 { get => uts53; set => SetProperty(ref uts53, value, nameof(Uts53)); }
    public string Uts61 { get => uts61; set => SetProperty(ref uts61, value, nameof(Uts61)); }
    public string Uts62 { get => uts62; set => SetProperty(ref uts62, value, nameof(Uts62)); }
    public string Uts63 { get => uts63; set => SetProperty(ref uts63, value, nameof(Uts63)); }
    public string Uts71 { get => uts71; set => SetProperty(ref uts71, value, nameof(Uts71)); }
    public string Uts72 { get => uts72; set => SetProperty(ref uts72, value, nameof(Uts72)); }
    public string Uts73 { get => uts73; set => SetProperty(ref uts73, value, nameof(Uts73)); }
    public string Uts81 { get => uts81; set => SetProperty(ref uts81, value, nameof(Uts81)); }
    public string Uts82 { get => uts82; set => SetProperty(ref uts82, value, nameof(Uts82)); }
    public string Uts83 { get => uts83; set => SetProperty(ref uts83, value, nameof(Uts83)); }
    public string Uts91 { get => uts91; set => SetProperty(ref uts91, value, nameof(Uts91)); }
    public string Uts92 { get => uts92; set => SetProperty(ref uts92, value, nameof(Uts92)); }
    public string Uts93 { get => uts93; set => SetProperty(ref uts93, value, nameof(Uts93)); }
    public string Uts101 { get => uts101; set => SetProperty(ref uts101, value, nameof(Uts101)); }
    public string Uts102 { get => uts102; set => SetProperty(ref uts102, value, nameof(Uts102)); }
    public string Uts103 { get => uts103; set => SetProperty(ref uts103, value, nameof(Uts103)); }
    public string Uts111 { get => uts111; set => SetProperty(ref uts111, value, nameof(Uts111)); }
    public string Uts112 { get => uts112; set => SetProperty(ref uts112, value, nameof(Uts112)); }
    public string Uts113 { get => uts113; set => SetProperty(ref uts113, value, nameof(Uts113)); }
    public string Uts121 { get => uts121; set => SetProperty(ref uts121, value, nameof(Uts121)); }
    public string Uts122 { get => uts122; set => SetProperty(ref uts122, value, nameof(Uts122)); }
    public string Uts123 { get => uts123; set => SetProperty(ref uts123, value, nameof(Uts123)); }
    public string Uts131 { get => uts131; set => SetProperty(ref uts131, value, nameof(Uts131)); }
    public string Uts132 { get => uts132; set => SetProperty(ref uts132, value, nameof(Uts132)); }
    public string Uts133 { get => uts133; set => SetProperty(ref uts133, value, nameof(Uts133)); }
    public string Uts141 { get => uts141; set => SetProperty(ref uts141, value, nameof(Uts141)); }
    public string Uts142 { get => uts142; set => SetProperty(ref uts142, value, nameof(Uts142)); }
    public string Uts143 { get => uts143; set => SetProperty(ref uts143, value, nameof(Uts143)); }
    public string Uts151 { get => uts151; set => SetProperty(ref uts151, value, nameof(Uts151)); }
    public string Uts152 { get => uts152; set => SetProperty(ref uts152, value, nameof(Uts152)); }
    public string Uts153 { get => uts153; set => SetProperty(ref uts153, value, nameof(Uts153)); }
    public string Uts161 { get => uts161; set => SetProperty(ref uts161, value, nameof(Uts161)); }
    public string Uts162 { get => uts162; set => SetProperty(ref uts162, value, nameof(Uts162)); }
    public string Uts163 { get => uts163; set => SetProperty(ref uts163, value, nameof(Uts163)); }
    public string Uts171 { get => uts171; set => SetProperty(ref uts171, value, nameof(Uts171)); }
    public string Uts172 { get => uts172; set => SetProperty(ref uts172, value, nameof(Uts172)); }
    public string Uts173 { get => uts173; set => SetProperty(ref uts173, value, nameof(Uts173)); }
    public string Uts181 { get => uts181; set => SetProperty(ref uts181, value, nameof(Uts181)); }
    public string Uts182 { get => uts182; set => SetProperty(ref uts182, value, nameof(Uts182)); }
    public string Uts183 { get => uts183; set => SetProperty(ref uts183, value, nameof(Uts183)); }
    public string Uts191 { get => uts191; set => SetProperty(ref uts191, value, nameof(Uts191)); }
    public string Uts192 { get => uts192; set => SetProperty(ref uts192, value, nameof(Uts192)); }
    public string Uts193 { get => uts193; set => SetProperty(ref uts193, value, nameof(Uts193)); }
    public string Uts201 { get => uts201; set => SetProperty(ref uts201, value, nameof(Uts201)); }
    public string Uts202 { get => uts202; set => SetProperty(ref uts202, value, nameof(Uts202)); }
    public string Uts203 { get => uts203; set => SetProperty(ref uts203, value, nameof(Uts203)); }

    /// <summary>
    /// The sixty user fields also start as empty strings until Load replaces them.
    /// </summary>
    private string userField1 = string.Empty;
    private string userField2 = string.Empty;
    private string userField3 = string.Empty;
    private string userField4 = string.Empty;
    private string userField5 = string.Empty;
    private string userField6 = string.Empty;
    private string userField7 = string.Empty;
    private string userField8 = string.Empty;
    private string userField9 = string.Empty;
    private string userField10 = string.Empty;
    private string userField11 = string.Empty;
    private string userField12 = string.Empty;
    private string userField13 = string.Empty;
    private string userField14 = string.Empty;
    private string userField15 = string.Empty;
    private string userField16 = string.Empty;
    private string userField17 = string.Empty;
    private string userField18 = string.Empty;
    private string userField19 = string.Empty;
    private string userField20 = string.Empty;
    private string userField21 = string.Empty;
    private string userField22 = string.Empty;
    private string userField23 = string.Empty;
    private string userField24 = string.Empty;
    private string userField25 = string.Empty;
    private string userField26 = string.Empty;
    private string userField27 = string.Empty;
    private string userField28 = string.Empty;
    private string userField29 = string.Empty;
    private string userField30 = string.Empty;
    private string userField31 = string.Empty;
    private string userField32 = string.Empty;
    private string userField33 = string.Empty;
    private string userField34 = string.Empty;
    private string userField35 = string.Empty;
    private string userField36 = string.Empty;
    private string userField37 = string.Empty;
    private string userField38 = string.Empty;
    private string userField39 = string.Empty;
    private string userField40 = string.Empty;
    private string userField41 = string.Empty;
    private string userField42 = string.Empty;
    private string userField43 = string.Empty;
    private string userField44 = string.Empty;
    private string userField45 = string.Empty;
    private string userField46 = string.Empty;
    private string userField47 = string.Empty;
    private string userField48 = string.Empty;
    private string userField49 = string.Empty;
    private string userField50 = string.Empty;
    private string userField51 = string.Empty;
    private string userField52 = string.Empty;
    private string userField53 = string.Empty;
    private string userField54 = string.Empty;
    private string userField55 = string.Empty;
    private string userField56 = string.Empty;
    private string userField57 = string.Empty;
    private string userField58 = string.Empty;
    private string userField59 = string.Empty;
    private string userField60 = string.Empty;

    /// <summary>
    /// Bindable user fields, written by LoadProperties_Generated and read by
    /// StoreProperties_Generated.
    /// </summary>
    public string UserField1 { get => userField1; set => SetProperty(ref userField1, value, nameof(UserField1)); }
    public string UserField2 { get => userField2; set => SetProperty(ref userField2, value, nameof(UserField2)); }
    public string UserField3 { get => userField3; set => SetProperty(ref userField3, value, nameof(UserField3)); }
    public string UserField4 { get => userField4; set => SetProperty(ref userField4, value, nameof(UserField4)); }
    public string UserField5 { get => userField5; set => SetProperty(ref userField5, value, nameof(UserField5)); }
    public string UserField6 { get => userField6; set => SetProperty(ref userField6, value, nameof(UserField6)); }
    public string UserField7 { get => userField7; set => SetProperty(ref userField7, value, nameof(UserField7)); }
    public string UserField8 { get => userField8; set => SetProperty(ref userField8, value, nameof(UserField8)); }
    public string UserField9 { get => userField9; set => SetProperty(ref userField9, value, nameof(UserField9)); }
    public string UserField10 { get => userField10; set => SetProperty(ref userField10, value, nameof(UserField10)); }
    public string UserField11 { get => userField11; set => SetProperty(ref userField11, value, nameof(UserField11)); }
    public string UserField12 { get => userField12; set => SetProperty(ref userField12, value, nameof(UserField12)); }
    public string UserField13 { get => userField13; set => SetProperty(ref userField13, value, nameof(UserField13)); }
    public string UserField14 { get => userField14; set => SetProperty(ref userField14, value, nameof(UserField14)); }
    public string UserField15 { get => userField15; set => SetProperty(ref userField15, value, nameof(UserField15)); }
    public string UserField16 { get => userField16; set => SetProperty(ref userField16, value, nameof(UserField16)); }
    public string UserField17 { get => userField17; set => SetProperty(ref userField17, value, nameof(UserField17)); }
    public string UserField18 { get => userField18; set => SetProperty(ref userField18, value, nameof(UserField18)); }
    public string UserField19 { get => userField19; set => SetProperty(ref userField19, value, nameof(UserField19)); }
    public string UserField20 { get => userField20; set => SetProperty(ref userField20, value, nameof(UserField20)); }
    public string UserField21 { get => userField21; set => SetProperty(ref userField21, value, nameof(UserField21)); }
    public string UserField22 { get => userField22; set => SetProperty(ref userField22, value, nameof(UserField22)); }
    public string UserField23 { get => userField23; set => SetProperty(ref userField23, value, nameof(UserField23)); }
    public string UserField24 { get => userField24; set => SetProperty(ref userField24, value, nameof(UserField24)); }
    public string UserField25 { get => userField25; set => SetProperty(ref userField25, value, nameof(UserField25)); }
    public string UserField26 { get => userField26; set => SetProperty(ref userField26, value, nameof(UserField26)); }
    public string UserField27 { get => userField27; set => SetProperty(ref userField27, value, nameof(UserField27)); }
    public string UserField28 { get => userField28; set => SetProperty(ref userField28, value, nameof(UserField28)); }
    public string UserField29 { get => userField29; set => SetProperty(ref userField29, value, nameof(UserField29)); }
    public string UserField30 { get => userField30; set => SetProperty(ref userField30, value, nameof(UserField30)); }
    public string UserField31 { get => userField31; set => SetProperty(ref userField31, value, nameof(UserField31)); }
    public string UserField32 { get => userField32; set => SetProperty(ref userField32, value, nameof(UserField32)); }
    public string UserField33 { get => userField33; set => SetProperty(ref userField33, value, nameof(UserField33)); }
    public string UserField34 { get => userField34; set => SetProperty(ref userField34, value, nameof(UserField34)); }
    public string UserField35 { get => userField35; set => SetProperty(ref userField35, value, nameof(UserField35)); }
    public string UserField36 { get => userField36; set => SetProperty(ref userField36, value, nameof(UserField36)); }
    public string UserField37 { get => userField37; set => SetProperty(ref userField37, value, nameof(UserField37)); }
    public string UserField38 { get => userField38; set => SetProperty(ref userField38, value, nameof(UserField38)); }
    public string UserField39 { get => userField39; set => SetProperty(ref userField39, value, nameof(UserField39)); }
    public string UserField40 { get => userField40; set => SetProperty(ref userField40, value, nameof(UserField40)); }
    public string UserField41 { get => userField41; set => SetProperty(ref userField41, value, nameof(UserField41)); }
    public string UserField42 { get => userField42; set => SetProperty(ref userField42, value, nameof(UserField42)); }
    public string UserField43 { get => userField43; set => SetProperty(ref userField43, value, nameof(UserField43)); }
    public string UserField44 { get => userField44; set => SetProperty(ref userField44, value, nameof(UserField44)); }
    public string UserField45 { get => userField45; set => SetProperty(ref userField45, value, nameof(UserField45)); }
    public string UserField46 { get => userField46; set => SetProperty(ref userField46, value, nameof(UserField46)); }
    public string UserField47 { get => userField47; set => SetProperty(ref userField47, value, nameof(UserField47)); }
    public string UserField48 { get => userField48; set => SetProperty(ref userField48, value, nameof(UserField48)); }
    public string UserField49 { get => userField49; set => SetProperty(ref userField49, value, nameof(UserField49)); }
    public string UserField50 { get => userField50; set => SetProperty(ref userField50, value, nameof(UserField50)); }
    public string UserField51 { get => userField51; set => SetProperty(ref userField51, value, nameof(UserField51)); }
    public string UserField52 { get => userField52; set => SetProperty(ref userField52, value, nameof(UserField52)); }
    public string UserField53 { get => userField53; set => SetProperty(ref userField53, value, nameof(UserField53)); }
    public string UserField54 { get => userField54; set => SetProperty(ref userField54, value, nameof(UserField54)); }
    public string UserField55 { get => userField55; set => SetProperty(ref userField55, value, nameof(UserField55)); }
    public string UserField56 { get => userField56; set => SetProperty(ref userField56, value, nameof(UserField56)); }
    public string UserField57 { get => userField57; set => SetProperty(ref userField57, value, nameof(UserField57)); }
    public string UserField58 { get => userField58; set => SetProperty(ref userField58, value, nameof(UserField58)); }
    public string UserField59 { get => userField59; set => SetProperty(ref userField59, value, nameof(UserField59)); }
    public string UserField60 { get => userField60; set => SetProperty(ref userField60, value, nameof(UserField60)); }

    #endregion
}
