/*
 * Turns meter-test progress requests into registration results and hands them to subscribers
 * through two .NET events rather than the messenger. HandleIt first checks the IS_ERROR flag, and
 * if it is set, it only raises MeterDataUpdateError with the first error message. Otherwise
 * ParseData builds an IMeterTestData from the headers, and HandleIt wraps it with the final,
 * end-of-interval and remaining-time flags before raising MeterDataUpdate. ParseData and
 * SendMeterDataUpdate are protected and HandleIt is virtual, so a derived handler can reuse the
 * parsing and raising steps in its own flow.
 */
using System;
using Zaldefen.Common.Math;
using Zaldefen.Common.Net.SimpleIpc;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using ZaldefenRegistrationDataUpdateMesage = Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests.RegistrationDataUpdateMessage;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com
{
  internal class MeterTestDataHandler : ISipcHandler
  {
    public const string HANDLE = "METER_TEST.DATA";
    /// <summary>
    /// Raised once per successfully parsed request. Subscribers run inside HandleIt's try block, so
    /// an exception they throw is reported through MeterDataUpdateError.
    /// </summary>
    public event EventHandler<ZaldefenRegistrationDataUpdateMesage> MeterDataUpdate;
    /// <summary>
    /// Carries either the instrument's own error text or the message of an exception caught while
    /// handling the request.
    /// </summary>
    public event EventHandler<string> MeterDataUpdateError;
    public virtual ISipcResponse HandleIt(ISipcRequest request)
    {
      try
      {
        var isError = request.Headers.GetBoolean("IS_ERROR", false);
        // Error reports skip parsing entirely, so no data update is raised for them.
        if (isError)
        {
          MeterDataUpdateError?.Invoke(this, request.Headers.Get("ERROR[0].MESSAGE"));
          return null;
        }
        var data = ParseData(request);
        var isFinal = request.Headers.GetBoolean("IS_FINAL", false);
        var endOfInterval = request.Headers.GetBoolean("END_OF_INTERVAL", false);
        // The remaining time arrives in seconds; for example, 90.5 becomes a TimeSpan of 1 min
        // 30.5 s, and the 0.0 fallback maps to TimeSpan.Zero.
        var totalTimeRemaining = TimeSpan.FromSeconds(request.Headers.GetDouble("TOTAL_TIME_REMAINING", 0.0));
        var message = new ZaldefenRegistrationDataUpdateMesage(data)
        {
          IsFinal = isFinal,
          EndOfInterval = endOfInterval,
          TotalTimeRemaining = totalTimeRemaining
        };
        SendMeterDataUpdate(message);
      }
      catch (Exception e)
      {
        MeterDataUpdateError?.Invoke(this, e.Message);
      }
      // Null is returned on every path, including errors, because results go out only through the
      // events.
      return null;
    }

    protected void SendMeterDataUpdate(ZaldefenRegistrationDataUpdateMesage message)
    {
      MeterDataUpdate?.Invoke(this, message);
    }

    protected IMeterTestData ParseData(ISipcRequest request)
    {
      var headers = request.Headers;

      Phasor GetPhasor(string pname)
      {
        return new Phasor()
        {
          Magnitude = headers.GetDouble($"{pname}.MAG"),
          Phase = headers.GetDouble($"{pname}.PHASE")
        };
      }

      DateTimeOffset timeStamp;
      // A missing TIMESTAMP and one that DateTimeOffset.Parse cannot read both leave the interval
      // start at default(DateTimeOffset) instead of failing the whole update.
      if (headers.ContainsKey("TIMESTAMP"))
      {
        try
        {
          timeStamp = DateTimeOffset.Parse(headers.Get("TIMESTAMP"));
        }
        catch (Exception)
        {
          timeStamp = default;
        }
      }
      else
      {
        timeStamp = default;

      }
      var rms = new PhasorArray
      {
        V1 = GetPhasor("RMS.V1"),
        V2 = GetPhasor("RMS.V2"),
        V3 = GetPhasor("RMS.V3"),
        VSys = headers.GetDouble("RMS.VSYS"),
        I1 = GetPhasor("RMS.I1"),
        I2 = GetPhasor("RMS.I2"),
        I3 = GetPhasor("RMS.I3"),
        ISys = headers.GetDouble("RMS.ISYS")
      };
      var elapsedSeconds = headers.GetDouble("TIME_SECONDS", 0.0);
      var elapsed = TimeSpan.FromSeconds(elapsedSeconds);

      // Current-squared hours per phase are computed from the RMS current magnitudes rather than
      // read from headers. For example, 5 A with TIME_SECONDS at 1800 (0.5 h) gives 25 × 0.5 =
      // 12.5. The system value below is i2h.Sum().
      var i2h = new PhaseValueSet<double>()
      {
        Phase1 = rms.I1.Magnitude * rms.I1.Magnitude * elapsed.TotalHours,
        Phase2 = rms.I2.Magnitude * rms.I2.Magnitude * elapsed.TotalHours,
        Phase3 = rms.I3.Magnitude * rms.I3.Magnitude * elapsed.TotalHours,
      };

      // IntervalIndex falls back to 1 and the counts and energies fall back to 0.0. The
      // power-factor headers are read with no default supplied, and Passed uses GetOptionalBoolean
      // instead.
      var result = new MeterTestData()
      {
        IntervalIndex = headers.GetInt32("INTERVAL_INDEX", 1),
        IntervalStart = timeStamp,
        TimeElapsed = elapsed,
        TimeRemaining = TimeSpan.FromSeconds(headers.GetDouble("TIME_REMAINING", 0.0)),
        PulsesExpected = headers.GetDouble("PULSES_EXPECTED", 0.0),
        PulsesRecieved = headers.GetDouble("PULSES_MEASURED", 0.0),
        Registration = headers.GetDouble("REGISTRATION", 0.0),

        Passed = headers.GetOptionalBoolean("PASSED"),
        RmsValues = rms,
        PowerFactor = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("DELTAS.PF1"),
          Phase2 = headers.GetDouble("DELTAS.PF2"),
          Phase3 = headers.GetDouble("DELTAS.PF3"),
        },
        PowerFactorSystem = headers.GetDouble("DELTAS.PFSYS"),

        W = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("W.P1", 0.0),
          Phase2 = headers.GetDouble("W.P2", 0.0),
          Phase3 = headers.GetDouble("W.P3", 0.0)
        },
        WSystem = headers.GetDouble("W.SYS", 0.0),
        Va = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VA.P1", 0.0),
          Phase2 = headers.GetDouble("VA.P2", 0.0),
          Phase3 = headers.GetDouble("VA.P3", 0.0)
        },
        VaSystem = headers.GetDouble("VA.SYS", 0.0),
        Var = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VAR.P1", 0.0),
          Phase2 = headers.GetDouble("VAR.P2", 0.0),
          Phase3 = headers.GetDouble("VAR.P3", 0.0)
        },
        VarSystem = headers.GetDouble("VAR.SYS", 0.0),
        Wh = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("WH.P1", 0.0),
          Phase2 = headers.GetDouble("WH.P2", 0.0),
          Phase3 = headers.GetDouble("WH.P3", 0.0)
        },
        WhSystem = headers.GetDouble("WH.SYS", 0.0),
        Vah = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VAH.P1", 0.0),
          Phase2 = headers.GetDouble("VAH.P2", 0.0),
          Phase3 = headers.GetDouble("VAH.P3", 0.0)
        },
        VahSystem = headers.GetDouble("VAH.SYS", 0.0),
        Varh = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VARH.P1", 0.0),
          Phase2 = headers.GetDouble("VARH.P2", 0.0),
          Phase3 = headers.GetDouble("VARH.P3", 0.0)
        },
        VarhSystem = headers.GetDouble("VARH.SYS", 0.0),
        I2h = i2h,
        I2hSystem = i2h.Sum(),
        Vthd = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VTHD.P1", 0.0),
          Phase2 = headers.GetDouble("VTHD.P2", 0.0),
          Phase3 = headers.GetDouble("VTHD.P3", 0.0)
        },
        Ithd = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("ITHD.P1", 0.0),
          Phase2 = headers.GetDouble("ITHD.P2", 0.0),
          Phase3 = headers.GetDouble("ITHD.P3", 0.0)
        },
        Frequency = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("HZ.P1", 0.0),
          Phase2 = headers.GetDouble("HZ.P2", 0.0),
          Phase3 = headers.GetDouble("HZ.P3", 0.0)
        }
      };
      // Derived values are filled in only after every header has been copied into result. POWER
      // mode calls CalculateEnergy and ENERGY mode calls CalculatePower. Any other value,
      // including the empty-string fallback for a missing MODE, leaves the parsed values
      // untouched.
      var mode = headers.Get("MODE", string.Empty);
      switch (mode)
      {
        case "POWER":
          result.CalculateEnergy();
          break;
        case "ENERGY":
          result.CalculatePower();
          break;
      }

      return result;
    }
  }
}
