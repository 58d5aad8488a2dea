/*
 * Stand-in for the VSW ZIF-socket relay board, as 008 Tordenia.Vsw drives it (SimpleSerial, 9600 8N1, one
 * frame per command). Request: A5 LEN CMD DATA.. CRC 5A with LEN = data + 2 and CRC-8 Dallas/Maxim (0x8C
 * reflected, init 0) over LEN..DATA. Reply: A5 LEN 06 CMD DATA.. CRC 5A (ACK), or A5 03 15 CMD code CRC 5A
 * (NAK: 0x10 CRC error, 0x20 unknown command, 0x40 wrong data length).
 * It keeps seven relay ports (A-G) and the status byte: Set_Port 8C [port mask bits], Set_Port_All 8E [7 bytes],
 * Set_Status 8D [00|01], Get_Port C3 [port], Get_Port_all C5, Get_Status C4 -> bit0 active, bit1 meter in socket.
 */
using System.IO.Ports;

namespace Stubs.VswDevice;

public sealed class VswDevice
{
    public const byte Header = 0xA5, Footer = 0x5A, Ack = 0x06, Nak = 0x15;

    public byte[] Ports { get; } = new byte[7];
    public bool Active { get; private set; }
    public bool MeterInSocket { get; set; } = true;
    public byte StatusByte => (byte)((Active ? 0x01 : 0) | (MeterInSocket ? 0x02 : 0));
    public Action<string> Log { get; set; }

    Stream stream;
    Thread thread;
    volatile bool running;
    SerialPort ownPort;

    public void Start(string portName)
    {
        ownPort = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
        ownPort.Open();
        Start(ownPort.BaseStream);
    }

    public void Start(Stream link)
    {
        stream = link;
        running = true;
        thread = new Thread(Run) { IsBackground = true, Name = "VswDevice" };
        thread.Start();
    }

    public void Stop()
    {
        running = false;
        thread?.Join(2000);
        ownPort?.Dispose();
        ownPort = null;
    }

    public static byte Crc8(IEnumerable<byte> data)
    {
        byte crc = 0;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++)
                crc = (crc & 1) != 0 ? (byte)((crc >> 1) ^ 0x8C) : (byte)(crc >> 1);
        }
        return crc;
    }

    void Run()
    {
        var frame = new List<byte>();
        var buf = new byte[64];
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
                if (frame.Count == 0 && buf[i] != Header) continue;     // wait for a frame start
                frame.Add(buf[i]);
                if (frame.Count == 2 && frame[1] < 2) { frame.Clear(); continue; }
                if (frame.Count >= 2 && frame.Count == frame[1] + 3)   // A5 LEN CMD DATA(LEN-2) CRC 5A
                {
                    byte[] reply;
                    lock (this) reply = Handle(frame.ToArray());
                    Log?.Invoke($"<- {BitConverter.ToString(frame.ToArray())}   -> {BitConverter.ToString(reply)}");
                    frame.Clear();
                    stream.Write(reply, 0, reply.Length);
                    stream.Flush();
                }
            }
        }
    }

    /// <summary>Answers one whole request frame.</summary>
    public byte[] Handle(byte[] req)
    {
        byte cmd = req[2];
        var data = req[3..^2];
        if (req[^1] != Footer || req[^2] != Crc8(req[1..^2])) return Reply(Nak, cmd, 0x10);
        switch (cmd)
        {
            case 0x8C:
                if (data.Length != 3 || data[0] >= Ports.Length) return Reply(Nak, cmd, 0x40);
                Ports[data[0]] = (byte)((Ports[data[0]] & ~data[1]) | (data[2] & data[1]));
                return Reply(Ack, cmd);
            case 0x8E:
                if (data.Length != Ports.Length) return Reply(Nak, cmd, 0x40);
                data.CopyTo(Ports, 0);
                return Reply(Ack, cmd);
            case 0x8D:
                if (data.Length != 1) return Reply(Nak, cmd, 0x40);
                Active = (data[0] & 0x01) != 0;
                return Reply(Ack, cmd);
            case 0xC3:
                if (data.Length != 1 || data[0] >= Ports.Length) return Reply(Nak, cmd, 0x40);
                return Reply(Ack, cmd, Ports[data[0]]);
            case 0xC4:
                return Reply(Ack, cmd, StatusByte);
            case 0xC5:
                return Reply(Ack, cmd, Ports);
            default:
                return Reply(Nak, cmd, 0x20);
        }
    }

    static byte[] Reply(byte ackNak, byte cmd, params byte[] data)
    {
        var body = new List<byte> { (byte)(data.Length + 2), ackNak, cmd };
        body.AddRange(data);
        var frame = new List<byte> { Header };
        frame.AddRange(body);
        frame.Add(Crc8(body));
        frame.Add(Footer);
        return frame.ToArray();
    }
}
