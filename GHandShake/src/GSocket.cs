/*
 * Sends one XML request over a new TCP connection and returns the whole answer, reporting any
 * failure through a GError instead of throwing. One timeout, in milliseconds, bounds the
 * connection, each write and each read.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using GBasic;
using GBasic.GDeclaration;

namespace GHandShake
{
    /// <summary>
    /// One HS2 exchange over TCP: the request's XML is sent, the sending side closed, and the
    /// server's answer read until it closes the connection.
    /// </summary>
    public class GSocket
    {
        public bool SendAndReceive(string host, int port, string xmlToSend, ref string recvData, ref GError error, int timeout)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // TcpClient has no connect timeout of its own, so the connection is started
                    // asynchronously and given up with a TimeoutException if it is not done within
                    // timeout.
                    IAsyncResult connecting = client.BeginConnect(host, port, null, null);
                    if (!connecting.AsyncWaitHandle.WaitOne(timeout))
                        throw new TimeoutException("No connection to " + host + ":" + port + " within " + timeout + " ms");
                    client.EndConnect(connecting);
                    client.ReceiveTimeout = timeout;
                    client.SendTimeout = timeout;
                    NetworkStream stream = client.GetStream();
                    byte[] data = Encoding.UTF8.GetBytes(xmlToSend);
                    stream.Write(data, 0, data.Length);
                    // Closing only the sending half tells the server the request is complete,
                    // while the connection stays open for its answer.
                    client.Client.Shutdown(SocketShutdown.Send);
                    using (MemoryStream answer = new MemoryStream())
                    {
                        // Reads until the server closes its side; recvData is set only when the
                        // whole exchange succeeds.
                        stream.CopyTo(answer);
                        recvData = Encoding.UTF8.GetString(answer.ToArray());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure, a timeout included, ends here: the message goes into error and
                // the exception's type name into error.System.
                string msg = ex.Message;
                error.InitWithString(ref msg, EErrorLevel.Real, "GSocket", "SendAndReceive", host + ":" + port, string.Empty, 0, string.Empty);
                error.System = ex.GetType().Name;
                return false;
            }
        }
    }
}
