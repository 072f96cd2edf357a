using System.Net;
using System.Net.Sockets;

namespace Config
{
    public class ClientSession
    {
        public string IP;

        private Socket _clientSocket;
        public Socket ClientSocket
        {
            get { return _clientSocket; }
            set { _clientSocket = value; }
        }

        public ClientSession(Socket clientSocket)
        {
            this.ClientSocket = clientSocket;
            this.IP = this.GetIPStr();
        }

        public string GetIPStr()
        {
            string IPStr = ((IPEndPoint)ClientSocket.RemoteEndPoint).Address.ToString();
            return IPStr;
        }
    }
}
