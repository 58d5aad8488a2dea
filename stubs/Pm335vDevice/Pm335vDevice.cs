/*
 * Stand-in for the PM335V load box on the LAN, as 018's Pm335vNetLocator, Pm335vClient and
 * Pm335vAdminClient reach it:
 *  - every AdvertInterval it sends a UDP datagram to 127.0.0.1:<advert port> (9001, the discovery
 *    port): the magic 80 77 88 67, then 006's NetworkDeviceAdvertisement (serial, version, product,
 *    API version, 127.0.0.1, TCP port);
 *  - on TCP it speaks SIPC through 006's own BidiSipcClient (its listener sends ACK and response),
 *    with one handler per method the clients call, answering with the keys they read;
 *  - it keeps its state, so readbacks show what was set: device info, burden, pass-through, WFG
 *    (waveforms, frequency, modes, enables, magnitudes and angles, running), the calibration table
 *    (factory reset restores it), two FPGA banks and the last firmware; uploads are checked
 *    against their CRC32 header. The battery drains with the load that is switched on.
 * Admin methods need the AUTH header that Pm335vAdminClient sends; without it they answer 403.
 */
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;

namespace Stubs.Pm335vDevice;

public sealed class Pm335vDevice : IDisposable
{
    static readonly byte[] Magic = { 0x80, 0x77, 0x88, 0x67 };
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const string DATE_FMT = "yyyy-MM-dd";
    static readonly string[] Channels = { "VA", "VB", "VC", "IA", "IB", "IC" };
    static readonly string[] LimitKeys = { "IS_ENABLED", "RMS_MIN", "RMS_MAX", "ABS_MIN", "ABS_MAX" };
    static readonly double[] BurdenOptions = { 0.1, 0.2, 0.5, 0.9, 1.8, 4.0, 8.0 };
    static readonly (string Name, double Limit)[] Waveforms =
        { ("SINE", 1.414), ("QUADRIFORM", 1.9), ("PEAKED", 2.0), ("PHASE_FIRED_90", 1.8), ("PULSE", 2.5) };
    const double BatteryCapacityAh = 5.2;

    public Action<string> Log { get; set; }
    public string SerialNumber { get; set; } = "P335V0001";
    public string Model { get; set; } = "335V";
    public DateTime ManufactureDate { get; set; } = new(2023, 6, 1);
    public Version SoftwareVersion { get; set; } = new(1, 4, 2);
    public DateTime SoftwareDate { get; set; } = new(2024, 3, 5, 14, 3, 22);
    public TimeSpan AdvertInterval { get; set; } = TimeSpan.FromSeconds(1);
    public int TcpPort { get; private set; }
    public byte[] Firmware { get; private set; }

    readonly object state = new();
    readonly BasicSipcRouter router = new();
    readonly List<BidiSipcClient> links = new();
    TcpListener listener;
    UdpClient advertiser;
    Timer advertTimer;
    volatile bool running;

    // burden, pass-through
    string burdenChannel = "OFF";
    double burden;
    bool passthrough;

    // waveform generator: index 0-5 = VA VB VC IA IB IC
    bool wfgRunning, extAsync;
    double frequency = 60;
    int vmode = -1, imode = -1;
    readonly bool[] enable = new bool[6];
    readonly double[] magnitude = new double[6];
    readonly double[] angle = new double[6];
    readonly string[] waveform = Enumerable.Repeat("SINE", 6).ToArray();

    // calibration table as the keys WFG.CAL.GET answers with
    Dictionary<string, string> calibration = FactoryCalibration();

    // FPGA banks
    sealed class Bank { public string Label; public DateTime Compile, Upload; public Version Version; public uint Crc; public byte[] Data; }
    readonly Bank[] banks = new Bank[2];
    int activeBank;

    // battery
    double remainingAh = BatteryCapacityAh * 0.875;
    DateTime lastBatteryUpdate = DateTime.UtcNow;

    public Pm335vDevice()
    {
        var factoryImage = Encoding.ASCII.GetBytes("PM335V FPGA factory image\nDate: Mon Jan 15 09:30:00 2024\n");
        banks[0] = new Bank { Label = "factory", Compile = new(2024, 1, 15), Upload = new(2024, 1, 16), Version = new(2, 1, 0, 0), Data = factoryImage, Crc = Crc32.ComputeCrc32(factoryImage) };

        Handle("CONFIG.SYS.GET", false, (_, r) =>
        {
            r.Headers.Add("DEV.SERIAL", SerialNumber);
            r.Headers.Add("DEV.MODEL", Model);
            r.Headers.Add("DEV.MFG_DATE", ManufactureDate.ToString("yyyyMMdd", Inv));
            r.Headers.Add("SW.VER", SoftwareVersion.ToString());
            r.Headers.Add("SW.DATE", SoftwareDate.ToString("MMM d yyyy HH:mm:ss", Inv));
        });
        Handle("CONFIG.SYS.SET", true, (q, r) =>
        {
            SerialNumber = q.Headers.Get("DEV.SERIAL");
            Model = q.Headers.Get("DEV.MODEL");
            ManufactureDate = DateTime.ParseExact(q.Headers.Get("DEV.MFG_DATE"), "yyyyMMdd", Inv);
        });
        Handle("CONFIG.SYS.UPDATE", true, (q, r) =>
        {
            var data = Body(q);
            if (!CrcMatches(q, data)) { r.Code = 422; return; }
            Firmware = data;
            Log?.Invoke($"firmware received: {data.Length} bytes");
        });
        Handle("BAT.NFO.GET", false, (_, r) => { BatteryInfo(r.Headers); BatteryStatus(r.Headers); });
        Handle("BAT.STATUS.GET", false, (_, r) => BatteryStatus(r.Headers));
        Handle("VCMUX.ENABLE", false, (_, r) => passthrough = true);
        Handle("VCMUX.DISABLE", false, (_, r) => passthrough = false);
        Handle("BRDN.OPT", false, (_, r) => r.Headers.Add("RESISTANCE", (IEnumerable<double>)BurdenOptions));
        Handle("BRDN.GET", false, (_, r) => BurdenState(r.Headers));
        Handle("BRDN.SET", false, (q, r) =>
        {
            var channel = q.Headers.Get("CHANNEL");
            var value = q.Headers.GetDouble("RESISTANCE");
            if (!new[] { "IA", "IB", "IC" }.Contains(channel) || !BurdenOptions.Contains(value)) { r.Code = 400; return; }
            burdenChannel = channel;
            burden = value;
            BurdenState(r.Headers);
        });
        Handle("BRDN.STOP", false, (_, r) => { burdenChannel = "OFF"; burden = 0; BurdenState(r.Headers); });
        Handle("WFG.WAVEFORM.GET", false, (_, r) => WaveformState(r.Headers));
        Handle("WFG.WAVEFORM.SET", false, (q, r) =>
        {
            for (int i = 0; i < 6; i++)
            {
                var key = Channels[i][0] + "WAVE." + Channels[i][1];
                if (q.Headers.TryGetValue(key, out var name))
                {
                    if (!Waveforms.Any(w => w.Name == name)) { r.Code = 400; return; }
                    waveform[i] = name;
                }
            }
            WaveformState(r.Headers);
        });
        Handle("WFG.START", false, (q, r) =>
        {
            var hz = q.Headers.GetDouble("FREQUENCY_HZ", frequency);
            if (hz < Cal("HZ.MINIMUM") || hz > Cal("HZ.MAXIMUM")) { r.Code = 400; return; }
            frequency = hz;
            vmode = q.Headers.GetInt32("VMODE", -1);
            imode = q.Headers.GetInt32("IMODE", -1);
            extAsync = q.Headers.GetBoolean("EXT_ASYNC", extAsync);
            for (int i = 0; i < 6; i++)
                enable[i] = q.Headers.GetBoolean(Channels[i] + ".ENABLE", enable[i]);
            wfgRunning = true;
            Drive(r.Headers);
        });
        Handle("WFG.SET", false, (q, r) =>
        {
            for (int i = 0; i < 6; i++)
            {
                magnitude[i] = q.Headers.GetDouble(Channels[i] + ".MAGNITUDE");
                angle[i] = q.Headers.GetDouble(Channels[i] + ".PHASE");
            }
            Drive(r.Headers);
        });
        Handle("WFG.STOP", false, (_, r) => { wfgRunning = false; Drive(r.Headers); });
        Handle("WFG.GET", false, (_, r) => Drive(r.Headers));
        Handle("CONFIG.WFG.GET", false, (_, r) =>
        {
            foreach (var k in new[] { "HZ.DEFAULT", "HZ.MINIMUM", "HZ.MAXIMUM", "V_MODES", "I_MODES" })
                r.Headers.Add(k, calibration[k]);
            foreach (var ch in Channels)
            {
                foreach (var lk in LimitKeys)
                    r.Headers.Add($"{ch}.{lk}", calibration[$"{ch}[0].{lk}"]);
                for (int m = 0; m < ModeCount(ch[0]); m++)
                    foreach (var lk in LimitKeys)
                        r.Headers.Add($"{ch}[{m}].{lk}", calibration[$"{ch}[{m}].{lk}"]);
            }
            foreach (var list in new[] { "VWAVE", "IWAVE" })
            {
                r.Headers.Add(list, Waveforms.Select(w => w.Name));
                for (int i = 0; i < Waveforms.Length; i++)
                    r.Headers.Add($"{list}[{i}].LIMIT", Waveforms[i].Limit);
            }
        });
        Handle("WFG.CAL.GET", true, (_, r) =>
        {
            foreach (var kv in calibration)
                r.Headers.Add(kv.Key, kv.Value);
        });
        Handle("WFG.CAL.SET", true, (q, r) =>
        {
            var table = new Dictionary<string, string>
            {
                ["HZ.DEFAULT"] = q.Headers.Get("HZ.DEFAULT"),
                ["HZ.MINIMUM"] = q.Headers.Get("HZ.MINIMUM"),
                ["HZ.MAXIMUM"] = q.Headers.Get("HZ.MAXIMUM"),
                ["HZ.FREQ_NCO"] = q.Headers.Get("HZ.FREQ_NCO"),
            };
            foreach (var type in new[] { 'V', 'I' })
            {
                int modes = 0;
                while (q.Headers.ContainsKey($"{type}A[{modes}].SCALE"))
                {
                    foreach (var ch in Channels.Where(c => c[0] == type))
                        foreach (var k in LimitKeys.Append("SCALE").Append("SHIFT"))
                            table[$"{ch}[{modes}].{k}"] = q.Headers.Get($"{ch}[{modes}].{k}");
                    modes++;
                }
                table[$"{type}_MODES"] = modes.ToString(Inv);
            }
            calibration = table;
        });
        Handle("WFG.CAL.RESET", true, (_, r) => calibration = FactoryCalibration());
        Handle("FPGA.IMG.GET", true, (_, r) =>
        {
            r.Headers.Add("IMG_COUNT", banks.Length);
            for (int i = 0; i < banks.Length; i++)
            {
                var b = banks[i];
                r.Headers.Add("BANK_USED", i, b != null);
                if (b == null)
                    continue;
                r.Headers.Add("IMG_LABEL", i, b.Label);
                r.Headers.Add("IMG_SIZE", i, b.Data.Length);
                r.Headers.Add("IMG_COMPILE", i, b.Compile.ToString(DATE_FMT, Inv));
                r.Headers.Add("IMG_UPLOAD", i, b.Upload.ToString(DATE_FMT, Inv));
                r.Headers.Add("IMG_VER_MAJ", i, b.Version.Major);
                r.Headers.Add("IMG_VER_MIN", i, b.Version.Minor);
                r.Headers.Add("IMG_VER_BLD", i, b.Version.Build);
                r.Headers.Add("IMG_VER_REV", i, b.Version.Revision);
                r.Headers.Add("IMG_CRC", i, b.Crc.ToString("X8"));
            }
            r.Headers.Add("IMG_ACTIVE", activeBank);
        });
        Handle("FPGA.IMG.CHECK", true, (q, r) =>
        {
            var id = q.Headers.GetInt32("IMG_BANK_ID");
            var b = id >= 0 && id < banks.Length ? banks[id] : null;
            r.Headers.Add("SUCCESS", b != null && Crc32.ComputeCrc32(b.Data) == b.Crc);
        });
        Handle("FPGA.IMG.UPDATE", true, (q, r) =>
        {
            var data = Body(q);
            if (!CrcMatches(q, data)) { r.Code = 422; return; }
            // The new image goes to the bank that is not running.
            int target = (activeBank + 1) % banks.Length;
            banks[target] = new Bank
            {
                Label = q.Headers.Get("IMG_LABEL"),
                Compile = DateTime.ParseExact(q.Headers.Get("IMG_COMPILE"), DATE_FMT, Inv),
                Upload = DateTime.ParseExact(q.Headers.Get("IMG_UPLOAD"), DATE_FMT, Inv),
                Version = new Version(q.Headers.GetInt32("IMG_VER_MAJ"), q.Headers.GetInt32("IMG_VER_MIN"),
                    Math.Max(0, q.Headers.GetInt32("IMG_VER_BLD")), Math.Max(0, q.Headers.GetInt32("IMG_VER_REV"))),
                Data = data,
                Crc = Crc32.ComputeCrc32(data),
            };
            Log?.Invoke($"FPGA image '{banks[target].Label}' stored in bank {target}");
        });
    }

    /// <summary>
    /// Listens on 127.0.0.1:tcpPort (0 = any free port) and advertises to UDP 127.0.0.1:advertPort
    /// (0 = no advert, for a host that connects by address).
    /// </summary>
    public void Start(int tcpPort = 0, int advertPort = 9001)
    {
        listener = new TcpListener(IPAddress.Loopback, tcpPort);
        listener.Start();
        TcpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        running = true;
        _ = AcceptLoop();
        if (advertPort == 0)
            return;

        advertiser = new UdpClient();
        var advert = new NetworkDeviceAdvertisement
        {
            IpAddress = IPAddress.Loopback,
            Port = (ushort)TcpPort,
            ProductCode = 335,
            ApiVersion = new Version(1, 0),
        };
        var target = new IPEndPoint(IPAddress.Loopback, advertPort);
        advertTimer = new Timer(_ =>
        {
            try
            {
                advert.SerialNumber = SerialNumber;
                advert.SoftwareVersion = SoftwareVersion;
                var ms = new MemoryStream();
                using (var w = new BinaryWriter(ms, Encoding.UTF8, true))
                {
                    w.Write(Magic);
                    advert.StoreBinaryStream(w);
                }
                advertiser?.Send(ms.ToArray(), (int)ms.Length, target);
            }
            catch (Exception ex) { Log?.Invoke("advert: " + ex.Message); }
        }, null, TimeSpan.Zero, AdvertInterval);
    }

    async Task AcceptLoop()
    {
        while (running)
        {
            TcpClient tcp;
            try { tcp = await listener.AcceptTcpClientAsync(); }
            catch { break; }
            Log?.Invoke($"connection from {tcp.Client.RemoteEndPoint}");
            var link = new BidiSipcClient.Builder(tcp.GetStream()) { RequestRouter = router }.Build();
            link.Disposed += (_, __) => tcp.Dispose();
            lock (links)
                links.Add(link);
            link.Open(TimeSpan.Zero);
        }
    }

    /// <summary>Drops every open connection, as a device that loses its link.</summary>
    public void DropConnections()
    {
        lock (links)
        {
            foreach (var l in links)
                l.Dispose();
            links.Clear();
        }
    }

    public void Dispose()
    {
        running = false;
        advertTimer?.Dispose();
        advertiser?.Dispose();
        advertiser = null;
        listener?.Stop();
        DropConnections();
    }

    void Handle(string method, bool admin, Action<ISipcRequest, SipcResponse> body)
    {
        router.RegisterHandler(method, (ISipcRequest q) =>
        {
            var r = new SipcResponse(0);
            if (admin && !q.Headers.ContainsKey("AUTH"))
                r.Code = 403;
            else
                lock (state)
                    body(q, r);
            Log?.Invoke($"{method} -> {r.Code}");
            return r;
        });
    }

    static byte[] Body(ISipcRequest q)
    {
        var ms = new MemoryStream();
        q.Content?.CopyTo(ms);
        return ms.ToArray();
    }

    static bool CrcMatches(ISipcRequest q, byte[] data) =>
        Convert.ToUInt32(q.Headers.Get("CRC32"), 16) == Crc32.ComputeCrc32(data);

    double Cal(string key) => double.Parse(calibration[key], Inv);

    int ModeCount(char type) => int.Parse(calibration[$"{type}_MODES"], Inv);

    void BurdenState(IDictionary<string, string> h)
    {
        h.Add("CHANNEL", burdenChannel);
        h.Add("RESISTANCE", burden);
    }

    void WaveformState(IDictionary<string, string> h)
    {
        for (int i = 0; i < 6; i++)
            h.Add(Channels[i][0] + "WAVE." + Channels[i][1], waveform[i]);
    }

    /// <summary>The drive readback: what is set, on the channels that are enabled while running.</summary>
    void Drive(IDictionary<string, string> h)
    {
        h.Add("IS_RUNNING", wfgRunning);
        for (int i = 0; i < 6; i++)
        {
            bool on = wfgRunning && enable[i];
            h.Add(Channels[i] + ".MAGNITUDE", on ? magnitude[i] : 0.0);
            h.Add(Channels[i] + ".PHASE", on ? angle[i] : 0.0);
        }
    }

    /// <summary>Battery current in A (negative = discharging): base load plus what is switched on.</summary>
    double BatteryCurrent => -(0.35 + (wfgRunning ? 0.9 : 0) + (burdenChannel != "OFF" ? 0.3 : 0) + (passthrough ? 0.05 : 0));

    void BatteryInfo(IDictionary<string, string> h)
    {
        h.Add("MFG_NAME", "Cellpower");
        h.Add("MFG_DATE", "2023-04-20");
        h.Add("DEV_MODEL", "CP-2S2P-52");
        h.Add("DEV_TYPE", "LION");
        h.Add("SERIAL", "B" + SerialNumber);
        h.Add("DSGN_VOLTAGE", 7.2);
        h.Add("DSGN_CAPACITY", BatteryCapacityAh);
    }

    void BatteryStatus(IDictionary<string, string> h)
    {
        var now = DateTime.UtcNow;
        double current = BatteryCurrent;
        remainingAh = Math.Max(0, remainingAh + current * (now - lastBatteryUpdate).TotalHours);
        lastBatteryUpdate = now;
        double percent = remainingAh / BatteryCapacityAh * 100;
        double load = -current;
        double voltage = 6.4 + 1.8 * percent / 100 - 0.1 * load;

        h.Add("BAT_CONNECTED", true);
        h.Add("CHARGE_PERCENT", Math.Round(percent, 3));
        h.Add("ERROR_PERCENT", 2.0);
        h.Add("TEMPERATURE", Math.Round(24 + 4 * load, 2));
        h.Add("VOLTAGE", Math.Round(voltage, 3));
        h.Add("CURRENT", Math.Round(current, 3));
        h.Add("CURRENT_AVG", Math.Round(current * 0.95, 3));
        h.Add("TTE_CURRENT", Math.Round(remainingAh / load * 60, 1));
        h.Add("TTE_AVERAGE", Math.Round(remainingAh / (load * 0.95) * 60, 1));
        h.Add("TTF_AVERAGE", 0.0);
        h.Add("REMAINING", Math.Round(remainingAh, 4));
        h.Add("CAPACITY", BatteryCapacityAh);
        h.Add("SYS.TEMPERATURE", Math.Round(31 + 6 * load, 2));
        h.Add("SYS.VOLTAGE.LOW", 3.3);
        h.Add("SYS.VOLTAGE.SWITCHED", Math.Round(voltage - 0.2, 3));
        h.Add("SYS.VOLTAGE.UNSWICHED", Math.Round(voltage - 0.05, 3));
        h.Add("SYS.VOLTAGE.MAIN", passthrough ? 12.0 : 0.0);
    }

    /// <summary>The factory table: two voltage and two current gain modes (the second voltage mode off).</summary>
    static Dictionary<string, string> FactoryCalibration()
    {
        var t = new Dictionary<string, string>();
        t.Add("HZ.DEFAULT", 60.0);
        t.Add("HZ.MINIMUM", 45.0);
        t.Add("HZ.MAXIMUM", 65.0);
        t.Add("HZ.FREQ_NCO", 19.661);
        t.Add("V_MODES", 2);
        t.Add("I_MODES", 2);
        foreach (var ch in Channels)
            for (int m = 0; m < 2; m++)
            {
                bool v = ch[0] == 'V';
                bool on = !(v && m == 1);
                t.Add($"{ch}[{m}].IS_ENABLED", on);
                t.Add($"{ch}[{m}].RMS_MIN", 0.0);
                t.Add($"{ch}[{m}].RMS_MAX", on ? (v ? 277.0 : 5.0) : 0.0);
                t.Add($"{ch}[{m}].ABS_MIN", 0.0);
                t.Add($"{ch}[{m}].ABS_MAX", on ? (v ? 285.0 : 5.2) : 0.0);
                t.Add($"{ch}[{m}].SCALE", on ? (v ? 295.0 : 5.75) : 0.0);
                t.Add($"{ch}[{m}].SHIFT", on ? (v ? 5.9 : (m == 0 ? 12.4 : -1.67)) : 0.0);
            }
        return t;
    }
}
