using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Config
{
    public class MyATEC
    {
        /// <summary>
        /// Send a message to a TCP host.
        /// </summary>
        /// <param name="host">Target host IP</param>
        /// <param name="port">Target host port</param>
        /// <param name="sendStr">Message to be sent</param>
        public static void send(string host, int port, string sendStr)
        {
            // host must be an IPv4 literal, because the address is parsed rather than resolved and
            // the socket is InterNetwork.
            IPAddress ipAddress = IPAddress.Parse(host);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            SocketConnection SocketConnectionWrapper = new SocketConnection(socket);
            try
            {
                SocketConnectionWrapper.Connect(ipAddress, port);
                SocketConnectionWrapper.Send(sendStr);
                // Dispose in finally runs even if Connect or Send throws.
                Thread.Sleep(100); // wait for 100ms
            }
            finally
            {
                SocketConnectionWrapper.Dispose();
            }
        }
    }

}
