/*
 * Turns one incoming request's header values into a DmmData snapshot of three-phase readings and
 * broadcasts it on the default WeakReferenceMessenger. Each call reads every header afresh and
 * keeps no state between calls, so each request yields exactly one independent message. Phasor
 * headers come in MAG/PHASE pairs and are combined by a local helper. The other quantities are
 * read as one header per phase plus a system value. The handler always returns null, so no reply
 * object is built for the sender.
 */
using CommandLine;
using Zaldefen.Common.Math;
using Zaldefen.Common.Net.SimpleIpc;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using CommunityToolkit.Mvvm.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com
{
  /// <summary>
  /// Used for receiving DMM data.
  /// </summary>
  internal class DmmUpdateHandler : ISipcHandler
  {
    public const string HANDLE = "DMM";

    /// <inheritdoc />
    public ISipcResponse HandleIt(ISipcRequest request)
    {
      var headers = request.Headers;
      // Builds a phasor from the pair of headers named by the prefix; for example, "RMS.V1" reads
      // RMS.V1.MAG and RMS.V1.PHASE. It captures headers from the enclosing method.
      Phasor GetPhasor(string pname)
      {
        var mag = headers.GetDouble($"{pname}.MAG");
        var phase = headers.GetDouble($"{pname}.PHASE");
        return new Phasor(mag, phase);
      }
      // Every header here is read with the single-argument GetDouble, with no default passed,
      // unlike the defaulted reads in MeterTestDataHandler.
      var data = new DmmData
      {
        RmsValues = new PhasorArray
        {
          V1 = GetPhasor("RMS.V1"),
          V2 = GetPhasor("RMS.V2"),
          V3 = GetPhasor("RMS.V3"),
          I1 = GetPhasor("RMS.I1"),
          I2 = GetPhasor("RMS.I2"),
          I3 = GetPhasor("RMS.I3"),
          VSys = headers.GetDouble("RMS.VSYS"),
          ISys = headers.GetDouble("RMS.ISYS")
        },
        FundVoltage = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("FUND.V1"),
          Phase2 = headers.GetDouble("FUND.V2"),
          Phase3 = headers.GetDouble("FUND.V3"),
        },
        VfSys = headers.GetDouble("FUND.VSYS"),
        FundCurrent = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("FUND.I1"),
          Phase2 = headers.GetDouble("FUND.I2"),
          Phase3 = headers.GetDouble("FUND.I3"),
        },
        IfSys = headers.GetDouble("FUND.ISYS"),
        Delta = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("DELTAS.P1"),
          Phase2 = headers.GetDouble("DELTAS.P2"),
          Phase3 = headers.GetDouble("DELTAS.P3"),
        },
        PowerFactor = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("DELTAS.PF1"),
          Phase2 = headers.GetDouble("DELTAS.PF2"),
          Phase3 = headers.GetDouble("DELTAS.PF3"),
        },
        PfSys = headers.GetDouble("DELTAS.PFSYS"),
        W = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("W.P1"), // no calculation
          Phase2 = headers.GetDouble("W.P2"), // no calculation
          Phase3 = headers.GetDouble("W.P3")  // no calculation
        },
        WSys = headers.GetDouble("W.SYS"),
        Va = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VA.P1"),// no calculation
          Phase2 = headers.GetDouble("VA.P2"),// no calculation
          Phase3 = headers.GetDouble("VA.P3"),// no calculation
        },
        VaSys = headers.GetDouble("VA.SYS"),
        Var = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VAR.P1"),
          Phase2 = headers.GetDouble("VAR.P2"),
          Phase3 = headers.GetDouble("VAR.P3"),
        },
        VarSys = headers.GetDouble("VAR.SYS"),
        Vthd = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("VTHD.P1"),
          Phase2 = headers.GetDouble("VTHD.P2"),
          Phase3 = headers.GetDouble("VTHD.P3"),
        },

        VthdSys = headers.GetDouble("VTHD.SYS"),
        Ithd = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("ITHD.P1"),
          Phase2 = headers.GetDouble("ITHD.P2"),
          Phase3 = headers.GetDouble("ITHD.P3"),
        },

        IthdSys = headers.GetDouble("ITHD.SYS"),
        Hz = new PhaseValueSet<double>()
        {
          Phase1 = headers.GetDouble("HZ.P1"),
          Phase2 = headers.GetDouble("HZ.P2"),
          Phase3 = headers.GetDouble("HZ.P3"),
        },

        HzSys = headers.GetDouble("HZ.SYS"),

      };
      // Recipients registered on the default messenger for DmmData get the snapshot, and with none
      // registered the send has no effect. The messenger holds recipients by weak reference, so
      // the handler needs no knowledge of who listens.
      WeakReferenceMessenger.Default.Send(data);
      // Null in every case, because the data goes out only through the messenger.
      return null;
    }
  }
}
