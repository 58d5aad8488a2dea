/*
 * Announces this host on its subnet by sending a packet that holds the IP string to the x.y.z.255
 * address every three seconds. StartBroadcasting runs the send loop on a thread-pool task.
 * StopBroadcasting cancels the shared token, and the loop disposes its UdpClient when it ends.
 */
using Tordenia.Comm;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Tordenia.Comm.UDP
{
  public class UdpDiscoveryBroadcaster
  {
    public bool Running { get; set; }
    public UdpClient Server { get; set; }

    protected IPEndPoint BroadCastEndpoint { get; set; }
    public int Port { get; set; } = 8081;

    public string IP { get; set; } = "127.0.0.1";

    private CancellationTokenSource TokenSource { get; set; } = new CancellationTokenSource();

    public UdpDiscoveryBroadcaster(string _ip, int _port)
    {
      Port = _port;
      IP = _ip;
      string[] my_IP_Addr = IP.Split(".");
      if (my_IP_Addr.Length < 4)
      {
        throw new Exception("IP Not formatted correctly");
      }

      string broadcastIP = $"{my_IP_Addr[0]}.{my_IP_Addr[1]}.{my_IP_Addr[2]}.255";
      BroadCastEndpoint = new IPEndPoint(IPAddress.Parse(broadcastIP), Port);


    }

    protected void SendPacket(BasicPacket packet)
    {
      byte[] buff = packet.RawPacket;
      Server.Send(buff, buff.Length, BroadCastEndpoint);
    }

    public void StartBroadcasting()
    {
      Running = true;
      Task.Run( () => ActuallyStartBroadcasting(TokenSource.Token) );
    }

    public async Task ActuallyStartBroadcasting(CancellationToken token)
    {

      Running = true;

      // A new client is created on each run of the loop and is owned by that run.
      Server = new UdpClient();
      Server.EnableBroadcast = true;

      //Create a dummy class for our broadcast
      BasicPacket broadCastPacket = new BasicPacket();
      broadCastPacket.Init(0, null, 0);
      broadCastPacket.Write(IP);

      try
      {
      while (!token.IsCancellationRequested)
      {
        SendPacket(broadCastPacket);
        // The delay does not take the token, so a stop only takes effect once the current wait
        // ends, up to 3 seconds later.
        await Task.Delay(3000);
      }
      }
      finally
      {
        // The client is disposed whether the loop ends through cancellation or through a send
        // exception.
        Server.Dispose();
      }
    }

    public void StopBroadcasting()
    {
      if(Running)
      {
        TokenSource.Cancel();
        Running = false;
      }
    }
  }
}
