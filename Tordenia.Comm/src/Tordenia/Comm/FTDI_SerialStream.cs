using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Tordenia.Comm
{
  /// <summary>
  /// This is a custom stream used to communicate with the USB to Serial interface on the SNAP controller(s).  There are two ways you can do this:
  /// <para>- Use the standard library provided by the FTDI company: https://www.ftdichip.com/Drivers/D2XX.htm</para>
  /// <para>- Use the win32 API from Windows( this should work across all platforms, but I have only tested it on Windows.</para>
  /// </summary>
  public class FTDI_SerialStream : System.IO.Stream
  {
    /// <summary>
    /// Handle returned by FT_Open; every FT_ call in this class passes it, so Open must run before
    /// any setter or read or write.
    /// </summary>
    private IntPtr FTDI_Handle { get; set; }
    public bool IsOpen { get; set; }

    public enum IO_Type
    {
      Basic,
      Win32
    }

    public override bool CanSeek { get => false; }

    public override bool CanRead { get => true; }

    public override long Length => throw new NotSupportedException();

    public override bool CanWrite => true;

    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public IO_Type IOType;
    private bool IsDisposed;

    /// <summary>
    /// Creates the stream without opening a device, so you will have to call Open() afterwards...
    /// </summary>
    /// <param name="ioType"></param>
    public FTDI_SerialStream(IO_Type ioType)
    {
      // Nothing is opened here, so SetBaud and SetTimeouts do nothing until Open sets IsOpen.
      IsOpen = false;
      IOType = ioType;
    }

    public FTDI_SerialStream(uint device_index, IO_Type iOType)
    {
      IsOpen = false;
      IOType = iOType;
      // Opens at once, so the driver call or status check can throw out of the constructor.
      Open(device_index);
    }

    public void CleanBuffers()
    {
      //clean out the buffers...
      FTDI.HandleStatus(FTDI.FT_Purge(FTDI_Handle, FTDI.FT_PURGE_BOTH));
    }

    public void Open(uint device_index)
    {
      uint fT = FTDI.FT_Open(device_index, out IntPtr ftHandle);
      // The handle is stored before the status check, so a failed open still leaves whatever
      // handle the driver wrote.
      FTDI_Handle = ftHandle;
      FTDI.HandleStatus(fT);

      try
      {
        // Purge both queues first so that bytes left from an earlier session are not read as a
        // reply.
        CleanBuffers();
        //set the flow control to a TORDENIA device
        SetFlowControl(FTDI.FT_FLOW_NONE, 0, 1);

        //set the basic communication protocol
        SetDataCharacteristics(FTDI.FT_BITS_8, FTDI.FT_STOP_BITS_1, FTDI.FT_PARITY_NONE);
      }
      catch
      {
        FTDI.FT_Close(FTDI_Handle);
        FTDI_Handle = IntPtr.Zero;
        throw;
      }
      IsOpen = true; ;
    }

    private void W32_Open(uint device_index)
    {
      //First, get the host controller count...
      uint numOfHosts = 0;
      FTDI.HandleStatus(FTDI.FT_CreateDeviceInfoList(ref numOfHosts));

      //Make sure we have at least one...
      if (numOfHosts <= 0)
      {
        throw new Exception("DEVICE DOES NOT EXIST");
      }

      // GetDevices returns null when there are no devices or a call fails, and indexing past its
      // end throws; the returned handle is not stored.
      FTDI.FT_W32_CreateFile(FTDI.GetDevices()[(int)device_index].SerialNumber,
        FTDI.GENERIC_READ | FTDI.GENERIC_WRITE, 0, IntPtr.Zero,
        FTDI.OPEN_EXISTING, FTDI.FILE_ATTRIBUTE_NORMAL | FTDI.FT_OPEN_BY_SERIAL_NUMBER, IntPtr.Zero);
    }

    public void SetBaud(uint baud_rate)
    {
      // A closed stream ignores the call without error.
      if (IsOpen == true)
      {
        FTDI.HandleStatus(FTDI.FT_SetBaudRate(FTDI_Handle, baud_rate));
      }

    }

    public void SetTimeouts(uint read, uint write)
    {
      if (IsOpen == true)
      {
        uint ret = FTDI.FT_SetTimeouts(FTDI_Handle, read, write);
        // Any nonzero driver status is reported with a generic message instead of through
        // HandleStatus.
        if (ret != FTDI.FT_OK)
        {
          throw new Exception("ERROR while attempting to set timeouts.");
        }
      }
    }

    public void SetDataCharacteristics(byte word_length, byte stop_bits, byte parity)
    {
      FTDI.HandleStatus(FTDI.FT_SetDataCharacteristics(FTDI_Handle, word_length, stop_bits, parity));
    }

    public void SetFlowControl(ushort flowControl, byte xon, byte xoff)
    {
      FTDI.HandleStatus(FTDI.FT_SetFlowControl(FTDI_Handle, flowControl, xon, xoff));
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      switch (IOType)
      {
        case IO_Type.Basic:
          return Basic_Read(buffer, offset, count);
        case IO_Type.Win32:
          return W32_Read(buffer, offset, count);
        default:
          throw new Exception("UNKNOWN ENUM");
      }

    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      switch (IOType)
      {
        case IO_Type.Basic:
          Basic_Write(buffer, offset, count);
          break;
        case IO_Type.Win32:
          W32_Write(buffer, offset, count);
          break;
        default:
          throw new Exception("UNKNOWN ENUM");
      }
    }

    private int W32_Read(byte[] buffer, int offset, int count)
    {
      uint bytesRead;
      // Reads into a temporary buffer of count bytes and copies only what the driver reports, so
      // buffer past offset+bytesRead stays as it was.
      byte[] My_Buff = new byte[count];
      FTDI.HandleStatus(FTDI.FT_W32_ReadFile(FTDI_Handle, My_Buff, (uint)count, out bytesRead));
      Array.Copy(My_Buff, 0, buffer, offset, (int)bytesRead);
      return (int)bytesRead;
    }

    private int Basic_Read(byte[] buffer, int offset, int count)
    {
      if (offset > buffer.Length)
      {
        throw new IndexOutOfRangeException("[ FTDI_SerialStream ]> Offset of the buffer is too long and exceeds the range of the array");
      }

      uint bytesRead = 0;
      // Sized to the caller's whole buffer, so count must not exceed buffer.Length or the driver
      // may write past it.
      byte[] My_Buff = new byte[buffer.Length];

      //do the FTDI read function...
      uint error = FTDI.FT_Read(FTDI_Handle, My_Buff, (uint)count, ref bytesRead);

      FTDI.HandleStatus(error);//Make sure no errors were thrown...
      int buf = 0;//the index where the additional data from My_Buff will be placed..
      //check if we are writting past the buffer's capacity...
      if ((offset + count) > buffer.Length)
      {
        throw new IndexOutOfRangeException("[ FTDI_SerialStream ]> The buffer was too short to copy the data into...");
      }
      else//if not then copy the data...
      {
        // Copies count bytes even when fewer arrived; the tail holds zeros from the new array, and
        // callers must use the returned count.
        for (int i = offset; i < (offset + count); i++)
        {
          buffer[i] = My_Buff[buf];
          buf++;
        }
      }

      return (int)bytesRead;
    }

    private void W32_Write(byte[] buffer, int offset, int count)
    {

    }

    private void Basic_Write(byte[] buffer, int offset, int count)
    {
      
      uint bytesWritten = 0;
      // Loops until every byte is accepted; a driver that keeps reporting 0 written with FT_OK
      // makes this spin forever.
      while (bytesWritten < count)
      {
        uint bytesWrittenThisPass = 0;
        // Each pass copies only the part not yet written, e.g. 100 bytes with 60 accepted sends
        // the last 40 next time.
        byte[] my_buff = new byte[count - bytesWritten];
        //set up the buffer
        Array.Copy(buffer, offset + bytesWritten, my_buff, 0, count - bytesWritten);

        FTDI.HandleStatus(FTDI.FT_Write(FTDI_Handle, my_buff, (uint)(count - bytesWritten), ref bytesWrittenThisPass));
        bytesWritten += bytesWrittenThisPass; ;

      }
    }

    public override void SetLength(long value)
    {
      throw new NotSupportedException();
    }



    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
      throw new NotSupportedException();
    }

    public override void Flush()
    {
    }

    public override void Close()
    {
      // Closing twice is a no-op because IsOpen is cleared after the first close.
      if (IsOpen == true)
      {
        CleanBuffers();
        // Buffers are purged before closing, so any unread reply is thrown away.
        if (FTDI.FT_Close(FTDI_Handle) != FTDI.FT_OK)
        {
          throw new Exception("ERROR While attempting to close FTDI Serial Interface...");
        }
        IsOpen = false;//mark the connection as closed...

        Dispose();
      }
    }

    public void Dispose()
    {
      if (FTDI_Handle != IntPtr.Zero)
      {
        FTDI_Handle = IntPtr.Zero;
      }
    }
  }
}
