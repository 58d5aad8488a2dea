using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;

namespace Tordenia.Comm.UDP
{
  /// <summary>
  /// This is a helper class that is used to receive broadcasted messages
  /// that pertain to the discovery of SNAP Host(s).
  /// </summary>
  public class UdpDiscoveryListener
  {
    /// <summary>
    /// Must match the size of the packets the broadcaster sends; datagrams of any other size are
    /// skipped.
    /// </summary>
    private const int PacketSize = 1030;

    /// <summary>
    /// This function will return the IP address of the SNAP Host
    /// PC.  It takes the port as an argument just so that you 
    /// only pick up broadcasted message for SNAP host...
    /// </summary>
    /// <param name="port"></param>
    /// <returns></returns>
    public string GetRemoteIPAddress(int port)
    {
      string toRet = "";
      //We are going to just stop here until we see a packet of the right size
      using (UdpClient udpClient = new UdpClient(port))
      {
        IPEndPoint tmpIpEndPoint = new IPEndPoint(IPAddress.Any, port);
        byte[] buffer;
        //We are just going to spin until we see...
        
        while (true)
        {
          buffer = udpClient.Receive(ref tmpIpEndPoint);
          if (buffer.Length == (PacketSize))
          {
            break;
          }
          // Waits a second after each wrong-size datagram before the next receive.
          Thread.Sleep(1000);
        }

        BasicPacket tmpPacket = new BasicPacket();
        tmpPacket.Parse(buffer);

        toRet = tmpPacket.GetString();

      }
      return toRet;
    }
  }
}
