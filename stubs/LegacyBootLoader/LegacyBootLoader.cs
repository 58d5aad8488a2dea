/*
 * Stand-in for the legacy analyzer's Ethernet debug (EDBG) boot loader, as 011 Tordenia.LegacyCommission
 * drives it.
 * Serial: after start it prompts once a second with "... or [SPACE] to enter boot loader menu" until it gets a
 * space (or "menu"), then shows its configuration menu and takes 1 <ip>, 2 <mask>, 3 <seconds>, 4 (DHCP toggle),
 * C (copy-to-flash toggle), each redrawing the menu, and D (download).
 * UDP: on D it sends a 64-byte BOOTME (EDBG header) once a second from its command port to BootmeHost:BootmePort,
 * announcing BindAddress. A write request (00 02 "boot.bin" 0 "octet" 0) on the command port is acked (00 04 00 00)
 * and starts the upload; data blocks (00 03 <block BE> <up to 512 bytes>) on the data port are acked (00 04 <block>)
 * to their sender and appended in order (a repeat of the last block is acked again); a block shorter than 512 ends
 * the image. The jump (EDBG header, service FF, command 02) on the command port is answered with the same header
 * and raises JumpReceived.
 */
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Text;

namespace Stubs.LegacyBootLoader;

public sealed class LegacyBootLoader
{
    public IPAddress BindAddress { get; set; } = IPAddress.Loopback;
    public IPAddress BootmeHost { get; set; } = IPAddress.Loopback;
    public int BootmePort { get; set; } = 980;
    public int CommandPort { get; set; } = 980;
    public int DataPort { get; set; } = 1024;
    public Action<string> Log { get; set; }

    // boot-loader settings shown in the menu
    public string IpAddress { get; private set; } = "0.0.0.0";
    public string SubnetMask { get; private set; } = "0.0.0.0";
    public int BootDelay { get; private set; } = 5;
    public bool Dhcp { get; private set; } = true;
    public bool CopyToFlash { get; private set; }

    public byte[] Image => image.ToArray();
    public bool ImageComplete { get; private set; }
    public event Action JumpReceived;

    enum Mode { Prompt, Menu, Input, Download }
    Mode mode = Mode.Prompt;
    char inputFor;
    readonly StringBuilder input = new();
    readonly MemoryStream image = new();
    int nextBlock = 1;
    bool uploading, requested;

    Stream serial;
    SerialPort ownPort;
    UdpClient cmd, data;
    volatile bool running;
    readonly List<Thread> threads = new();
    readonly object gate = new();

    public void Start(string portName)
    {
        ownPort = new SerialPort(portName, 38400, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
        ownPort.Open();
        Start(ownPort.BaseStream);
    }

    public void Start(Stream link)
    {
        serial = link;
        cmd = new UdpClient(new IPEndPoint(BindAddress, CommandPort)) { Client = { ReceiveTimeout = 200 } };
        data = new UdpClient(new IPEndPoint(BindAddress, DataPort)) { Client = { ReceiveTimeout = 200 } };
        running = true;
        foreach (ThreadStart run in new ThreadStart[] { SerialLoop, CommandLoop, DataLoop, BootmeLoop })
        {
            var t = new Thread(run) { IsBackground = true, Name = "LegacyBootLoader" };
            threads.Add(t);
            t.Start();
        }
    }

    public void Stop()
    {
        running = false;
        foreach (var t in threads) t.Join(2000);
        threads.Clear();
        cmd?.Dispose();
        data?.Dispose();
        ownPort?.Dispose();
        ownPort = null;
    }

    void Write(string text)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        lock (gate) { serial.Write(bytes, 0, bytes.Length); serial.Flush(); }
    }

    string Menu() =>
        "\r\nEthernet Boot Loader Configuration:\r\n\r\n" +
        "0) Set MAC address\r\n" +
        $"1) IP address: {IpAddress}\r\n" +
        $"2) Subnet mask: {SubnetMask}\r\n" +
        $"3) Boot delay: {BootDelay} seconds\r\n" +
        $"4) DHCP: {(Dhcp ? "Enabled" : "Disabled")}\r\n" +
        $"C) Copy main image to flash: {(CopyToFlash ? "TRUE" : "FALSE")}\r\n" +
        "D) Download image now\r\n" +
        "\r\nEnter your selection: ";

    void SerialLoop()
    {
        var buf = new byte[256];
        var typed = new StringBuilder();
        var nextPrompt = DateTime.Now;
        int countdown = BootDelay;
        while (running)
        {
            if (mode == Mode.Prompt && DateTime.Now >= nextPrompt)
            {
                Write($"Press [ENTER] to launch image stored in flash or [SPACE] to enter boot loader menu. ({countdown})\r\n");
                countdown = countdown > 1 ? countdown - 1 : BootDelay;
                nextPrompt = DateTime.Now.AddSeconds(1);
            }
            // A timed-out read on a serial port can swallow the bytes that arrive as it times out,
            // so the own port is read only once it holds data.
            if (ownPort != null && ownPort.BytesToRead == 0) { Thread.Sleep(20); continue; }
            int n;
            try { n = serial.Read(buf, 0, buf.Length); }
            catch (TimeoutException) { continue; }
            catch (Exception) when (!running) { break; }
            catch (IOException) { Thread.Sleep(50); continue; }
            if (n == 0) { Thread.Sleep(20); continue; }
            foreach (char c in Encoding.ASCII.GetString(buf, 0, n))
                Key(c, typed);
        }
    }

    void Key(char c, StringBuilder typed)
    {
        switch (mode)
        {
            case Mode.Prompt:
                typed.Append(c);
                if (c == ' ' || typed.ToString().Contains("menu")) { mode = Mode.Menu; Write(Menu()); }
                break;
            case Mode.Input:
                if (c != '\r' && c != '\n') { input.Append(c); break; }
                string text = input.ToString().Trim();
                input.Clear();
                if (inputFor == '1' && IPAddress.TryParse(text, out _)) IpAddress = text;
                if (inputFor == '2' && IPAddress.TryParse(text, out _)) SubnetMask = text;
                if (inputFor == '3' && int.TryParse(text, out int d)) BootDelay = d;
                Log?.Invoke($"menu {inputFor}: {text}");
                mode = Mode.Menu;
                Write(Menu());
                break;
            case Mode.Menu:
                switch (char.ToUpperInvariant(c))
                {
                    case '1': Write("\r\nEnter new IP address: "); Input('1'); break;
                    case '2': Write("\r\nEnter new subnet mask: "); Input('2'); break;
                    case '3': Write("\r\nEnter new boot delay (seconds): "); Input('3'); break;
                    case '4': Dhcp = !Dhcp; Log?.Invoke($"DHCP {Dhcp}"); Write(Menu()); break;
                    case 'C': CopyToFlash = !CopyToFlash; Log?.Invoke($"copy to flash {CopyToFlash}"); Write(Menu()); break;
                    case 'D':
                        mode = Mode.Download;
                        Log?.Invoke("download: sending BOOTME");
                        Write("\r\nDownload image now\r\nSending BOOTME\r\n");
                        break;
                }
                break;
        }
    }

    void Input(char field) { inputFor = field; input.Clear(); mode = Mode.Input; }

    /// <summary>The 64-byte EDBG header: id, service, flags, seq, command, then the BOOTME data.</summary>
    byte[] Header(byte service, byte command)
    {
        var h = new byte[64];
        Encoding.ASCII.GetBytes("EDBG").CopyTo(h, 0);
        h[4] = service; h[7] = command;
        h[8] = 2; h[9] = 0;                                          // version
        new byte[] { 0x00, 0x02, 0x5A, 0x00, 0x55, 0x64 }.CopyTo(h, 10);  // MAC
        BindAddress.GetAddressBytes().CopyTo(h, 16);                 // IP, network order
        Encoding.ASCII.GetBytes("LEGACY").CopyTo(h, 20);              // platform (17)
        Encoding.ASCII.GetBytes("ANALYZER").CopyTo(h, 37);            // device name (17)
        h[55] = 2;                                                    // BOOTME version
        BitConverter.GetBytes((ushort)DataPort).CopyTo(h, 60);
        BitConverter.GetBytes((ushort)CommandPort).CopyTo(h, 62);
        return h;
    }

    void BootmeLoop()
    {
        byte seq = 0;
        while (running)
        {
            if (mode == Mode.Download && !requested)
            {
                var h = Header(0xFF, 0);
                h[6] = seq++;
                try { cmd.Send(h, h.Length, new IPEndPoint(BootmeHost, BootmePort)); } catch (SocketException) { }
            }
            Thread.Sleep(1000);
        }
    }

    void CommandLoop()
    {
        while (running)
        {
            IPEndPoint from = null;
            byte[] d;
            try { d = cmd.Receive(ref from); } catch (SocketException) { continue; } catch (ObjectDisposedException) { break; }
            if (d.Length >= 2 && d[0] == 0 && d[1] == 2)
            {
                Log?.Invoke($"write request from {from}: {Encoding.ASCII.GetString(d, 2, d.Length - 2).Replace('\0', ' ')}");
                lock (image) { image.SetLength(0); nextBlock = 1; ImageComplete = false; uploading = requested = true; }
                cmd.Send(new byte[] { 0, 4, 0, 0 }, 4, from);
            }
            else if (d.Length == 64 && Encoding.ASCII.GetString(d, 0, 4) == "EDBG" && d[4] == 0xFF && d[7] == 2)
            {
                var h = Header(0xFF, 2);
                cmd.Send(h, h.Length, from);
                Log?.Invoke($"jump: image of {image.Length} bytes");
                Write("\r\nJumping to image\r\n");
                JumpReceived?.Invoke();
            }
        }
    }

    void DataLoop()
    {
        while (running)
        {
            IPEndPoint from = null;
            byte[] d;
            try { d = data.Receive(ref from); } catch (SocketException) { continue; } catch (ObjectDisposedException) { break; }
            if (d.Length < 4 || d[0] != 0 || d[1] != 3 || !uploading) continue;
            int block = (d[2] << 8) | d[3];
            lock (image)
            {
                if (block == (nextBlock & 0xFFFF))
                {
                    image.Write(d, 4, d.Length - 4);
                    nextBlock++;
                    if (d.Length - 4 < 512) { ImageComplete = true; uploading = false; }
                }
                else if (block != ((nextBlock - 1) & 0xFFFF)) continue;   // neither the next nor a repeat
            }
            data.Send(new byte[] { 0, 4, d[2], d[3] }, 4, from);
        }
    }
}
