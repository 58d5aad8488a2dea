using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Tordenia.Comm.Serial.LowLevel
{
    /// <summary>
    /// Stream over a serial port opened through the native file API
    /// </summary>
    public class LL_SerialPort : Stream
    {
        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint OPEN_EXISTING = 3;

        private IntPtr _serialPortHandle;

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool ReadFile(
            IntPtr hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToRead,
            out uint lpNumberOfBytesRead,
            IntPtr lpOverlapped);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool WriteFile(
            IntPtr hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten,
            IntPtr lpOverlapped);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool GetCommState(
            IntPtr hFile,
            ref DCB lpDCB);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SetCommState(
            IntPtr hFile,
            [In] ref DCB lpDCB);

        /// <summary>
        /// Gets or sets the baud rate of the serial port, default 9600
        /// </summary>
        public int BaudRate { get; set; } = 9600;

        /// <summary>
        /// Gets or sets the number of data bits per charachter, default 8
        /// </summary>
        public byte DataBits { get; set; } = 8;

        /// <summary>
        /// Gets or sets the name of the serial port, default COM1
        /// </summary>
        public string Port { get; set; } = "COM1";


        /// <summary>
        /// Creates a <see cref="LL_SerialPort"/> with default setting - does not open connection
        /// </summary>
        public LL_SerialPort() { }

        /// <summary>
        /// Creates a <see cref="LL_SerialPort"/> with custom settings - does not open connection
        /// </summary>
        /// <param name="port_name"> - specifies the name of the port, eg COM3 - default: COM1</param>
        /// <param name="baud_rate"> - specifies the baud rate - default 9600 </param>
        public LL_SerialPort(string port_name, int baud_rate)
        {
            this.Port = port_name;
            this.BaudRate = baud_rate;
        }

        /// <summary>
        /// Options for setting the Parity of the connection. \n None, Odd, Even, Mark, Space
        /// </summary>
        public enum ParityType
        {
            None = 0,
            Odd = 1,
            Even = 2,
            Mark = 3,
            Space = 4
        }

        /// <summary>
        /// Options for setting the Stop Bits of the connection. \n One, OnePointFive, Two
        /// </summary>
        public enum StopBitsType
        {
            One = 0,
            OnePointFive = 1,
            Two = 2
        }

        private struct DCB
        {
            public uint DCBlength; // size of the structure
            public uint BaudRate;  // baud rate
            public uint Flags;     // various flags
            public ushort wReserved;  // not currently used
            public ushort XonLim;    // transmit XON threshold
            public ushort XoffLim;   // transmit XOFF threshold
            public byte ByteSize;  // number of bits/byte, 4-8
            public byte Parity;    // 0-4
            public byte StopBits;  // 0, 1, 2 (1.5)
            public byte XonChar;   // Tx and Rx XON character
            public byte XoffChar;  // Tx and Rx XOFF character
            public byte ErrorChar; // error replacement character
            public byte EofChar;   // end of input character
            public byte EvtChar;   // received event character
            public ushort wReserved1; // reserved; do not use
        }

        /// <summary>
        /// Gets or set the <see cref="ParityType"/> of the connection.
        /// </summary>
        public ParityType Parity { get; set; }

        /// <summary>
        /// Gets or set the <see cref="StopBitsType"/> of the connection
        /// </summary>
        public StopBitsType StopBits { get; set; }


        /// <summary>
        /// Open the serial port with the specificed port name
        /// </summary>
        /// <param name="portName">The specified com port</param>
        /// <returns>Whether the connection was sucessfully opened as a boolean</returns>
        public bool Open(string portName)
        {
            _serialPortHandle = CreateFile(portName, GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

            if (_serialPortHandle == IntPtr.Zero)
            {
                return false;
            }

            if (!SetSerialPortSettings())
            {
                Close();
                return false;
            }

            return true;
        }


        /// <summary>
        /// Opens the connection on the port specified in class construction
        /// </summary>
        /// <returns>Whether the connection was sucessfully opened as a boolean</returns>
        public bool Open()
        {
            return this.Open(this.Port);
        }

        private bool SetSerialPortSettings()
        {
            DCB dcbSerialParams = new DCB(); // [DCB structure]
            dcbSerialParams.DCBlength = (uint)Marshal.SizeOf(dcbSerialParams);

            if (!GetCommState(_serialPortHandle, ref dcbSerialParams))
            {
                return false;
            }

            dcbSerialParams.BaudRate = (uint)BaudRate;
            dcbSerialParams.ByteSize = DataBits;
            dcbSerialParams.Parity = (byte)Parity;
            dcbSerialParams.StopBits = (byte)StopBits;

            return SetCommState(_serialPortHandle, ref dcbSerialParams);
        }

        /// <summary>
        /// Gets a value indicating whether the port is readable
        /// determined by whether there is a currently acitve connection
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return _serialPortHandle != IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the port is seekable, always false
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the port is writable
        /// determined by whether there is a currently acitve connection
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return _serialPortHandle != IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets the length of the connection stream (UNSUPPORTED - NotSupportedException)
        /// </summary>
        /// <exception cref="NotSupportedException">Attempting to get the length of the port</exception>
        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or sets the position within the current stream (UNSUPPORTED - NotSupportedException)
        /// </summary>
        /// <exception cref="NotSupportedException">Attempting to set the Position</exception>
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc/>
        public override void Flush()
        {
        }


        /// <summary>
        /// Reads a sequence of bytes from the serial port and advances the position within the stream.
        /// </summary>
        /// <param name="buffer">The byte array to write the read into</param>
        /// <param name="offset">The byte offset into buffer at which to begin writing data from the stream.</param>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>The total number of bytes read into the buffer.</returns>
        /// <exception cref="InvalidOperationException">There is no active connection</exception>
        /// <exception cref="IOException">Generic IO Error</exception>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!this.CanRead) throw new InvalidOperationException("Serial port is not open for reading.");

            byte[] buf = new byte[count];
            if (ReadFile(_serialPortHandle, buf, (uint)count, out uint bytesRead, IntPtr.Zero))
            {
                Array.Copy(buf, 0, buffer, offset, bytesRead);
                return (int)bytesRead;
            }
            else
            {
                throw new IOException("Error reading from the serial port.");
            }
        }

        /// <summary>
        /// Writes the specified amount of bytes from the buffer into the serial port.
        /// </summary>
        /// <param name="buffer">The byte array to write from</param>
        /// <param name="offset">The byte offset in buffer at which to begin copying bytes</param>
        /// <param name="count">The number of bytes to write.</param>
        /// <exception cref="InvalidOperationException">There is no active connection</exception>
        /// <exception cref="IOException">Generic IO Error</exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!this.CanWrite) throw new InvalidOperationException("Serial port is not open for writing.");

            byte[] buf = new byte[count];
            Array.Copy(buffer, offset, buf, 0, count);
            if (!WriteFile(_serialPortHandle, buf, (uint)count, out uint bytesWritten, IntPtr.Zero) || bytesWritten != count)
            {
                throw new IOException("Error writing to the serial port.");
            }
        }

        /// <summary>
        /// Sets the position within the current stream (UNSUPPORTED - NotSupportedException)
        /// </summary>
        /// <param name="offset">The byte offset to the origin parameter.</param>
        /// <param name="origin">A value of type SeekOrigin indicating the reference point used to obtain the new position.</param>
        /// <exception cref="NotSupportedException">Attempting to set the position of the stream</exception>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException("Seek is not supported for serial ports.");
        }

        /// <summary>
        /// Sets the length of the current stream (unsupported)
        /// </summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        public override void SetLength(long value)
        {
            throw new NotSupportedException("Setting length is not supported for serial ports.");
        }

        /// <summary>
        /// Closes the serial port connection
        /// </summary>
        public void Close()
        {
            if (_serialPortHandle != IntPtr.Zero)
            {
                CloseHandle(_serialPortHandle);
                _serialPortHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="LL_SerialPort"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
            }
            base.Dispose(disposing);
        }
    }
}
