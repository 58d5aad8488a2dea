/*
 * Sends named commands to a module over a bidirectional SIPC client and turns the reply headers
 * into device, battery, burden and waveform-generator model objects. Each command builds an
 * optional string header dictionary, sends it through
 * PrepareRequest(...).WithParameters(...).Send(), and hands the reply headers to static parse or
 * decode helpers. Most burden and generator commands return null when the reply code is nonzero.
 * This wrapper's lifetime is tied to the client: client disposal, or a false running or stream
 * status, disposes the wrapper, which disposes the client and raises IsOpenChanged once.
 * GetWfgLimits also raises WfgSettingsReceived with the options it parsed.
 */
using System.Diagnostics;
using Tordenia.Products.LoadBox;
using Zaldefen.Common.Math;
using Zaldefen.Common.Net.SimpleIpc;
using ObveDex.Model;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Options;
using Pm335Model = ObveDex.Products.LoadBox.Model;
using Pm335ModelWfg = Tordenia.Products.LoadBox.Model.Wfg;

/// <summary>
/// SIPC client for the 335 TORDENIA module commands.
/// </summary>
namespace ObveDex.Products.LoadBox.Pm335V;
#region Class: Pm335vClient
/// <summary>Implementation of the SIPC based Setting Client</summary>
public class Pm335vClient : ILoadBoxClient, IDisposable
{
    #region Private properties

    /// <summary>
    /// Every command in the class goes through this one client, and Dispose(true) disposes it, so
    /// after Close no command can be sent through this instance.
    /// </summary>
    protected readonly BidiSipcClient client;

    /// <summary>
    /// Set once by Dispose(bool) and never cleared, so a closed wrapper stays closed; it also makes
    /// repeated or re-entrant Dispose calls do nothing.
    /// </summary>
    private bool disposedValue;

    /// <summary>
    /// AllowWhiteSpaces lets the exact-format date parses below accept leading, trailing and extra
    /// inner spaces; all three date fields use it.
    /// </summary>
    private static System.Globalization.DateTimeStyles DEV_DATE_STYLES = System.Globalization.DateTimeStyles.AllowWhiteSpaces;

    #endregion Private properties

    #region Public Properties

    /// <summary>
    /// Reflects only whether this wrapper has been disposed; it does not query the client's
    /// connection state.
    /// </summary>
    public bool IsOpen { get => !disposedValue; }

    #endregion Public Properties

    #region Constructors

    /// <summary>
    /// Subscribing to the client's disposal and both status events ties this wrapper's lifetime to
    /// the connection, so callers only need to watch IsOpen or IsOpenChanged.
    /// </summary>
    public Pm335vClient(BidiSipcClient client)
    {
        this.client = client;
        client.Disposed += Client_Disposed;
        client.RunningStatusChanged += Client_StatusChanged;
        client.StreamStatusChanged += Client_StatusChanged;
    }
    #endregion Constructors


    #region Event-handlers
    /// <summary>
    /// Shared by the running-status and stream-status events; only a false value closes the
    /// wrapper, and a later true value does not reopen it.
    /// </summary>
    private void Client_StatusChanged(object? sender, bool e)
    {
        if (!e)
        {
            this.Dispose();
        }
        
    }

    /// <summary>
    /// Disposal of the client from elsewhere closes this wrapper too; the disposedValue guard stops
    /// the resulting Dispose chain from running twice.
    /// </summary>
    private void Client_Disposed(object? sender, EventArgs e)
    {
        this.Dispose();
    }

    #endregion Event-handlers

    #region Public methods

    /// <inheritdoc/>
    /// <remarks>Closes the underlying socket.</remarks>
    public void Close()
    {
        // Close and Dispose are equivalent; both end in Dispose(true).
        this.Dispose();
    }

    #region General Commands

    /// <summary>
    /// Get the module device information.
    /// </summary>
    /// <returns></returns>
    public Pm335Model.IDeviceDetails GetDeviceInfo()
    {
        var retval = new DeviceDetails();
        var result = client.PrepareRequest("CONFIG.SYS.GET")
            .Send();

        retval.SerialNumber = result.Headers.Get("DEV.SERIAL");
        retval.Model = result.Headers.Get("DEV.MODEL");
        // The manufacture date must be exactly eight digits in year-month-day order; if parsing
        // fails, ManufactureDate is left at its default rather than throwing.
        if (DateTime.TryParseExact(result.Headers.Get("DEV.MFG_DATE"), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, DEV_DATE_STYLES, out var dmfg))
        {
            retval.ManufactureDate = dmfg;
        }
        // Unlike the date fields, the version is not guarded: a missing or malformed SW.VER value
        // makes the Version constructor throw and the whole call fail.
        retval.SoftwareVersion = new Version(result.Headers.Get("SW.VER"));

        // Invariant culture means English month abbreviations, and with AllowWhiteSpaces a doubled
        // space before a one-digit day still matches the single "d".
        if (DateTime.TryParseExact(result.Headers.Get("SW.DATE"), "MMM d yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, DEV_DATE_STYLES, out var dswm))
        {
            retval.SoftwareDate = dswm;
        }

        return retval;
    }

    /// <summary>
    /// Get the module's internal battery information and state.
    /// </summary>
    /// <returns></returns>
    public Tuple<Pm335Model.IBatteryInfo?, Pm335Model.IBatteryStatus?, global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus> GetBatteryInfo()
    {
        var result = client.PrepareRequest("BAT.NFO.GET")
            .Send();
        IBatteryInfo? info = null;
        IBatteryStatus? status = null;
        // When no battery is reported, both battery objects stay null, but the system status is
        // still parsed from the same reply.
        if (result.Headers.GetBoolean("BAT_CONNECTED"))
        {
            info = ParseBatteryInfo(result.Headers);
            status = ParseBatteryStatus(result.Headers);
        }
        var sysStatus = ParseSystemStatus(result.Headers);
        return new Tuple<IBatteryInfo?, IBatteryStatus?, global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus>(info, status, sysStatus);
    }


    /// <summary>
    /// Get the module's internal battery information and state.
    /// </summary>
    /// <returns></returns>
    public Tuple<IBatteryStatus?, global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus> GetBatteryStatus()
    {
        // Same pattern as GetBatteryInfo but with a lighter command that returns only the dynamic
        // status, so the static battery details are not parsed.
        var result = client.PrepareRequest("BAT.STATUS.GET")
            .Send();
        IBatteryStatus? status = null;
        if (result.Headers.GetBoolean("BAT_CONNECTED"))
        {
            status = ParseBatteryStatus(result.Headers);
        }
        var sysStatus = ParseSystemStatus(result.Headers);
        return new Tuple<IBatteryStatus?, global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus>(status, sysStatus);
    }

    /// <summary>
    /// Used by both battery commands; the five readings come from SYS-prefixed keys in the same
    /// reply that carries the battery fields.
    /// </summary>
    protected static global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus ParseSystemStatus(IReadOnlyDictionary<string, string> hdrs)
    {
        return new global::Tordenia.Products.LoadBox.Model.Sys.SysInternalStatus()
        {
            SystemTemp = hdrs.GetDouble("SYS.TEMPERATURE"),
            VoltageLow = hdrs.GetDouble("SYS.VOLTAGE.LOW"),
            VoltageSwitched = hdrs.GetDouble("SYS.VOLTAGE.SWITCHED"),
            VoltageUnswitched = hdrs.GetDouble("SYS.VOLTAGE.UNSWICHED"),
            VoltageMain = hdrs.GetDouble("SYS.VOLTAGE.MAIN"),
        };
    }

    /// <summary>
    /// Battery keys have no prefix, unlike the device keys in GetDeviceInfo, and the date here uses
    /// dashed year-month-day, a different format from the device's eight-digit form.
    /// </summary>
    protected static Pm335Model.BatteryInfo ParseBatteryInfo(IReadOnlyDictionary<string, string> hdrs)
    {
        var retval = new Pm335Model.BatteryInfo();

        retval.MfgName = hdrs.Get("MFG_NAME");
        if (DateTime.TryParseExact(hdrs.Get("MFG_DATE"), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, DEV_DATE_STYLES, out var dmfg))
        {
            retval.MfgDate = dmfg;
        }

        retval.Model = hdrs.Get("DEV_MODEL");
        retval.Type = hdrs.Get("DEV_TYPE");
        retval.Serial = hdrs.Get("SERIAL");
        retval.DesignVoltage = hdrs.GetDouble("DSGN_VOLTAGE");
        retval.DesignCapacity = hdrs.GetDouble("DSGN_CAPACITY");
        return retval;
    }
    /// <summary>
    /// The three time headers are minutes converted with TimeSpan.FromMinutes, so a value of 90
    /// becomes one hour thirty minutes.
    /// </summary>
    protected static Pm335Model.BatteryStatus ParseBatteryStatus(IReadOnlyDictionary<string, string> hdrs)
    {
        return new Pm335Model.BatteryStatus()
        {
            ChargePercent = hdrs.GetDouble("CHARGE_PERCENT"),
            ErrorMargin = hdrs.GetDouble("ERROR_PERCENT"),
            Temperature = hdrs.GetDouble("TEMPERATURE"),
            Voltage = hdrs.GetDouble("VOLTAGE"),
            Current = hdrs.GetDouble("CURRENT"),
            CurrentAverage = hdrs.GetDouble("CURRENT_AVG"),
            TimeToEmpty = TimeSpan.FromMinutes(hdrs.GetDouble("TTE_CURRENT")),
            AverageTimeToEmpty = TimeSpan.FromMinutes(hdrs.GetDouble("TTE_AVERAGE")),
            AverageTimeToFull = TimeSpan.FromMinutes(hdrs.GetDouble("TTF_AVERAGE")),
            RemainingCharge = hdrs.GetDouble("REMAINING"),
            TotalCapacity = hdrs.GetDouble("CAPACITY"),
        };
    }

    #endregion General Commands

    #region Battery and Burden Commands
    /// <summary>Enable Passthrough</summary>
    public void EnablePassthrough()
    {
        // Fire-and-forget: no parameters are sent and the reply is not inspected.
        client.PrepareRequest("VCMUX.ENABLE")
              .Send();
    }

    /// <summary>Disable Passthrough</summary>
    public void DisablePassthrough()
    {
        client.PrepareRequest("VCMUX.DISABLE")
              .Send();
    }
    #endregion Battery and Burden Commands

    #region Burden Commands
    /// <summary>
    /// RESISTANCE.COUNT sets the array length and each entry is read from the indexed RESISTANCE
    /// list; a count of zero gives an empty list, and a negative count makes the array allocation
    /// throw.
    /// </summary>
    public IReadOnlyList<double> GetBurdenOptions()
    {
        var result = client.PrepareRequest("BRDN.OPT").Send();
        var ocount = result.Headers.GetInt32("RESISTANCE.COUNT");
        double[] options = new double[ocount];
        for (int j = 0; j < ocount; j++)
        {
            options[j] = result.Headers.GetListDouble("RESISTANCE", j);
        }
        return options;
    }

    public Pm335Model.IBurdenState? GetBurden()
    {
        var result = client.PrepareRequest("BRDN.GET").Send();
        // A nonzero reply code is reported as null rather than as an exception, which the other
        // burden and generator commands do as well.
        if (result.Code != 0)
        {
            return null;
        }
        return ParseBurdenSettings(result.Headers);
    }

    /// <summary>Set the terminal burden to be used.</summary>
    /// <param name="channel">The channel the burden applies to</param>
    /// <param name="burden">Terminal burden in Ohms.</param>
    /// <returns>The state of the module's burden.</returns>
    public Pm335Model.IBurdenState? SetBurden(BurdenChannel channel, double burden)
    {
        // The channel is sent as its enum name, which ParseBurdenSettings turns back into the enum
        // with Enum.Parse, so the value round-trips through the module.
        var hdr = new Dictionary<string, string>
        {
            { "CHANNEL", channel.ToString() }
        };
        hdr.Add("RESISTANCE", burden);
        var result = client.PrepareRequest("BRDN.SET")
            .WithParameters(hdr)
            .Send();
        if (result.Code != 0)
        {
            return null;
        }
        return ParseBurdenSettings(result.Headers);
    }

    /// <summary>Stop the burden output.</summary>
    /// <returns>The state of the module's burden</returns>
    public Pm335Model.IBurdenState? StopBurden()
    {
        var result = client.PrepareRequest("BRDN.STOP")
            .Send();
        if (result.Code != 0)
        {
            return null;
        }
        return ParseBurdenSettings(result.Headers);
    }

    /// <summary>
    /// Enum.Parse throws if CHANNEL is missing or is not a BurdenChannel name or number, so a
    /// successful reply with a malformed channel surfaces as an exception, not null.
    /// </summary>
    protected static Pm335Model.BurdenState ParseBurdenSettings(IReadOnlyDictionary<string, string> hdrs)
    {
        return new Pm335Model.BurdenState()
        {
            Channel = Enum.Parse<Pm335Model.BurdenChannel>(hdrs.Get("CHANNEL")),
            Burden = hdrs.GetDouble("RESISTANCE"),
        };
    }

    #endregion Burden Commands

    #region Waveform Generator Commands

    public IWaveformSettings GetWaveforms()
    {
        // No reply-code check here; any waveform key missing from the reply becomes an empty
        // string instead of failing.
        var result = client.PrepareRequest("WFG.WAVEFORM.GET").Send();
        return new WaveformSettings()
        {
            CurrentWaveforms = new PhaseValueSet<string>()
            {
                Phase1 = result.Headers.Get("IWAVE.A", string.Empty),
                Phase2 = result.Headers.Get("IWAVE.B", string.Empty),
                Phase3 = result.Headers.Get("IWAVE.C", string.Empty),
            },
            VoltageWaveforms = new PhaseValueSet<string>()
            {
                Phase1 = result.Headers.Get("VWAVE.A", string.Empty),
                Phase2 = result.Headers.Get("VWAVE.B", string.Empty),
                Phase3 = result.Headers.Get("VWAVE.C", string.Empty),
            }
        };
    }

    /// <summary>
    /// Blank or whitespace arguments are left out of the request, so only the phases named are
    /// sent; if all six are blank the command goes out with no parameters. The reply is ignored.
    /// </summary>
    public void SetWfgAnsiWaveforms(string va, string vb, string vc, string ia, string ib, string ic)
    {
        var hdr = new Dictionary<string, string>();
        if (!string.IsNullOrWhiteSpace(va))
        {
            hdr.Add("VWAVE.A", va);
        }
        if (!string.IsNullOrWhiteSpace(vb))
        {
            hdr.Add("VWAVE.B", vb);
        }
        if (!string.IsNullOrWhiteSpace(vc))
        {
            hdr.Add("VWAVE.C", vc);
        }
        if (!string.IsNullOrWhiteSpace(ia))
        {
            hdr.Add("IWAVE.A", ia);
        }
        if (!string.IsNullOrWhiteSpace(ib))
        {
            hdr.Add("IWAVE.B", ib);
        }
        if (!string.IsNullOrWhiteSpace(ic))
        {
            hdr.Add("IWAVE.C", ic);
        }
        client.PrepareRequest("WFG.WAVEFORM.SET").WithParameters(hdr).Send();
    }

    /// <summary>
    /// Start the waveform generator and set the values to be used.
    /// </summary>
    /// <param name="systemFrequency">System frequency in hertz (Hz)</param>
    /// <param name="externalAsync">External asynchronous drive for harmonics</param>
    /// <param name="vmode">Voltage gain mode selection index</param>
    /// <param name="vPhases">Phases to activate for voltage</param>
    /// <param name="imode">Current gain mode selection index</param>
    /// <param name="iPhases">Phases to activate for current</param>
    /// <returns>The state of the waveform generator.</returns>
    public Pm335ModelWfg.IWfgDrive? WfgStart(double? systemFrequency, bool? externalAsync, int? vmode, PhaseSet? vPhases, int? imode, PhaseSet? iPhases)
    {
        // Each nullable argument is sent only when it has a value, so a call with all nulls sends
        // WFG.START with no parameters.
        var headers = new Dictionary<string, string>();
        if (systemFrequency.HasValue)
        {
            headers.Add("FREQUENCY_HZ", systemFrequency.Value);
        }
        if (vmode.HasValue)
        {
            headers.Add("VMODE", vmode.Value);
        }
        if (imode.HasValue)
        {
            headers.Add("IMODE", imode.Value);
        }
        if (externalAsync.HasValue)
        {
            headers.Add("EXT_ASYNC", externalAsync.Value);
        }
        if (vPhases.HasValue)
        {
            // Setting a phase set sends all three enable keys: for example A|C sends VA.ENABLE
            // true, VB.ENABLE false and VC.ENABLE true.
            headers.Add("VA.ENABLE", vPhases.Value.HasFlag(PhaseSet.A));
            headers.Add("VB.ENABLE", vPhases.Value.HasFlag(PhaseSet.B));
            headers.Add("VC.ENABLE", vPhases.Value.HasFlag(PhaseSet.C));
        }
        if (iPhases.HasValue)
        {
            headers.Add("IA.ENABLE", iPhases.Value.HasFlag(PhaseSet.A));
            headers.Add("IB.ENABLE", iPhases.Value.HasFlag(PhaseSet.B));
            headers.Add("IC.ENABLE", iPhases.Value.HasFlag(PhaseSet.C));
        }

        var result = client.PrepareRequest("WFG.START")
                           .WithParameters(headers)
                           .Send();
        // On success the reply carries the drive vectors, decoded the same way as for WfgStop,
        // WfgGet and WfgSet.
        if (result.Code != 0)
        {
            return null;
        }
        return DecodeVectors(result.Headers);
    }

    /// <summary>
    /// Returns the drive state the module reports after stopping, or null on a nonzero code.
    /// </summary>
    public Pm335ModelWfg.IWfgDrive? WfgStop()
    {
        var result = client.PrepareRequest("WFG.STOP")
                            .Send();

        if (result.Code != 0)
        {
            return null;
        }
        return DecodeVectors(result.Headers);
    }

    /// <summary>
    /// Reads the current drive state without changing it; a nonzero code gives null.
    /// </summary>
    public Pm335ModelWfg.IWfgDrive? WfgGet()
    {
        var result = client.PrepareRequest("WFG.GET")
                            .Send();

        if (result.Code != 0)
        {
            return null;
        }
        return DecodeVectors(result.Headers);
    }

    /// <summary>
    /// Sets the values of the waveform generator.
    /// </summary>
    /// <param name="voltage">The values to set for voltage</param>
    /// <param name="current">The values to set for current</param>
    /// <returns>The state of the waveform generator.</returns>
    public Pm335ModelWfg.IWfgDrive? WfgSet(IReadOnlyPhaseValueSet<IMagPhase> voltage, IReadOnlyPhaseValueSet<IMagPhase> current)
    {
        var headers = new Dictionary<string, string>();
        // Fills twelve keys, a magnitude and a phase for each of the three voltage and three
        // current phases.
        EncodeVectors(headers, voltage, current);

        var result = client.PrepareRequest("WFG.SET")
                           .WithParameters(headers)
                           .Send();
        if (result.Code != 0)
        {
            return null;
        }
        return DecodeVectors(result.Headers);
    }

    /// <summary>
    /// Keys are built as prefix, phase letter and field, so voltage phase A reads VA.MAGNITUDE and
    /// VA.PHASE, and current phase B reads IB.MAGNITUDE and IB.PHASE.
    /// </summary>
    private static Pm335ModelWfg.WfgDrive DecodeVectors(IReadOnlyDictionary<string, string> headers)
    {
        IReadOnlyPhaseValueSet<Phasor> GetPhaseValueSet(string prefix)
        {
            Phasor GetPhasor(string idx)
            {
                return new Phasor()
                {
                    Magnitude = headers.GetDouble(prefix + idx + ".MAGNITUDE"),
                    Phase = headers.GetDouble(prefix + idx + ".PHASE"),
                };
            }
            return new PhaseValueSet<Phasor>()
            {
                Phase1 = GetPhasor("A"),
                Phase2 = GetPhasor("B"),
                Phase3 = GetPhasor("C"),
            };
        }
        return new Pm335ModelWfg.WfgDrive()
        {
            IsDriving = headers.GetBoolean("IS_RUNNING", false),
            Voltage = GetPhaseValueSet("V"),
            Current = GetPhaseValueSet("I"),
        };
    }

    /// <summary>
    /// Writes the same V/I, A/B/C key layout that DecodeVectors reads, with Phase1 to Phase3 mapped
    /// to A to C.
    /// </summary>
    private static void EncodeVectors(IDictionary<string, string> headers, IReadOnlyPhaseValueSet<IMagPhase> voltage, IReadOnlyPhaseValueSet<IMagPhase> current)
    {
        void SetPhaseValueSet(string prefix, IReadOnlyPhaseValueSet<IMagPhase> vectors)
        {
            void SetPhasor(string idx, IMagPhase vector)
            {
                headers.Add(prefix + idx + ".MAGNITUDE", vector.Magnitude);
                headers.Add(prefix + idx + ".PHASE", vector.Phase);
            }

            SetPhasor("A", vectors.Phase1);
            SetPhasor("B", vectors.Phase2);
            SetPhasor("C", vectors.Phase3);

        }
        SetPhaseValueSet("V", voltage);
        SetPhaseValueSet("I", current);
    }

    /// <summary>
    /// Builds the generator options from one reply in a fixed order: default gain modes, frequency
    /// range, indexed gain-mode lists, then both waveform lists. The reply code is not checked.
    /// </summary>
    public IWfgOptions GetWfgLimits()
    {
        var details = new WfgOptions();
        var result = client.PrepareRequest("CONFIG.WFG.GET").Send();

        try
        {
            details.DefaultCurrent = DecodeWfgGainMode("I", result.Headers);
            details.DefaultVoltage = DecodeWfgGainMode("V", result.Headers);
            var fz = new FrequencySettings()
            {
                DefaultFrequency = result.Headers.GetDouble("HZ.DEFAULT"),
                Minimum = result.Headers.GetDouble("HZ.MINIMUM"),
                Maximum = result.Headers.GetDouble("HZ.MAXIMUM"),
            };
            details.FrequencySettings = fz;

            // Missing counts default to zero, which yields empty arrays instead of failing.
            var vmodes = result.Headers.GetInt32("V_MODES", 0);
            IWfgGainMode[] vm = new IWfgGainMode[vmodes];
            for (int i = 0; i < vmodes; i++)
            {
                // Indexed modes read keys such as VA[1].RMS_MIN, while the default modes above
                // read VA.RMS_MIN.
                vm[i] = DecodeWfgGainMode("V", i, result.Headers);
            }
            details.AdvancedVoltage = vm;

            var imodes = result.Headers.GetInt32("I_MODES", 0);
            IWfgGainMode[] m = new IWfgGainMode[imodes];
            for (int i = 0; i < imodes; i++)
            {
                m[i] = DecodeWfgGainMode("I", i, result.Headers);
            }
            details.AdvancedCurrent = m;

            var vwcount = result.Headers.GetInt32("VWAVE.COUNT", 0);
            Pm335ModelWfg.Options.WaveformDef[] vw = new Pm335ModelWfg.Options.WaveformDef[vwcount];
            for (int i = 0; i < vwcount; i++)
            {
                vw[i] = new Pm335ModelWfg.Options.WaveformDef()
                {
                    Name = result.Headers.GetListValue("VWAVE", i),
                    PeakFactor = result.Headers.GetDouble($"VWAVE[{i}].LIMIT", 1),
                };
            }
            details.VoltageWaveforms = vw;

            var iwcount = result.Headers.GetInt32("IWAVE.COUNT", 0);
            Pm335ModelWfg.Options.WaveformDef[] iw = new Pm335ModelWfg.Options.WaveformDef[iwcount];
            for (int i = 0; i < iwcount; i++)
            {
                iw[i] = new Pm335ModelWfg.Options.WaveformDef()
                {
                    Name = result.Headers.GetListValue("IWAVE", i),
                    PeakFactor = result.Headers.GetDouble($"IWAVE[{i}].LIMIT", 1),
                };
            }
            details.CurrentWaveforms = iw;

            // Raised synchronously before returning, and only when every field parsed; a parse
            // failure skips the event.
            WfgSettingsReceived?.Invoke(this, details);

            return details;
        }
        catch (Exception ex)
        {
            // The message is traced and the exception rethrown with throw; so callers see the
            // original exception and stack.
            Trace.WriteLine(ex.Message);
            throw;
        }

    }

    /// <summary>
    /// With type "I", phases A to C read from IA, IB and IC keys, for example IA.IS_ENABLED and
    /// IA.RMS_MAX.
    /// </summary>
    protected static WfgGainMode DecodeWfgGainMode(string type, IReadOnlyDictionary<string, string> headers)
    {
        return new WfgGainMode()
        {
            Phase1 = DecodeWfgChanLimits(type + "A", headers),
            Phase2 = DecodeWfgChanLimits(type + "B", headers),
            Phase3 = DecodeWfgChanLimits(type + "C", headers),
        };
    }
    /// <summary>
    /// The index is placed after the phase letter, so type "V" with index 2 reads keys such as
    /// VC[2].ABS_MIN.
    /// </summary>
    protected static WfgGainMode DecodeWfgGainMode(string type, int idx, IReadOnlyDictionary<string, string> headers)
    {
        return new WfgGainMode()
        {
            Phase1 = DecodeWfgChanLimits(type + $"A[{idx}]", headers),
            Phase2 = DecodeWfgChanLimits(type + $"B[{idx}]", headers),
            Phase3 = DecodeWfgChanLimits(type + $"C[{idx}]", headers),
        };
    }

    /// <summary>
    /// Reads the enable flag plus RMS and absolute minimum and maximum under one channel prefix;
    /// all five keys share that prefix.
    /// </summary>
    protected static ChannelLimits DecodeWfgChanLimits(string channel, IReadOnlyDictionary<string, string> headers)
    {
        return new ChannelLimits()
        {
            IsEnabled = headers.GetBoolean(channel + ".IS_ENABLED"),
            RmsMinimum = headers.GetDouble(channel + ".RMS_MIN"),
            RmsMaximum = headers.GetDouble(channel + ".RMS_MAX"),
            AbsMinimum = headers.GetDouble(channel + ".ABS_MIN"),
            AbsMaximum = headers.GetDouble(channel + ".ABS_MAX"),
        };
    }


    #endregion Waveform Generator Commands

    #region IDispose

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Set before IsOpenChanged is raised, so a handler that reads IsOpen already sees
            // false, and before the client is disposed, whose Disposed event calls back here.
            disposedValue = true;
            // With disposing false the client is left alone, but the wrapper is still marked
            // closed and the event still fires.
            if (disposing)
            {
                this.client.Dispose();
            }


            // The only place this event is raised, and always with false, so subscribers are told
            // of closure once per instance.
            IsOpenChanged?.Invoke(this, false);
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        // No finalizer is shown in this class, so this only stops finalization from any derived
        // type's finalizer.
        GC.SuppressFinalize(this);
    }

    #endregion IDispose

    /// <summary>
    /// Raised once, with false, when the wrapper closes, whether through Close, Dispose, client
    /// disposal or a false status event.
    /// </summary>
    public event EventHandler<bool> IsOpenChanged;
    /// <summary>
    /// Carries the options parsed by GetWfgLimits, raised on the calling thread just before they
    /// are returned.
    /// </summary>
    public event EventHandler<IWfgOptions>? WfgSettingsReceived;

    #endregion Public methods
}
#endregion Class: Pm335vClient
