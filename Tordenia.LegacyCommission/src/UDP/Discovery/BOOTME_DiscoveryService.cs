using FendaDor.UDP.Discovery;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Tordenia.LegacyCommission.UDP.Discovery
{
    /// <summary>
    /// Receives device announcements on a fixed UDP port and passes each one on as a BOOTME_Device.
    /// </summary>
    public class BOOTME_DiscoveryService : IDisposable
    {
        private int port;
        private UdpClient udpClient;
        private IPEndPoint endPoint;

        public BOOTME_DiscoveryService(int port)
        {
            this.port = port;
            this.udpClient = new UdpClient(port);
            this.endPoint = new IPEndPoint(IPAddress.Any, port);
        }

        /// <summary>
        /// Each callback is awaited before the next receive. Closing the socket, or a datagram of
        /// the wrong size, throws and ends the loop.
        /// </summary>
        public async Task StartListening(Func<BOOTME_Device, Task> onMessageReceived)
        {
            try
            {
                Console.WriteLine($"Listening for UDP broadcasts on port {port}...");

                while (true)
                {
                    UdpReceiveResult result = await udpClient.ReceiveAsync();
                    byte[] receivedBytes = result.Buffer;

                    var hdr = TordeniaLegacyDiscovery_Packet.ByteArrayToStruct<ETH_DBG_HDR>(receivedBytes);

                    //Return the data - that the client recieved
                    await onMessageReceived(new BOOTME_Device(hdr));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error while listening for UDP broadcasts: " + ex.Message);
            }
        }
        public void StopListening()
        {
            this.udpClient.Close();
            Console.WriteLine("Stopped listening for UDP broadcasts.");
        }

        public void Dispose()
        {
            this.StopListening();
            this.udpClient.Dispose();
        }
    }


}
