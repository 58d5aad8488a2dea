/*
 * Exposes a SerialServer through ICommunicationInterface by passing reads and sends straight to it
 * and stopping it on Dispose.
 */
using System;
using System.IO.Ports;
using Tordenia.Comm.Serial;


namespace Tordenia.Comm
{
  public class SerialServerCommWrapper : ICommunicationInterface
  {
    private SerialServer Server { get; set; }

    /// <summary>
    /// Unlike the port-settings constructor, this one does not call StartServer.
    /// </summary>
    public SerialServerCommWrapper(SerialServer server)
    {
      Server = server;
    }

    public SerialServerCommWrapper(string com_port,
      int baud_rate,
      StopBits stop_bits,
      int data_bits,
      Parity parity)
    {
      Server = new SerialServer(com_port, baud_rate, stop_bits, data_bits, parity);
      try
      {
        Server.StartServer();
      }
      catch (Exception ex)
      {
        // The original start failure is kept as the inner exception.
        throw new Exception("Issues while attempting to start server...", ex);
      }
    }
    public string ReadData()
    {
      return Server.ReadData();
    }

    public string ReadLine()
    {
      // A line ends at a carriage return only.
      return Server.ReadTo("\r");
    }

    public void SendData(string data)
    {
      Server.SendData(data);
    }

    public void SendLine(string data)
    {
      Server.SendLine(data);
    }

    public void Dispose()
    {
      Server.StopServer();
    }
  }
}
