using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zaldefen.Common;


namespace Tordenia.Comm
{
  public class StreamServer<PacketType> where PacketType : BasicPacket, new()
  {
    /// <summary>
    /// Must match the client's packet size, or reads fall out of step with packet boundaries.
    /// </summary>
    private const int PacketSize = 1030;

    /// <summary>
    /// This is the backing stream between the client and the server...
    /// </summary>
    public Dictionary<ushort, Stream> Clients { get; set; }

    /// <summary>
    /// This is the current ID to give the streams...
    /// </summary>
    private ushort CurrentID { get; set; }
    public bool AcceptMoreClients { get; set; } = true;

    private IAsyncResult currentResult { get; set; }
    private bool IsStopping { get; set; }

    public StreamServer()
    {
      Clients = new Dictionary<ushort, Stream>();

      CurrentID = 0;

    }


    /// <summary>
    /// IDs count up from 0 and wrap after 65535, skipping any ID a client still holds.
    /// </summary>
    private ushort GetNextClientID()
    {
      while (Clients.ContainsKey(CurrentID))
        CurrentID++;
      ushort tmpID = CurrentID;
      CurrentID++;

      return tmpID;
    }

    /// <summary>
    /// Empty by default; a subclass accepts connections and calls OnClientAdded for each.
    /// </summary>
    public virtual void StartAcceptClients()
    {
      //This is a method that is responsible for actually running the calls to get mire clients should be placed here...
    }

    public void StopAcceptClients()
    {
      AcceptMoreClients = false;

    }


    public virtual void OnClientAdded(Stream toAdd)
    {
      Clients.Add(GetNextClientID(), toAdd);
    }

    public virtual void DisconnectClient(ushort clientID)
    {
      // An unknown ID throws KeyNotFoundException before anything is removed.
      Clients[clientID].Dispose();
      Clients.Remove(clientID);
    }


    public virtual void DisconnectAllClients()
    {
      // Keys are copied first because DisconnectClient removes entries while the loop runs.
      foreach (ushort key in Clients.Keys.ToList())
      {
        DisconnectClient(key);
      }
    }

    public void SendPacket(ushort clientID, PacketType packetToSend)
    {
      // Sending to an unknown client is silently ignored.
      if (Clients.ContainsKey(clientID) == false)
      {
        return;
      }
      Stream tmpStream = Clients[clientID];
      //We need to check if the packet being sent requires another packet to be sent following it....
      tmpStream.Write(packetToSend.RawPacket, 0, packetToSend.RawPacket.Length);

    }

    public PacketType GetPacket(Stream toReadFrom)
    {

      //We have basically have a circular buffer and we are grabbing the first packet size
      byte[] header = new byte[PacketSize];

      // Keeps reading until one full fixed-size packet is in; a stream at its end that
      // returns 0 ends the read with EndOfStreamException.
      toReadFrom.ReadExactly(header, 0, PacketSize);
      PacketType tmpPacket = new PacketType();
      tmpPacket.Parse(header);
      return tmpPacket;
    }

    /// <summary>
    /// Used to throw out some stuff that we don't need to bi being that it was leftover from a previous response
    /// </summary>
    /// <param name="toReadFrom"></param>
    public void ClearReadBuffer(Stream toReadFrom)
    {
      // Only calls Flush; for Stream types such as FTDI_SerialStream, whose Flush is empty, this
      // discards no input.
      toReadFrom.Flush();
    }

    public PacketType GetPacket(ushort clientID)
    {
      return GetPacket(Clients[clientID]);
    }


  }
}
