namespace Tordenia.Comm.Serial

{
    public class SerialFileServer : FileTransferServer
    {
        public SerialFileServer()
        {

        }

        public override void StartAcceptClients()
        {
        }
    }
}
