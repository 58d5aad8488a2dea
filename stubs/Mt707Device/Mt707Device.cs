/*
 * Stand-in for the Zera MT707 three-phase source with reference meter, as 023 Tordenia.Zera drives it
 * (ZeraCommHandler over a serial link, 9600 8N2): ASCII commands "<ID><body>\r".
 * It keeps what it is sent (frequency, per-phase amplitudes and angles, output enables, measurement mode,
 * meter constant and pulse count) and answers from that state:
 *  - A-commands (APF, ATI, AAM, AMT, AER, AEE, AEB, AEP, ...) with "<ID>ACK"; S-commands with "SOK<rest>"
 *    (S3CM<b> with "SOK3CM<b>");
 *  - AME with "index;value" lines (0-2 Vrms, 3-5 Irms, 6-11 angles, 12-14 pf, 15-23 W/var/VA,
 *    24-26 totals, 28 Hz) computed from the outputs that are on, then "AMEACK";
 *  - SSM with a 16-digit status line: digit 8 = voltage faults (bits 0-2), 13 = IB/IC (bits 0-1),
 *    14 = IA (bit 3); a fault is an output that is on above MaxVoltage / MaxCurrent;
 *  - AES with "status\r\nresult\r\n0;energy\r\n0\r\nAESACK": after AEB the meter under test (an ideal meter
 *    registering MeterErrorPercent too much) pulses at power x impulses-per-kWh; status 1 waits for its first
 *    pulse, 2 counts, 3 is finished with the error in percent; energy is the reference energy in kWh.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Text;

namespace Stubs.Mt707Device;

public sealed class Mt707Device
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public double MeterErrorPercent { get; set; }
    public double MaxVoltage { get; set; } = 500;
    public double MaxCurrent { get; set; } = 120;
    public Action<string> Log { get; set; }

    // source state
    public double Frequency { get; private set; } = 60;
    public double[] Amplitude { get; } = new double[6];   // VA VB VC IA IB IC
    public double[] Angle { get; } = new double[6];
    public bool[] Enabled { get; } = new bool[6];
    public string MeasurementMode { get; private set; } = "4WA";

    // energy test state
    double impulsesPerKwh;
    int pulses;
    Stopwatch testClock;

    Stream stream;
    Thread thread;
    volatile bool running;
    SerialPort ownPort;

    public void Start(string portName)
    {
        ownPort = new SerialPort(portName, 9600, Parity.None, 8, StopBits.Two) { ReadTimeout = 200 };
        ownPort.Open();
        Start(ownPort.BaseStream);
    }

    public void Start(Stream link)
    {
        stream = link;
        running = true;
        thread = new Thread(Run) { IsBackground = true, Name = "Mt707Device" };
        thread.Start();
    }

    public void Stop()
    {
        running = false;
        thread?.Join(2000);
        ownPort?.Dispose();
        ownPort = null;
    }

    void Run()
    {
        var line = new StringBuilder();
        var buf = new byte[256];
        while (running)
        {
            // A timed-out read on a serial port can swallow the bytes that arrive as it times out,
            // so the own port is read only once it holds data.
            if (ownPort != null && ownPort.BytesToRead == 0) { Thread.Sleep(20); continue; }
            int n;
            try { n = stream.Read(buf, 0, buf.Length); }
            catch (TimeoutException) { continue; }
            catch (Exception) when (!running) { break; }
            catch (IOException) { Thread.Sleep(50); continue; }
            if (n == 0) { Thread.Sleep(20); continue; }
            for (int i = 0; i < n; i++)
            {
                char c = (char)buf[i];
                if (c != '\r') { if (c != '\n') line.Append(c); continue; }
                if (line.Length == 0) continue;
                string cmd = line.ToString();
                line.Clear();
                string reply;
                lock (this) reply = Handle(cmd);
                Log?.Invoke($"<- {cmd}   -> {reply.Replace("\r\n", " | ").Replace("\r", "")}");
                var bytes = Encoding.ASCII.GetBytes(reply);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }
    }

    /// <summary>Answers one command line (without its CR).</summary>
    public string Handle(string cmd)
    {
        string id = cmd.StartsWith("S3") ? cmd[..Math.Min(4, cmd.Length)] : cmd[..Math.Min(3, cmd.Length)];
        string body = cmd[id.Length..];
        switch (id)
        {
            case "SFR": Frequency = Num(body); break;
            case "SUP": SetPhases(body, 0); break;
            case "SIP": SetPhases(body, 3); break;
            case "SUI":
                for (int i = 0; i < 6 && i < body.Length; i++)
                    Enabled[i] = body[i] == (i < 3 ? 'E' : 'P');
                break;
            case "AMT": MeasurementMode = body; break;
            case "AEP":
                var f = body.Split(';');
                impulsesPerKwh = Num(f[0]) * Math.Pow(10, int.Parse(f[1], Inv) - 5);
                pulses = int.Parse(f[2], Inv);
                testClock = null;
                break;
            case "AEB": testClock = Stopwatch.StartNew(); break;
            case "AEE": testClock = null; break;
            case "AME": return DriveData() + "AMEACK\r";
            case "AES": return TestStatus() + "AESACK\r";
            case "SSM": return Status() + "\r";
        }
        if (id[0] == 'S')
            return "SOK" + id[1..] + (id == "S3CM" ? body : "") + "\r";
        return id + "ACK\r";
    }

    static double Num(string s) => double.Parse(s.Trim().Replace(',', '.'), Inv);

    // body: tag(3) amp angle 'S' amp angle 'T' amp angle; amplitudes have three decimals
    void SetPhases(string body, int first)
    {
        var parts = body[3..].Split('S', 'T');
        for (int p = 0; p < 3 && p < parts.Length; p++)
        {
            int cut = parts[p].IndexOfAny(new[] { '.', ',' }) + 4;
            Amplitude[first + p] = Num(parts[p][..cut]);
            Angle[first + p] = Num(parts[p][cut..]);
        }
    }

    double Out(int i) => Enabled[i] ? Amplitude[i] : 0;

    (double w, double var, double va) PhasePower(int p)
    {
        double va = Out(p) * Out(p + 3);
        double phi = (Angle[p] - Angle[p + 3]) * Math.PI / 180;
        return (va * Math.Cos(phi), va * Math.Sin(phi), va);
    }

    string DriveData()
    {
        var sb = new StringBuilder();
        void Line(int idx, double v) => sb.Append(idx.ToString(Inv)).Append(';').Append(v.ToString("0.0000", Inv)).Append("\r\n");
        for (int i = 0; i < 6; i++) Line(i, Out(i));
        for (int i = 0; i < 6; i++) Line(6 + i, Angle[i]);
        double sw = 0, svar = 0, sva = 0;
        for (int p = 0; p < 3; p++) { var (w, _, va) = PhasePower(p); Line(12 + p, va == 0 ? 0 : w / va); }
        for (int p = 0; p < 3; p++) { var x = PhasePower(p); Line(15 + p, x.w); sw += x.w; }
        for (int p = 0; p < 3; p++) { var x = PhasePower(p); Line(18 + p, x.var); svar += x.var; }
        for (int p = 0; p < 3; p++) { var x = PhasePower(p); Line(21 + p, x.va); sva += x.va; }
        Line(24, sw); Line(25, svar); Line(26, sva);
        Line(28, Frequency);
        return sb.ToString();
    }

    string Status()
    {
        var s = new string('0', 16).ToCharArray();
        int v = 0, ibc = 0, ia = 0;
        for (int p = 0; p < 3; p++) if (Enabled[p] && Amplitude[p] > MaxVoltage) v |= 1 << p;
        if (Enabled[3] && Amplitude[3] > MaxCurrent) ia |= 1 << 3;
        if (Enabled[4] && Amplitude[4] > MaxCurrent) ibc |= 1 << 0;
        if (Enabled[5] && Amplitude[5] > MaxCurrent) ibc |= 1 << 1;
        s[8] = v.ToString("X")[0]; s[13] = ibc.ToString("X")[0]; s[14] = ia.ToString("X")[0];
        return new string(s);
    }

    // Power the reference meter sees for the mode set by AMT: reactive for 4WR, else active (W).
    double ModePower()
    {
        double sum = 0;
        for (int p = 0; p < 3; p++) { var x = PhasePower(p); sum += MeasurementMode == "4WR" ? x.var : x.w; }
        return Math.Abs(sum);
    }

    string TestStatus()
    {
        int status = 0;
        double result = 0, energyKwh = 0;
        if (testClock != null && impulsesPerKwh > 0 && pulses > 0)
        {
            double meterWatts = ModePower() * (1 + MeterErrorPercent / 100);
            double pulseRate = meterWatts * impulsesPerKwh / 3.6e6;          // meter pulses per second
            double t = testClock.Elapsed.TotalSeconds;
            double first = pulseRate > 0 ? 1 / pulseRate : double.PositiveInfinity;
            double span = pulses / Math.Max(pulseRate, 1e-12);                  // time for the counted pulses
            if (t < first) status = 1;
            else
            {
                double counted = Math.Min(t - first, span);
                energyKwh = ModePower() * counted / 3.6e6;
                if (t - first < span) status = 2;
                else
                {
                    status = 3;
                    double meterKwh = pulses / impulsesPerKwh;
                    result = (meterKwh - energyKwh) / energyKwh * 100;
                }
            }
        }
        return $"{status}\r\n{result.ToString("0.000", Inv)}\r\n0;{energyKwh.ToString("0.000000", Inv)}\r\n0\r\n";
    }
}
