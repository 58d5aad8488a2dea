/*
 * Windows-only discovery service that listens on every serial port for device advertisements.
 * StartSearch launches one background task per port name. Each task opens its port, waits for the
 * magic byte sequence, reads an advertisement, attaches the port and passes it to the base class's
 * filter and add methods. It repeats until StopSearch clears the run flag and waits for the tasks.
 * Port settings and the magic number come from the nested Builder.
 */
using System.IO.Ports;
using System.Runtime.Versioning;
using Zaldefen.Common.IO;
using Zaldefen.Common.Util;
using Trace = System.Diagnostics.Trace;

namespace Zaldefen.Common.Net.Discovery;

[SupportedOSPlatform( "windows" )]
public class SerialDeviceDiscoveryService : DiscoveryServiceBase<SerialDeviceAdvertisement>,
                                            IDeviceSearchProvider<SerialDeviceAdvertisement>
{
    public class Builder : Builder<SerialDeviceDiscoveryService>
    {
        public int                      BaudRate    { get; set; } = 115200;
        public Handshake                Handshake   { get; set; } = Handshake.XOnXOff;
        public IReadOnlyList< byte >    MagicNumber { get; set; } = [ ];

        protected override SerialDeviceDiscoveryService MakeInstance() { return new SerialDeviceDiscoveryService( this ); }
    }

    public int         BaudRate  { get; }
    
    public Handshake    Handshake { get; }

    public SerialDeviceDiscoveryService( Builder bldr )
     :  base( bldr.MagicNumber )
    {
        BaudRate = bldr.BaudRate;
        Handshake = bldr.Handshake;
    }

    public override void StartSearch()
    {
        // The lock plus the nonempty check make a second StartSearch do nothing while a search is
        // running.
        lock ( threads )
        {
            if ( threads.Count > 0 )
                return;

            run = true;
            var ports = SerialPort.GetPortNames();
            foreach ( var portName in ports )
                threads.Add( Task.Run( ( ) => CheckPort( portName ) ) );
        }
    }

    public override void StopSearch()
    {
        lock ( threads )
        {
            if ( threads.Count < 1 )
                return;

            run = false;
            // Waits while holding the lock, so a concurrent StartSearch blocks until every port
            // task has exited.
            Task.WaitAll( [ .. threads ] );
            threads.Clear();
        }
    }

    private void CheckPort( string portName )
    {
        try
        {
            var port = new SerialPort( portName, BaudRate ) { Handshake = Handshake };
            try
            {
                port.Open();
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
                // The one-second timeout wakes blocked reads so the loop can recheck run; the
                // resulting TimeoutException is swallowed below.
                port.ReadTimeout = 1000;

                // leaveOpen is true, so disposing the reader leaves the port's stream open.
                using var reader = new BinaryReader( port.BaseStream, System.Text.Encoding.UTF8, true );
                while ( run )
                {
                    try
                    {
                        int i = 0;
                        // Consumes bytes until the whole magic number has been seen in order. A
                        // mismatch restarts matching from its first byte, and an empty magic
                        // number skips the wait entirely.
                        while ( i < MagicNumber.Count )
                            if ( reader.ReadByte() != MagicNumber[ i ] )
                                i = 0;
                            else
                                ++i;

                        var device = reader.ReadBinaryReadable< SerialDeviceAdvertisement >();
                        device.Port = port;
                        if ( FilterDevice( device ) )
                            AddDevice( device );
                    }
                    catch ( TimeoutException )
                    {
                    }
                }
            }
            catch
            {
                // Any other exception from opening or reading lands here, closing the port and
                // ending this port's task.
                port.Close();
            }
        }
        catch ( Exception exp )
        {
            Trace.TraceError( $"{exp.GetType()}:  {exp.Message}" );
        }
    }

    protected override void LogAddedDevice( SerialDeviceAdvertisement device )
    {
        Trace.WriteLine( $"Detected device {device.SerialNumber} on port {device.Port}" );
    }

    private readonly HashSet< string > ignores = [ ];
    private readonly List< Task > threads = [ ];
    private bool run;
}
