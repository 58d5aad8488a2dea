/* A text link to a device (the Zera MT707 over serial, through SerialServerCommWrapper). ReadData
   returns what has arrived so far without waiting; ReadLine reads up to the end of a line. */
using System;

namespace Tordenia.Comm
{
    public interface ICommunicationInterface : IDisposable
    {
        string ReadData();
        string ReadLine();
        void SendData(string data);
        void SendLine(string data);
    }
}
