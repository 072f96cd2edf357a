using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Config
{
    /// <summary>
    /// One TCP connection of the ATE link: a UTF-8 message out, or one message in.
    /// </summary>
    public class SocketConnection : IDisposable
    {
        Socket socket;
        public byte[] msgBuffer = new byte[1024];

        public SocketConnection(Socket socket)
        {
            this.socket = socket;
        }

        public void Connect(IPAddress ipAddress, int port)
        {
            socket.Connect(ipAddress, port);
        }

        public void Send(string str)
        {
            socket.Send(Encoding.UTF8.GetBytes(str));
        }

        public int ReceiveData()
        {
            // Returns the byte count, at most 1024, and 0 once the peer has closed. Each call
            // overwrites msgBuffer from index 0.
            return socket.Receive(msgBuffer);
        }

        public void Dispose()
        {
            try
            {
                // Throws when the socket was never connected; it is ignored so Close still runs.
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            socket.Close();
        }
    }
}
