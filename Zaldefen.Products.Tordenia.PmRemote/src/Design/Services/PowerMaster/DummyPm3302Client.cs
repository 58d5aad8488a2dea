/*
 * Simulates a field meter-test analyzer client so screens can run without hardware. Each test
 * start method opens a data acquisition handle from the base class. Outside the designer it then
 * runs a background loop that waits on the latency emulator, raises random registration readings
 * through MeterDataUpdate, and closes the handle on the final pulse. Two timers feed the
 * pulse-detect and hot screens once Change starts them. Ratio and burden tests block under a
 * disposable handle and return random results shaped by the site last stored by PushLegacyDb.
 * Configuration is read from and saved to XML files under the user's Documents folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Controls;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Messaging;
using Zaldefen.Common.Math;
using Zaldefen.Common.Util;
using ObveDex.Data.Common;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using ObveDex.Data.Extensions;
using ObveDex.Data.Legacy;
using ObveDex.Data.MsSql;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;

public class DummyPm3302Client : PmClientBase, IPm3302Client, IBatteryStatusBlock
{
    /// <summary>
    /// Folder name that the static constructor joins to the Documents path. Both the configuration
    /// read and the configuration save happen inside this folder.
    /// </summary>
    protected const string PRM_DEBUG_DIR = "PRM-DBG";
    private static readonly DirectoryInfo debugDir;
    private static readonly FileInfo configSource;
    /// <summary>
    /// Both timers are built in the constructor with no due time, so they stay idle until a start
    /// method calls Change. Their callbacks run on thread-pool threads.
    /// </summary>
    private readonly Timer blinkyScreenThread;
    private readonly Timer hotscreenThread;
    /// <summary>
    /// Set only by PushLegacyDb. While it is null, readings use the 120 V / 5 A defaults and
    /// StartCtRatioTest uses its fallback ratio and variance.
    /// </summary>
    private SiteDescription? selectedSite;

    /// <summary>
    /// When Avalonia reports the designer, start methods still open their handles but start no
    /// background loop or long wait, so a preview never blocks.
    /// </summary>
    public static bool IsDesignMode => global::Avalonia.Controls.Design.IsDesignMode;

    public bool CanCtLoadBoost { get; set; }
    public bool CanCtDemag { get; set; }

    private static readonly PowerMasterConfigXmlSerializer configReader =
        Singleton<PowerMasterConfigXmlSerializer>.Instance;

    /// <summary>
    /// These are static and shared by every instance. The explicit IBatteryStatusBlock members read
    /// them, so changing one alters what every client reports.
    /// </summary>
    public static bool IsCharging { get; set; } = true;
    public static bool BatteryFault { get; set; } = false;
    public static double? BatteryChargePercent { get; set; } = 75;
    public static bool? LoadBoxIsCharging { get; set; } = true;
    public static double? LoadBoxBatteryChargePercent { get; set; } = 13;

    /// <summary>
    /// Returned through CtBurdens: empty (no burden add) unless the EnableVirtualCtBurdenAdd
    /// option copies CtBurdenDefaults into it.
    /// </summary>
    public static IReadOnlyList<double> CtBurdenOptions { get; set; } = Array.Empty<double>();
    /// <summary>
    /// The burdens the virtual burden add offers. StartCtRatioTest produces one simulated result per value that
    /// does not exceed the requested maximum burden.
    /// </summary>
    public static IReadOnlyList<double> CtBurdenDefaults { get; set; } = new[] { 0, 0.1, 0.3, 0.5, 1, 2 };

    static DummyPm3302Client()
    {
        debugDir = new DirectoryInfo(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), PRM_DEBUG_DIR));
        // Only the path is built here; the file need not exist. Both configuration readers check
        // Exists before opening it.
        configSource = new FileInfo(Path.Combine(debugDir.FullName, "PmConfig.xml"));
    }

    public Version SoftwareVersion { get; } = new Version();
    public DateTimeOffset LastCalibration { get; } = DateTimeOffset.UtcNow;
    public bool CanOverallTest { get; set; } = true;
    public bool CanBurdenMeasure { get; set; } = true;

    public IReadOnlyCollection<string> SupportedServices { get; } = new HashSet<string>();

    public string SerialNumber => "6618A-SIM";

    public Version ApiVersion => ConnectorViewModel.ANALYZER_PVERSION_MAX;

    public ApiProductCode ApiProductCode => ApiProductCode.AnalyzerGen1;

    /// <summary>
    /// Provides the simulated delays. Its static LatencyMs and LatencyMsLong values also set the
    /// timer periods and the pulse spacing.
    /// </summary>
    private readonly Dummy3302ServiceBase netEmu = new Dummy3302ServiceBase();

    /// <summary>
    /// One shared list that every Reconcile method and GetHotscreenProbes return, so a change made
    /// by one caller is seen by all. Thirteen channels are detected, with Ids 0 to 12 in order. The
    /// three neutral current channels use the unused constant instead.
    /// </summary>
    public readonly ProbeChannelList probes = new ProbeChannelList
    {
        IsGood = true,
        SvaStatus = new ProbeChannelDefinition
        {
            Id = 0,
            Name = "SVa",
            Color = "Green",
            Detected = true,
        },
        SvbStatus = new ProbeChannelDefinition
        {
            Id = 1,
            Name = "SVb",
            Color = "Green",
            Detected = true,
        },
        SvcStatus = new ProbeChannelDefinition
        {
            Id = 2,
            Name = "SVc",
            Color = "Green",
            Detected = true,
        },
        SvnStatus = new ProbeChannelDefinition
        {
            Id = 3,
            Name = "SVn",
            Color = "Green",
            Detected = true,
        },
        SiaStatus = new ProbeChannelDefinition
        {
            Id = 4,
            Name = "SIa",
            Color = "Green",
            Detected = true,
        },
        SibStatus = new ProbeChannelDefinition
        {
            Id = 5,
            Name = "SIb",
            Color = "Green",
            Detected = true,
        },
        SicStatus = new ProbeChannelDefinition
        {
            Id = 6,
            Name = "SIc",
            Color = "Green",
            Detected = true,
        },
        SinStatus = IProbeChannelDefinition.ADB_STATUS_UNUSED,
        PvaStatus = new ProbeChannelDefinition
        {
            Id = 7,
            Name = "PVa",
            Color = "Green",
            Detected = true,
        },
        PvbStatus = new ProbeChannelDefinition
        {
            Id = 8,
            Name = "PVb",
            Color = "Green",
            Detected = true,
        },
        PvcStatus = new ProbeChannelDefinition
        {
            Id = 9,
            Name = "PVc",
            Color = "Green",
            Detected = true,
        },
        PvnStatus = IProbeChannelDefinition.ADB_STATUS_UNUSED,
        PiaStatus = new ProbeChannelDefinition
        {
            Id = 10,
            Name = "PIa",
            Color = "Green",
            Detected = true,
        },
        PibStatus = new ProbeChannelDefinition
        {
            Id = 11,
            Name = "PIb",
            Color = "Green",
            Detected = true,
        },
        PicStatus = new ProbeChannelDefinition
        {
            Id = 12,
            Name = "PIc",
            Color = "Green",
            Detected = true,
        },
        PinStatus = IProbeChannelDefinition.ADB_STATUS_UNUSED,
    };

    public DummyPm3302Client()
    {
        blinkyScreenThread = new Timer(UpdateBlinkyScreen);
        hotscreenThread = new Timer(UpdateHotScreen);
    }

    public void Close()
    {
        IsConnected = false;
    }

    public void StartDataPoll()
    {
    }

    public void StopDataPoll()
    {
    }

    /// <summary>
    /// Always runs one interval of four pulses with the given kt. The handle opened here is closed
    /// by RunMeterTest on its final pulse, or by ExitCalibrationVerification.
    /// </summary>
    public void StartCalibrationVerification(double kt, int seconds, int mode)
    {
        OpenMeterTestDataAquisitionHandle();
        if (!IsDesignMode)
            Task.Run(() => { RunMeterTest(kt, 4, 1); });
    }

    public void ExitCalibrationVerification()
    {
        CloseMeterTestDataAquisitionHandle();
    }

    /// <summary>
    /// Leaving a meter test releases its acquisition handle, as leaving calibration verification
    /// does.
    /// </summary>
    public void ExitMeterTest()
    {
        CloseMeterTestDataAquisitionHandle();
    }

    /// <summary>
    /// Starts from a config with only Language set and overlays the XML file when it exists. If the
    /// file is missing, the defaults alone are synced and returned.
    /// </summary>
    public Pm3302Config Refresh3302Configuration()
    {
        Trace.WriteLine("Getting dummy configuration.");
        var ret = new Pm3302Config
        {
            Language = "en-US",
        };

        if (configSource.Exists)
            using (var fileS = configSource.OpenRead())
            {
                configReader.Deserialize(fileS, ret);
            }

        // Runs whether or not a file was read, so app settings always follow the returned config.
        ret.SyncToAppSettings();
        return ret;
    }

    public void LoadAnalyzerCapabilities()
    {
    }

    /// <summary>
    /// Waits one LatencyMs, reports that no pulse is detected, then starts the timer. From then on
    /// every tick reports a detected pulse.
    /// </summary>
    public void StartBlinkyScreen()
    {
        OpenBlinkyScreenDataAquisitionHandle();
        if (!IsDesignMode)
            Task.Run(() =>
            {
                Thread.Sleep(Dummy3302ServiceBase.LatencyMs);
                var msg = new MeterPulseDetectUpdateMessage { PulseDetected = false, ErrorString = string.Empty };
                WeakReferenceMessenger.Default.Send(msg);
                var period = Dummy3302ServiceBase.LatencyMs;
                // The period is held at 1000 ms or more. For example, LatencyMs 300 gives a first
                // pulse after 300 ms and then one every second.
                if (period < 1000)
                    period = 1000;
                blinkyScreenThread.Change(Dummy3302ServiceBase.LatencyMs, period);
            });
    }

    public void StopBlinkyScreen()
    {
        // The timer is halted only outside the designer, which matches StartBlinkyScreen only
        // starting it there. The handle is closed in both cases.
        if (!IsDesignMode) blinkyScreenThread.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        CloseBlinkyScreenDataAquisitionHandle();
    }

    private void UpdateBlinkyScreen(object? obj)
    {
        var msg = new MeterPulseDetectUpdateMessage { PulseDetected = true, ErrorString = string.Empty };
        WeakReferenceMessenger.Default.Send(msg);
    }

    public IProbeChannelList ReconcileCustomerLoadTestProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    /// <summary>
    /// The interval count is returned so the caller knows how many end-of-interval messages to
    /// expect. With DoDemandTest set, that is 4 intervals of 4 pulses, so 16 messages with 4
    /// interval ends.
    /// </summary>
    public I3302MeterTestProvider.CustomerLoadTestStartParams StartCustomerLoadTest(double kt, ILoadTestSettings testParams, bool reportHarmonicData, bool reportWaveformData)
    {
        EnsureClientOpen(nameof(StartCustomerLoadTest));
        OpenMeterTestDataAquisitionHandle();
        var intervals = testParams.DoDemandTest ? 4 : 1;
        if (!IsDesignMode)
            Task.Run(() => { RunMeterTest(kt, 4, intervals); });
        return new I3302MeterTestProvider.CustomerLoadTestStartParams(intervals);
    }

    public IProbeChannelList ReconcileCustomerDemandTestProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    /// <summary>
    /// Same flow as StartCustomerLoadTest, only with a different return type.
    /// </summary>
    public I3302MeterTestProvider.CustomerDemandTestStartParams StartCustomerDemandTest(double kt, ILoadTestSettings testParams)
    {
        EnsureClientOpen(nameof(StartCustomerDemandTest));
        OpenMeterTestDataAquisitionHandle();
        var intervals = testParams.DoDemandTest ? 4 : 1;
        if (!IsDesignMode)
            Task.Run(() => { RunMeterTest(kt, 4, intervals); });
        return new I3302MeterTestProvider.CustomerDemandTestStartParams(intervals);
    }

    public IProbeChannelList ReconcileOverallTestProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    public void StartOverallTest(double kt, ILoadTestSettings testParams)
    {
        EnsureClientOpen(nameof(StartOverallTest));
        OpenMeterTestDataAquisitionHandle();
        if (!IsDesignMode)
            Task.Run(() => { RunMeterTest(kt, 4, 1); });
    }

    /// <summary>
    /// kt is fixed at 1. setup and index only appear in the trace line.
    /// </summary>
    public void StartPhantomLoadTest(PhantomLoadSetup setup, int index)
    {
        EnsureClientOpen(nameof(StartPhantomLoadTest));
        OpenMeterTestDataAquisitionHandle();
        Trace.WriteLine($@"Starting Phantom Load Meter Test {setup.Id}:{index} on remote host...");
        if (!IsDesignMode)
            Task.Run(() => { RunMeterTest(1, 4, 1); });
    }

    public IProbeChannelList? GetHotscreenProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    /// <summary>
    /// Unlike the blinky screen, this starts the timer even in the designer. The period uses the
    /// same 1000 ms floor.
    /// </summary>
    public void StartHotScreen(PowerSet p1, PowerSet p2)
    {
        EnsureClientOpen(nameof(StartHotScreen));
        OpenHotScreenDataAquisitionHandle();
        var period = Dummy3302ServiceBase.LatencyMs;
        if (period < 1000)
            period = 1000;
        hotscreenThread.Change(Dummy3302ServiceBase.LatencyMs, period);
    }

    public void StopHotScreen()
    {
        hotscreenThread.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        CloseHotScreenDataAquisitionHandle();
    }

    private void UpdateHotScreen(object? state)
    {
        // Every tick builds a one-pulse reading with kt 1, interval 1 and the default SV/SI power
        // sets.
        var msg = new RegistrationDataUpdateMessage(GenerateRandomRegData(DateTimeOffset.Now, 1, 1, 1));
        SendRegistrationUpdateMessage(msg);
    }

    /// <summary>
    /// Raised on whichever thread runs the meter-test loop or the hot screen timer, so handlers
    /// must marshal to the UI thread themselves.
    /// </summary>
    public event EventHandler<RegistrationDataUpdateMessage>? MeterDataUpdate;
    public event EventHandler<string>? MeterDataUpdateError;

    protected void SendRegistrationUpdateMessage(RegistrationDataUpdateMessage msg)
    {
        MeterDataUpdate?.Invoke(this, msg);
    }

    /// <summary>
    /// Emits pulses × intervals messages, one for each simulated pulse. Timing values are rewritten
    /// to the simulated schedule rather than wall-clock time.
    /// </summary>
    protected void RunMeterTest(double kt, int pulses, int intervals)
    {
        // The pulse spacing never drops below one second. With LatencyMsLong 500, every pulse is
        // 1000 ms apart, so 4 pulses × 4 intervals add up to 16 seconds.
        var pulseLatency = TimeSpan.FromMilliseconds(Dummy3302ServiceBase.LatencyMsLong < 1000
            ? 1000
            : Dummy3302ServiceBase.LatencyMsLong);
        var totalTestLatency = pulses * intervals * pulseLatency;
        for (var i = 1;
             i <= intervals;
             i++)
        {
            // Each interval gets its own start time, so the reading's IntervalStart moves forward
            // per interval.
            var start = DateTimeOffset.Now;
            var intLatency = pulses * pulseLatency;
            for (var j = 1; j <= pulses; j++)
            {
                netEmu.PseudoWait(pulseLatency);
                var regData = GenerateRandomRegData(start, kt, j, i);
                regData.TimeElapsed = j * pulseLatency;
                // Worked example with 1 s pulses: at pulse 1 of interval 1, TimeElapsed is 1 s,
                // TimeRemaining is 3 s and TotalTimeRemaining is 15 s. The final pulse reaches 4
                // s, 0 s and 0 s.
                regData.TimeRemaining = intLatency - regData.TimeElapsed;
                totalTestLatency -= pulseLatency;
                // Recomputed because TimeElapsed was just replaced by the simulated value.
                regData.CalculateEnergy();
                // The analyzer reports each reading's registration (REGISTRATION): pulses seen against the Wh at Kt.
                regData.Registration = IRegistrationDataExtenstions.GetRegistration(EnergyMode.Wh, regData, j, kt).PercentRegistration;
                var msg = new RegistrationDataUpdateMessage(regData)
                {
                    EndOfInterval = j == pulses,
                    IsFinal = j == pulses && i == intervals,
                    TotalTimeRemaining = totalTestLatency,
                };
                SendRegistrationUpdateMessage(msg);
                // Only the last pulse of the last interval closes the handle. Intermediate
                // interval ends leave it open.
                if (msg.IsFinal)
                    CloseMeterTestDataAquisitionHandle();
            }
        }
    }

    /// <summary>
    /// Builds per-phase voltages and currents from the selected site's values, or from defaults,
    /// adding small random jitter. It then derives power factor, watts and volt-amperes per phase
    /// and for the system. A new Random is seeded on each call.
    /// </summary>
    private MeterTestData GenerateRandomRegData(DateTimeOffset start, double kt, int pulses, int interval, PowerSet pp1 = PowerSet.SV, PowerSet pp2 = PowerSet.SI)
    {
        var rnd = new Random();
        var serviceDescription = selectedSite?.ServiceDescription;

        // When no site is selected, both values stay null and the phasor defaults below apply.
        var vtemp = serviceDescription?.DriveVoltage;
        var itemp = serviceDescription?.DriveCurrent;

        var vDesignators = new PhaseValueSet<PhaseDesignator>
        {
            Phase1 = PhaseDesignator.SVa,
            Phase2 = PhaseDesignator.SVb,
            Phase3 = PhaseDesignator.SVc,
        };
        var iDesignators = new PhaseValueSet<PhaseDesignator>
        {
            Phase1 = PhaseDesignator.SIa,
            Phase2 = PhaseDesignator.SIb,
            Phase3 = PhaseDesignator.SIc,
        };
        // Phase designators default to SVa–SVc and SIa–SIc. When a site is selected, they are
        // replaced by its metered voltage and current labels.
        if (serviceDescription is not null)
            vDesignators.Copy(serviceDescription.MeterVoltageLabels,
                PhaseDesignator.GetSecondaryVoltage);
        if (serviceDescription is not null)
            iDesignators.Copy(serviceDescription.MeterCurrentLabels,
                PhaseDesignator.GetSecondaryCurrent);

        if (pp1 == PowerSet.PI || pp1 == PowerSet.SI)
            vtemp = serviceDescription?.MeterCurrent;

        if (pp1 == PowerSet.NONE || pp1 == PowerSet.SV)
            itemp = serviceDescription?.MeterCurrent;


        // Defaults are 120 V at 0, 120 and 240, and 5 A at the same angles. Only the first voltage
        // keeps its phase exact, acting as the angle reference.
        var vphasor = new PhaseValueSet<Phasor>
        {
            Phase1 = Jitter(vtemp?.Phase1 ?? new Phasor(120, 0), true),
            Phase2 = Jitter(vtemp?.Phase2 ?? new Phasor(120, 120)),
            Phase3 = Jitter(vtemp?.Phase3 ?? new Phasor(120, 240)),
        };
        var iphasor = new PhaseValueSet<Phasor>
        {
            Phase1 = Jitter(itemp?.Phase1 ?? new Phasor(5, 00)),
            Phase2 = Jitter(itemp?.Phase2 ?? new Phasor(5, 120)),
            Phase3 = Jitter(itemp?.Phase3 ?? new Phasor(5, 240)),
        };

        var vpairs = new PhaseValueSet<Phasor>();
        var ipairs = new PhaseValueSet<Phasor>();
        // Maps the jittered phasors onto the designated phase pairs. The RMS array below is filled
        // from these pairs rather than from the raw phasors.
        PowerPhaseUtilities.CalcPairs(vDesignators, vphasor, vpairs);
        PowerPhaseUtilities.CalcPairs(iDesignators, iphasor, ipairs);
        var avg = new PhasorArray
        {
            V1 = vpairs.Phase1,
            V2 = vpairs.Phase2,
            V3 = vpairs.Phase3,
            I1 = ipairs.Phase1,
            I2 = ipairs.Phase2,
            I3 = ipairs.Phase3,
        };
        // The sum of three magnitudes is divided by the number of designated phases that
        // PowerPhaseUtilities.Count reports for the label set.
        avg.VSys =
            (avg.V1.Magnitude + avg.V3.Magnitude + avg.V2.Magnitude) / PowerPhaseUtilities.Count(vDesignators);
        avg.ISys =
            (avg.I1.Magnitude + avg.I3.Magnitude + avg.I2.Magnitude) / PowerPhaseUtilities.Count(iDesignators);

        var pf = new PhaseValueSet<double>();
        // Each phase's power factor is the cosine of its voltage angle minus its current angle in
        // degrees. Equal angles give a power factor of 1.
        pf.Phase1 = AngleUtils.Cos(AngleUnit.Degree, avg.V1.Phase - avg.I1.Phase);
        pf.Phase2 = AngleUtils.Cos(AngleUnit.Degree, avg.V2.Phase - avg.I2.Phase);
        pf.Phase3 = AngleUtils.Cos(AngleUnit.Degree, avg.V3.Phase - avg.I3.Phase);

        // Per-phase VA is the product of the magnitudes, and watts are VA times power factor. For
        // example, 120 V and 5 A at matching angles give 600 VA and about 600 W.
        var vaPerPhase = new PhaseValueSet<double>
        {
            Phase1 = avg.V1.Magnitude * avg.I1.Magnitude,
            Phase2 = avg.V2.Magnitude * avg.I2.Magnitude,
            Phase3 = avg.V3.Magnitude * avg.I3.Magnitude
        };
        var w = new PhaseValueSet<double>
        {
            Phase1 = vaPerPhase.Phase1 * pf.Phase1,
            Phase2 = vaPerPhase.Phase2 * pf.Phase2,
            Phase3 = vaPerPhase.Phase3 * pf.Phase3,
        };
        // A plain mean of the three phase factors, not weighted by power.
        var pfs = (pf.Phase1 + pf.Phase2 + pf.Phase3) / 3d;

        var timeElapsed = DateTimeOffset.Now - start;

        var ret = new MeterTestData
        {
            IntervalIndex = interval,
            IntervalStart = start,
            TimeElapsed = timeElapsed,
            PulsesRecieved = pulses,

            RmsValues = avg,
            PowerFactor = pf,
            PowerFactorSystem = pfs,
            W = w,
            WSystem = w.Sum(),
            Va = vaPerPhase,
            VaSystem = vaPerPhase.Sum(),
        };
        // Fills energy from the values above. RunMeterTest calls it again after overwriting the
        // timing values.
        ret.CalculateEnergy();
        return ret;

        // Returns the default phasor for a null or zero-magnitude input. Otherwise it scales the
        // magnitude by up to ±0.5 percent and, unless the phase is locked, shifts the phase by up
        // to ±0.05.
        Phasor Jitter(IMagPhase? baseVector, bool lockPhase = false)
        {
            if (baseVector == null)
                return default;
            if (baseVector.Magnitude == 0)
                return default;
            // For a 120 magnitude, the result falls between 119.4 and 120.6.
            var vm = baseVector.Magnitude + (rnd.NextDouble() - .5) * baseVector.Magnitude * 0.01;
            var va = lockPhase ? baseVector.Phase : baseVector.Phase + (rnd.NextDouble() - .5) * 0.1;
            return new Phasor(vm, va);
        }
    }

    public bool HasWfg => true;

    /// <summary>
    /// 5 when a waveform generator is present. PushLegacyDb uses this value to filter phantom load
    /// setups.
    /// </summary>
    public double WfgMaxCurrent => HasWfg ? 5 : 0;

    public void InitPhantomLoad(PhantomLoadSetup setup)
    {
        netEmu.PseudoWait();
    }

    /// <summary>
    /// After one simulated wait, sends a single final stabilization update with an empty status.
    /// The WFG handle stays open until StopPhantomLoad.
    /// </summary>
    public void RunPhantomLoad(PhantomLoadSetup setup, int index)
    {
        EnsureClientOpen(nameof(RunPhantomLoad));
        OpenWfgDataAquisitionHandle();

        netEmu.PseudoWait();
        var msg = new WfgStabilizationUpdate { IsFinal = true, Status = string.Empty };
        SendWfgStatusUpdate(msg);
    }

    public void StopPhantomLoad()
    {
        netEmu.PseudoWait();
        CloseWfgDataAquisitionHandle();
    }

    protected void SendWfgStatusUpdate(WfgStabilizationUpdate update)
    {
        WfgStatusUpdate?.Invoke(this, update);
    }

    public event EventHandler<WfgStabilizationUpdate>? WfgStatusUpdate;

    /// <summary>
    /// Same as Refresh3302Configuration: defaults plus the optional XML overlay, then sync to app
    /// settings.
    /// </summary>
    public Pm3302Config Get3302Configuration()
    {
        Trace.WriteLine("Getting dummy configuration.");
        var ret = new Pm3302Config
        {
            Language = "en-US",
        };

        if (configSource.Exists)
            using (var fileS = configSource.OpenRead())
            {
                configReader.Deserialize(fileS, ret);
            }

        ret.SyncToAppSettings();
        return ret;
    }

    /// <summary>
    /// Writes a timestamped copy only when the debug folder already exists, and never overwrites
    /// PmConfig.xml itself. The config is synced to app settings either way.
    /// </summary>
    public void Update3302Configuration(Pm3302Config conf)
    {
        Trace.WriteLine("Saving Dummy Config Data");
        if (debugDir.Exists)
        {
            var outFile = new FileInfo(Path.Combine(debugDir.FullName, $"PmConfig.out.{DateTime.UtcNow:yyyyMMddTHHmmss}.xml"));
            using (var fileS = outFile.Create())
            {
                configReader.Serialize(fileS, conf);
            }
        }

        conf.SyncToAppSettings();
    }

    /// <summary>
    /// Serializes the given sites and the phantom load setups that fit the waveform generator
    /// current and meter asset class into a dataset, plainly and compressed, in memory. Its lasting
    /// effect is storing testSite for later simulated readings and ratio tests.
    /// </summary>
    public void PushLegacyDb(TordeniaDbContext dbctx, SiteDescription testSite, IEnumerable<SiteDescription> sites)
    {
        var ds = new PowerMasterDataSet();
        using (var localMemory = new MemoryStream())
        {
            ds.CopyFrom(sites);
            ds.CopyFrom(dbctx.PhantomLoadSetups.FilterByMaxCurrent(WfgMaxCurrent, testSite.Meter.Asset?.Class));
            ds.WriteXml(localMemory);
            using (var msw = new MemoryStream())
            {
                using (var msc = new DeflateStream(msw, CompressionMode.Compress, true))
                {
                    ds.WriteXml(msc);
                }

                // From here on, GenerateRandomRegData and StartCtRatioTest read this site's drive
                // values, labels and transformer data.
                selectedSite = testSite;
                netEmu.PseudoWait();
            }
        }
    }

    /// <summary>
    /// Explicit implementations forward to the static battery properties, so all instances report
    /// the same values.
    /// </summary>
    bool IBatteryStatusBlock.IsCharging => IsCharging;
    bool IBatteryStatusBlock.BatteryFault => BatteryFault;
    double? IBatteryStatusBlock.BatteryChargePercent => BatteryChargePercent;
    bool? IBatteryStatusBlock.LoadBoxIsCharging => LoadBoxIsCharging;
    double? IBatteryStatusBlock.LoadBoxBatteryChargePercent => LoadBoxBatteryChargePercent;

    public IBatteryStatusBlock GetBatteryStatus()
    {
        // Returns this client instead of a snapshot, so later changes to the static battery
        // properties show through the returned block.
        return this;
    }

    public TransformerBurdenMeasureResult StartCtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD)
    {
        // The handle is disposed when the result is returned, even in design mode, where the long
        // wait is skipped.
        using (AquireDataAquisitionHandle())
        {
            if (!IsDesignMode)
                netEmu.PseudoWaitLong();
            return GenerateDummyResult(wireL, wireD);
        }
    }

    public TransformerBurdenMeasureResult StartPtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD)
    {
        using (AquireDataAquisitionHandle())
        {
            if (!IsDesignMode)
                netEmu.PseudoWaitLong();
            return GenerateDummyResult(wireL, wireD);
        }
    }

    /// <summary>
    /// Measured and wire burdens are each random in the range 0 to 1.25. The wire burden is
    /// reported and added to the total only when a wire length is given. Pass depends on the
    /// measured burden alone.
    /// </summary>
    private static TransformerBurdenMeasureResult GenerateDummyResult(double? wireL, double wireD)
    {
        var rnd = new Random();

        var hasWire = wireL.HasValue;
        var b = rnd.NextDouble() * 1.25;
        var wb = rnd.NextDouble() * 1.25;
        // Example: b 0.9, wb 0.4 and a given wire length give a total of 1.3 and a pass, because
        // 0.9 ≤ 1.
        var tb = hasWire ? b + wb : b;
        return new TransformerBurdenMeasureResult
        {
            MeasuredBurden = b,
            WireBurden = hasWire ? wb : null,
            TotalBurden = tb,
            Voltage = 119 + RandomUtils.PlusMinus(rnd),
            Current = 5 + RandomUtils.PlusMinus(rnd) / 10,
            WireLength = wireL,
            WireDiameter = wireD,
            Passed = b <= 1d,
        };
    }

    public IReadOnlyList<double> CtBurdens => CtBurdenOptions;

    public IProbeChannelList ReconcileCtRatioTestProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    /// <summary>
    /// Produces one phase result per default burden up to maxCtBurden. For example, maxCtBurden 0.5
    /// yields results at 0, 0.1, 0.3 and 0.5.
    /// </summary>
    public ICtRatioTestResults StartCtRatioTest(PhaseIndex phaseIndex, int ctWraps, TransformerTestMode testMode,
        double maxCtBurden)
    {
        using (AquireDataAquisitionHandle())
        {
            if (!IsDesignMode)
                netEmu.PseudoWaitLong();
            var ret = new CtRatioTestResults();
            // Without a selected site or asset, the nameplate ratio falls back to 20 and the
            // variance to 0.03. primary is set equal to the nameplate ratio.
            var npr = selectedSite?.CurrentTransformers[phaseIndex].Asset?.NameplateRatio ?? 20d;
            var primary = npr;
            var variance = selectedSite?.CurrentTransformers[phaseIndex].Asset?.AccuracyClass.Variance ??
                           0.03;
            // If burdens exist but none are at or below maxCtBurden, no result is added and an
            // empty result set is returned.
            if (CtBurdens.Count > 0)
                foreach (var burdenAdd in CtBurdens.Where(x => x <= maxCtBurden))
                    ret.Add(GenerateDummyResult(ct: true, npr, primary, 5d, variance, burdenAdd));
            else
                ret.Add(GenerateDummyResult(ct: true, npr, primary, 5d, variance, 0));
            return ret;
        }
    }

    public IProbeChannelList ReconcilePtRatioTestProbes()
    {
        netEmu.PseudoWait();
        return probes;
    }

    public IPtRatioTestResults StartPtRatioTest(PhaseIndex phaseIndex)
    {
        using (AquireDataAquisitionHandle())
        {
            if (!IsDesignMode)
                netEmu.PseudoWaitLong();
            // Fixed values: ratio 2.5, primary 300, factor 1. At zero error the secondary is 300 /
            // 2.5 = 120.
            return new PtRatioTestResults
            {
                Result = GenerateDummyResult(ct: false, npr: 2.5, primary: 300, factor: 1, variance: 0.01,
                    burdenAdd: 0),
            };
        }
    }

    /// <summary>
    /// Applies a random error drawn from RandomUtils within the variance to the nameplate ratio.
    /// The secondary is derived from the measured ratio. Both pass flags are always true.
    /// </summary>
    private static TransformerRatioTestPhaseResult GenerateDummyResult(bool ct, double npr, double primary,
        double factor, double variance, double burdenAdd)
    {
        var rnd = new Random();
        var error = RandomUtils.PlusMinus(rnd,variance);
        // Example: npr 20 with error 0.01 gives ratio 19.8 and RatioError 1. For a CT with primary
        // 20 and factor 5, the secondary is 20 / 19.8 × 5 ≈ 5.05.
        var ratio = npr * (1 - error);
        return new TransformerRatioTestPhaseResult
        {
            AddedBurden = burdenAdd,
            MeasuredRatio = ratio,
            RatioError = error * 100,
            PhaseError = RandomUtils.PlusMinus(rnd,.1),
            PassedRatio = true,
            PassedPhase = true,
            Primary = primary,
            Secondary = primary / ratio * factor,
            NameplatePrimary = npr
        };
    }
}
