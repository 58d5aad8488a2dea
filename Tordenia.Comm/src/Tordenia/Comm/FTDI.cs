using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Tordenia.Comm
{
  /// <summary>
  /// This is a standard .NET wrapped implementation of the Windows driver k
  /// made by FTDI to allow access to FTDI serial chips.  For more information
  /// please visist.
  /// https://www.ftdichip.com/Drivers/CDM/CDM%20v2.04.06.exe
  /// </summary>
  public static class FTDI
  {
    /// <summary>
    /// Maps FT_STATUS values to their names for exception text; a code not listed here makes
    /// HandleStatus throw KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<uint, String> StatusCodes = new Dictionary<uint, string>
    {
      {0, "FT_OK"},
      {1, "FT_INVALID_HANDLE"},
      {2, "FT_DEVICE_NOT_FOUND"},
      {3, "FT_DEVICE_NOT_OPENED"},
      {4, "FT_IO_ERROR"},
      {5, "FT_INSUFFICIENT_RESOURCES"},
      {6, "FT_INVALID_PARAMETER"},
      {7, "FT_INVALID_BAUD_RATE"},
      {8, "FT_DEVICE_NOT_OPENED_FOR_ERASE"},
      {9, "FT_DEVICE_NOT_OPENED_FOR_WRITE"},
      {10, "FT_FAILED_TO_WRITE_DEVICE"},
      {11, "FT_EEPROM_READ_FAILED"},
      {12, "FT_EEPROM_WRITE_FAILED"},
      {13, "FT_EEPROM_ERASE_FAILED"},
      {14, "FT_EEPROM_NOT_PRESENT"},
      {15, "FT_EEPROM_NOT_PROGRAMMED"},
      {16, "FT_INVALID_ARGS"},
      {17, "FT_NOT_SUPPORTED"},
      {18, "FT_OTHER_ERROR"}
    };


    /// <summary>
    /// This is the managed description of a connected FTDI device.
    /// </summary>
    public class DeviceInfo
    {
      public uint Flags = new uint();
      public uint Type = new uint();
      public uint ID = new uint();
      public uint LocId = new uint();
      public String SerialNumber;
      public String Description;
      public IntPtr Handle = new IntPtr();

      public override string ToString()
      {
        return "DEVICE: " + SerialNumber + " DESC: " + Description;
      }
    }

    /// <summary>
    /// Layout must match the driver's device-list node: four 32-bit fields, two fixed 64-character
    /// strings, then a handle, since it is unmarshalled straight from native memory.
    /// </summary>
    public struct FT_DEVICE_LIST_INFO_NODE
    {
      public UInt32 Flags;
      public UInt32 Type;
      public UInt32 ID;
      public UInt32 LocId;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public String SerialNumber;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public String Description;

      public IntPtr ftHandle;
    }

    // easy error codes...
    public const uint FT_OK = 0;
    public const uint FT_INVALID_HANDLE = 1;
    public const uint FT_DEVICE_NOT_FOUND = 2;
    public const uint FT_DEVICE_NOT_OPENED = 3;
    public const uint FT_IO_ERROR = 4;
    public const uint FT_INSUFFICIENT_RESOURCES = 5;
    public const uint FT_INVALID_PARAMETER = 6;
    public const uint FT_INVALID_BAUD_RATE = 7;
    public const uint FT_DEVICE_NOT_OPENED_FOR_ERASE = 8;
    public const uint FT_DEVICE_NOT_OPENED_FOR_WRITE = 9;
    public const uint FT_FAILED_TO_WRITE_DEVICE = 10;
    public const uint FT_EEPROM_READ_FAILED = 11;
    public const uint FT_EEPROM_WRITE_FAILED = 12;
    public const uint FT_EEPROM_ERASE_FAILED = 13;
    public const uint FT_EEPROM_NOT_PRESENT = 14;
    public const uint FT_EEPROM_NOT_PROGRAMMED = 15;
    public const uint FT_INVALID_ARGS = 16;
    public const uint FT_NOT_SUPPORTED = 17;
    //! Other error
    public const uint FT_OTHER_ERROR = 18;

    //flow control values
    public const ushort FT_FLOW_NONE = 0x0000;
    public const ushort FT_FLOW_RTS_CTS = 0x0100;
    public const ushort FT_FLOW_DTR_DSR = 0x0200;
    public const ushort FT_FLOW_XON_XOFF = 0x0400;

    //word length set ( used in the FT_SetDataCharacteristics() method...)
    public const byte FT_BITS_8 = 8;
    public const byte FT_BITS_7 = 7;

    //stop bits  ( used in the FT_SetDataCharacteristics() method...)
    public const byte FT_STOP_BITS_1 = 0;
    public const byte FT_STOP_BITS_2 = 2;

    //parity
    public const byte FT_PARITY_NONE = 0;
    public const byte FT_PARITY_ODD = 1;
    public const byte FT_PARITY_EVEN = 2;
    public const byte FT_PARITY_MARK = 3;
    public const byte FT_PARITY_SPACE = 4;


    //Purge
    public const uint FT_PURGE_RX = 1;
    public const uint FT_PURGE_TX = 2;
    public const uint FT_PURGE_BOTH = 3;

    //easy open flags...
    public const uint FT_OPEN_BY_SERIAL_NUMBER= 0x00000001;
    public const uint FT_OPEN_BY_DESCRIPTION = 0x00000002;
    public const uint FT_OPEN_BY_LOCATION = 0x00000004;

    //WIN32 AND W32 stuff...
    public const UInt32 GENERIC_READ = 0x80000000;
    public const UInt32 GENERIC_WRITE = 0x40000000;
    public const UInt32 FILE_ATTRIBUTE_NORMAL = 0x00000080;
    public const UInt32 OPEN_EXISTING = 3;

    [DllImport("FTD2XX.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr FT_W32_CreateFile(
     string lpFileName,
     uint dwDesiredAccess,
     uint dwShareMode,
     IntPtr lpSecurityAttributes,
     uint dwCreationDisposition,
     uint dwFlagsAndAttributes,
     IntPtr hTemplateFile
    );

    [DllImport("FTD2XX.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern bool FT_W32_CloseFile(
       IntPtr hFile);

    [DllImport("FTD2XX.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern uint FT_W32_WriteFile(IntPtr ftHandle, byte[] buffer, uint sizeToWrite, out uint bytesWritten);

    [DllImport("FTD2XX.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern uint FT_W32_ReadFile(IntPtr ftHandle, byte[] buffer, uint sizeToRead, out uint bytesRead);

    [DllImport("FTD2XX.dll", CallingConvention = CallingConvention.StdCall)]
    public static extern uint FT_GetQueueStatus(IntPtr ftHandle, out uint lpdwRxBytes);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_Purge(IntPtr ftHandle,  uint mask);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_SetDataCharacteristics(IntPtr ftHandle, byte wordLength, byte stopBits, byte parity);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_SetFlowControl(IntPtr ftHandle, ushort flowControl, byte xon, byte xoff);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_SetTimeouts(IntPtr ftHandle, uint dwReadTimeout, uint dwWriteTimeout);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_SetBaudRate(IntPtr ftHandle, uint BaudRate);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_CreateDeviceInfoList (ref uint numDevices);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_GetDeviceInfoList(IntPtr deviceInfo, ref uint numDevices);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_Open(uint deviceIndex, out IntPtr ftHandle);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_Close(IntPtr ftHandle);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_Write(IntPtr ftHandle, byte[] buffer, uint bytesToWrite, ref uint bytesWritten);

    [DllImport("FTD2XX.dll")]
    public static extern uint FT_Read(IntPtr ftHandle, byte[] buffer, uint bytesToRead, ref uint bytesRead);


    /// <summary>
    /// Turns any status other than FT_OK into an exception carrying the status name.
    /// </summary>
    public static void HandleStatus(uint error_code)
    {
      if (error_code != FTDI.FT_OK)
      {
        throw new Exception("FTDI Exception: " + StatusCodes[error_code]);
      }
    }

    /// <summary>
    /// Any driver failure is reported as zero devices, so callers cannot tell an error from an
    /// empty bus.
    /// </summary>
    public static int GetNumberOfDevices()
    {
      //Gets the number of devices
      uint numDevs = 0;
      uint ftStatus = FT_CreateDeviceInfoList(ref numDevs);
      if (ftStatus != FT_OK)
      {
        return 0;
      }
      else
      {
        if (numDevs == 0)
        {
          return 0;
        }

        return (int)numDevs;
      }
    }

    /// <summary>
    /// Returns null, not an empty list, when the driver fails, lists no devices or the node copy
    /// throws.
    /// </summary>
    public static List<DeviceInfo> GetDevices()
    {
      /*This will get the number of devices first by cheating...
      //We call a function that dumps this value into our references numDevs variable...
      */
      uint numDevs = 0;
      // FT_CreateDeviceInfoList must run first; it builds the driver's list and gives the count
      // used to size the native buffer.
      uint ftStatus = FT_CreateDeviceInfoList(ref numDevs);
      if (ftStatus != FT_OK)
      {
        return null;
      }
      else
      {

        if (numDevs == 0)
        {
          return null;
        }
      }

      /*
      //With the device array size we need the individual size of each node
      //that is a part of it
      */
      var nodeSize = Marshal.SizeOf(typeof(FT_DEVICE_LIST_INFO_NODE));
      // One contiguous block of nodeSize times count bytes, e.g. three nodes take three node
      // sizes; it is freed in the finally block on every path.
      var nodesPointer = Marshal.AllocHGlobal(nodeSize * (int)numDevs);

      List<DeviceInfo> devInfo = new List<DeviceInfo>();

      try //yup we are just going to try and do it...
      {
        // numDevs is passed by reference and may be updated, so the loop below uses the count the
        // driver actually filled in.
        if (FT_GetDeviceInfoList(nodesPointer, ref numDevs) != FT_OK)
        {
          return null;
        }
        int i = 0;//its just a counter don't even freak out about it...
        /*
        //we are doing a pointer prefix mathematical equation that moves the Pointer the size of each node (in bytes).  We are doing it this way ...
        //well we could do it as an array but if the list is large enough eh... its whatever.
        */
        while (i < numDevs)
        {
          // Node i starts at i times nodeSize bytes from the start of the block.
          FT_DEVICE_LIST_INFO_NODE node = (FT_DEVICE_LIST_INFO_NODE)Marshal.PtrToStructure(IncrementPointer(nodesPointer, i * nodeSize), typeof(FT_DEVICE_LIST_INFO_NODE));
          //Next, after retrieveing the structure from the pointer we will define that structure as a DeviceInfo
          //that we will pass out.
          DeviceInfo info = new DeviceInfo();

          info.Flags = node.Flags;
          info.Type = node.Type;
          info.ID = node.ID;
          info.LocId = node.LocId;
          info.SerialNumber = node.SerialNumber;
          info.Description = node.Description;
          ///this will make sure that its a fully matched 32 Bit Pointer.... yup its little clunky but all the sudden I
          //was getting memory error flags (1000 2387) and no actual reasoning and this was what corrected it...
          if (IntPtr.Size == 4)
            info.Handle = new IntPtr(node.ftHandle.ToInt32());
          else
            info.Handle = new IntPtr(node.ftHandle.ToInt64());

          devInfo.Add(info);
          i++;
        }
      }
      catch (Exception ex)//just make sure we are good to go here...
      {
        return null;
      }
      finally
      {
        Marshal.FreeHGlobal(nodesPointer);
      }


      return devInfo;
    }

    /// <summary>
    /// Adds a byte offset using the pointer width of the running process.
    /// </summary>
    private static IntPtr IncrementPointer(IntPtr ptr, int offset)
    {
      //well these lines are nessesary as older 32 bit pointers don't
      //align their entire value unless the 1/2 for memory access registers on the platform
      //are set.  This function is just to make sure we are 32-bit
      if (IntPtr.Size == 4)
        return new IntPtr(ptr.ToInt32() + offset);
      else
        return new IntPtr(ptr.ToInt64() + offset);
    }

  }
}
