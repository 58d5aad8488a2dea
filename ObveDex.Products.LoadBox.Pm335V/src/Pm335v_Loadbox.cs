/*
 * Drives a 335V load box over TCP. The constructor connects a socket, wraps its stream in a
 * bidirectional IPC client and passes that to Pm335vClient, which carries every later command.
 * Starting the waveform generator first enables each phase whose requested magnitude is above
 * zero, then sends the voltage and current phasors. SetWFG only resends phasors, and stopping
 * sends one stop command. The socket lives as long as the IPC client, because disposing the client
 * disposes the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;

using Zaldefen.Common.Math;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using ObveDex.Hardware;
using ObveDex.Model;


namespace ObveDex.Products.LoadBox.Pm335V;

public class Pm335v_Loadbox : LoadboxBase
{
    private Pm335vClient Client { get; set; }


    public Pm335v_Loadbox( string ipAddress, int port ) : this( IPAddress.Parse( ipAddress ), port ) { }

    public Pm335v_Loadbox( IPAddress ipAddress, int port )
    {
        var tcp_client = new TcpClient();
        // The socket is created outside the try so the catch can dispose it if connecting,
        // building or opening the IPC client throws; the exception is then rethrown as it was.
        try
        {
        tcp_client.Connect( ipAddress, port );

        // Only one outgoing request may be pending at a time, and both acknowledgements and
        // replies wait up to ten seconds by default.
        var ipc_client = new BidiSipcClient.Builder( tcp_client.GetStream() )
                         {
                             AllowMultipleOutgoingRequests = false,
                             AcknowledgeTimeout            = TimeSpan.FromSeconds( 10.0 ),
                             DefaultRequestTimeout         = TimeSpan.FromSeconds( 10.0 )
                         }
                        .Build();

        // Disposing the IPC client also closes the TCP connection it was built on.
        ipc_client.Disposed += ( _, _ ) => { tcp_client.Dispose(); };
        ipc_client.Open();

        Client = new Pm335vClient( ipc_client );
        }
        catch
        {
            tcp_client.Dispose();
            throw;
        }
    }

    public override bool HasFeedback => false;

    public override string Name =>
        "335V"
        ;


    public override bool HasZifSocket =>
        false
        ;


    protected override void ActualStartWFG( PhasorArray driveValues, double freq,
                                            double      stabilization_time,
                                            EnergyMode  energyMode = EnergyMode.Reserved )
    {
        // A phase counts as instructed only if its magnitude is strictly positive; for example
        // V1=230, V2=0, V3=230 gives Phase1|Phase3, leaving phase 2's voltage off.
        PhaseSet instructedVoltPhases = PhaseSet.None;

        if ( driveValues.V1.Magnitude > 0.0 ) instructedVoltPhases |= PhaseSet.Phase1;
        if ( driveValues.V2.Magnitude > 0.0 ) instructedVoltPhases |= PhaseSet.Phase2;
        if ( driveValues.V3.Magnitude > 0.0 ) instructedVoltPhases |= PhaseSet.Phase3;


        PhaseSet instructedCurrentPhases = PhaseSet.None;

        if ( driveValues.I1.Magnitude > 0.0 ) instructedCurrentPhases |= PhaseSet.Phase1;
        if ( driveValues.I2.Magnitude > 0.0 ) instructedCurrentPhases |= PhaseSet.Phase2;
        if ( driveValues.I3.Magnitude > 0.0 ) instructedCurrentPhases |= PhaseSet.Phase3;


        // Phases are enabled here before any values are sent, and vmode and imode are left null.
        Client.WfgStart( freq,
                         false,
                         vmode: null,
                         vPhases: instructedVoltPhases,
                         imode: null,
                         iPhases: instructedCurrentPhases );

        // All three phasors are passed on, including zero ones for phases not enabled above.
        var voltageValues = new PhaseValueSet< IMagPhase >
                            {
                                Phase1 = driveValues.V1,
                                Phase2 = driveValues.V2,
                                Phase3 = driveValues.V3
                            };

        var currentValues = new PhaseValueSet< IMagPhase >
                            {
                                Phase1 = driveValues.I1,
                                Phase2 = driveValues.I2,
                                Phase3 = driveValues.I3
                            };


        Client.WfgSet( voltage: voltageValues, current: currentValues );
    }


    /// <summary>
    /// Unlike ActualStartWFG, this never calls WfgStart, so the set of enabled phases stays as it
    /// was.
    /// </summary>
    public override void SetWFG( PhasorArray driveValues, double freq )
    {
        var voltageValues = new PhaseValueSet< IMagPhase >
                            {
                                Phase1 = driveValues.V1,
                                Phase2 = driveValues.V2,
                                Phase3 = driveValues.V3
                            };

        var currentValues = new PhaseValueSet< IMagPhase >
                            {
                                Phase1 = driveValues.I1,
                                Phase2 = driveValues.I2,
                                Phase3 = driveValues.I3
                            };


        Client.WfgSet( voltage: voltageValues, current: currentValues );
    }


    protected override void ActualStopDrive() => Client.WfgStop();
}
