using System.IO.Ports;
using ObveDex.Hardware;
using ObveDex.Model;
using Stubs.Mt707Device;
using Tordenia.Comm;
using Tordenia.Zera;
using Tordenia.Zera.Hardware;
using Zaldefen.Common.Math;

namespace Tests.Devices;

/// <summary>MT707 load box drive and meter test through 023 over a pty link to the MT707 stand-in.</summary>
[Collection("Devices")]
public class Mt707Tests
{
    internal static PhasorArray Drive() => new()
    {
        V1 = new Phasor(120, 0), V2 = new Phasor(120, 240), V3 = new Phasor(0, 120),
        I1 = new Phasor(5, 30), I2 = new Phasor(5, 270), I3 = new Phasor(0, 150),
    };

    internal static SerialServerCommWrapper Link(PtyPair pty) => new(pty.Host, 9600, StopBits.Two, 8, Parity.None);

    static WaveformPhaseMapping Mapping(double amp, params double[] angles)
    {
        var m = new WaveformPhaseMapping();
        foreach (var (p, a) in new[] { "A", "B", "C" }.Zip(angles))
            m[p] = new AmplitudePhasePair { Amplitude = amp, Phase = a, Active = true };
        return m;
    }

    // Load box drive: init, start, read back, faults, stop.
    [Fact]
    public void Mt707_drive_starts_reads_back_and_stops()
    {
        using var pty = new PtyPair();
        var device = new Mt707Device();
        device.Start(pty.Device);
        using var comm = Link(pty);
        try
        {
            var box = new MT707_LoadBox(comm);
            box.StartWFG(Drive(), 50, 0);
            Assert.Equal(LoadboxStatus.On, box.Status);
            Assert.Equal(new[] { true, true, false, true, true, false }, device.Enabled);
            Assert.Equal(50, device.Frequency);

            var data = box.GetDriveData();
            Assert.Equal(120, data.DriveValues.V2.Magnitude, 3);
            Assert.Equal(240, data.DriveValues.V2.Phase, 3);
            Assert.Equal(0, data.DriveValues.V3.Magnitude, 3);
            Assert.Equal(System.Math.Cos(System.Math.PI / 6), data.Pf.Phase1, 3);
            Assert.Equal(System.Math.Cos(System.Math.PI / 6), data.SysPf, 3);    // averaged over the two live phases
            Assert.Equal(2 * 600 * System.Math.Cos(System.Math.PI / 6), data.SysWatts, 1);
            Assert.False(((ErrorData)box.GetErrorData()).Error);
            Assert.True(box.CheckConnectionGood());

            box.StopWFG();
            Assert.Equal(LoadboxStatus.Off, box.Status);
            Assert.DoesNotContain(true, device.Enabled);
        }
        finally { device.Stop(); }
    }

    // On a machine whose culture writes a decimal comma, the drive reads back in the device's
    // decimal points; the system PF averages the phases that carry both voltage and current.
    [Fact]
    public void Mt707_drive_reads_back_on_a_decimal_comma_machine()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
        using var pty = new PtyPair();
        var device = new Mt707Device();
        device.Start(pty.Device);
        using var comm = Link(pty);
        try
        {
            var box = new MT707_LoadBox(comm);
            var drive = Drive();
            drive.I2 = new Phasor(0, 270);   // phase B: voltage alone
            box.StartWFG(drive, 50, 0);
            var data = box.GetDriveData();
            Assert.Equal(120, data.DriveValues.V2.Magnitude, 3);
            Assert.Equal(System.Math.Cos(System.Math.PI / 6), data.SysPf, 3);
            box.StopWFG();
        }
        finally { device.Stop(); System.Globalization.CultureInfo.CurrentCulture = culture; }
    }

    // Lab meter test: waveform provider drives, test provider sets up, starts, polls and reads the error.
    [Fact]
    public void Mt707_meter_test_runs_to_finished_with_the_meter_error()
    {
        using var pty = new PtyPair();
        var device = new Mt707Device { MeterErrorPercent = 0.25 };
        device.Start(pty.Device);
        using var comm = Link(pty);
        try
        {
            var wfg = new MT707_WFGProvider(comm);
            wfg.StartWFG(Mapping(120, 0, 240, 120), Mapping(5, 0, 240, 120), 60, 0);
            Assert.Equal(1800, wfg.GetDriveData().SysWatts, 1);
            Assert.Equal(1, wfg.GetDriveData().SysPf, 3);

            var sent = new System.Collections.Concurrent.ConcurrentQueue<string>();
            device.Log = sent.Enqueue;
            var test = new MT707_TestProvider(comm, CancellationToken.None);
            test.SetupTest(new TestSetupInfo { Kt = 0.01, NumberOfPulses = 5 });   // 100000 impulses/kWh
            Assert.Contains(sent, l => l.StartsWith("<- AEP100000;05;5;0 "));
            test.StartTest();
            var until = DateTime.Now.AddSeconds(10);
            int status;
            while ((status = test.GetTestStatus()) != 3 && DateTime.Now < until)
                Assert.InRange(status, 0, 2);
            Assert.Equal(3, status);
            Assert.Equal(0.25, test.GetResult(), 2);
            Assert.Equal(5 / 100000.0 / 1.0025, test.GetTotalEnergy(), 6);   // reference kWh over the counted pulses
            test.GetAllTotalEnergies(out double va, out double var, out double watt, 1);
            Assert.Equal(test.GetTotalEnergy(), watt);

            wfg.StopWFG();
            Assert.DoesNotContain(true, device.Enabled);
        }
        finally { device.Stop(); }
    }

    // A finished status whose result line is no number is an error, not the last result (or -1) again.
    [Fact]
    public void Mt707_finished_status_with_a_result_that_is_no_number_throws()
    {
        var test = new MT707_TestProvider(new ScriptedComm("3\r\n------\r\n0;0.001000\r\n0\r\nAESACK\r"), CancellationToken.None);
        Assert.Throws<Exception>(() => test.GetTestStatus());
    }

    /// <summary>Answers every command sent with the same reply.</summary>
    sealed class ScriptedComm(string reply) : ICommunicationInterface
    {
        bool sent;
        public string ReadData() { var r = sent ? reply : ""; sent = false; return r; }
        public string ReadLine() => ReadData();
        public void SendData(string data) => sent = true;
        public void SendLine(string data) => sent = true;
        public void Dispose() { }
    }

    // The status reply's fault digits read alike through the load box and the waveform provider.
    [Fact]
    public void Mt707_fault_flags_come_from_the_status_digits()
    {
        using var pty = new PtyPair();
        var device = new Mt707Device { MaxVoltage = 110, MaxCurrent = 4 };   // VA, VB and IA, IB over range
        device.Start(pty.Device);
        using var comm = Link(pty);
        try
        {
            var box = new MT707_LoadBox(comm);
            box.StartWFG(Drive(), 60, 0);
            var fromBox = (ErrorData)box.GetErrorData();
            var fromWfg = new MT707_WFGProvider(comm).GetErrorData();
            foreach (var e in new[] { fromBox, fromWfg })
            {
                Assert.Equal((true, true, false), (e.Phase_Error_VA, e.Phase_Error_VB, e.Phase_Error_VC));
                Assert.Equal((true, true, false), (e.Phase_Error_IA, e.Phase_Error_IB, e.Phase_Error_IC));
            }
            Assert.Equal("Phase Fault(s) on Phase(s):  VA VB IA IB", fromBox.Error_String);
            Assert.True(box.CheckConnectionGood());
        }
        finally { device.Stop(); }
    }
}
