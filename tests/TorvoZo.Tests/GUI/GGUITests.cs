/*
 * Checks that GGUI.SendToEMail holds an SMTP dialogue with the server and port given in an
 * MSMailParam. A listener on a free loopback port runs a one-mail SMTP server on a background
 * thread, which adds every command and message line to a shared list. The test then asserts the
 * envelope and the message lines it finds there. The list is read only after the server thread has
 * been joined, so the assertions see every line the thread added.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GUI;
using Xunit;

namespace TorvoZo.Tests.GUI
{
    public class GGUITests
    {
        [Fact]
        public void SendToEMailDeliversToTheSmtpServer()
        {
            // Port 0 lets the system pick a free port, which LocalEndpoint reports once Start has
            // bound it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<string> received = new List<string>();
            Thread server = new Thread(() => Serve(listener, received));
            // As a background thread, a server still blocked in AcceptTcpClient or ReadLine does
            // not keep the test process alive if the mail never comes.
            server.IsBackground = true;
            server.Start();

            MSMailParam data = new MSMailParam();
            data.MSMail_Server = "127.0.0.1";
            data.MSMail_Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            data.MSMail_From = "office@ski19.test";
            // Two recipients separated by a semicolon; the asserts expect a separate RCPT TO for
            // each of them and for the bcc address.
            data.MSMail_ToList = "ops@ski19.test;boss@ski19.test";
            data.MSMail_bccList = "hotline@vendor.example";
            data.MSMail_Subject = "Ski Area 19 : Erreur";
            data.MSMail_Message = "Tache de gestion des commandes\r\nErreur de requete";
            bool sent = GGUI.SendToEMail(data);
            // Waits up to ten seconds for the server to end on QUIT or on a closed connection, so
            // the list is not read while the thread may still add to it.
            Assert.True(server.Join(10000));
            listener.Stop();

            Assert.True(sent);
            Assert.Contains("MAIL FROM:<office@ski19.test>", received);
            Assert.Contains("RCPT TO:<ops@ski19.test>", received);
            Assert.Contains("RCPT TO:<boss@ski19.test>", received);
            Assert.Contains("RCPT TO:<hotline@vendor.example>", received);
            Assert.Contains("Subject: Ski Area 19 : Erreur", received);
            Assert.Contains("Erreur de requete", received);
        }

        /// <summary>
        /// A bare SMTP server for one mail: records the commands and the message lines.
        /// </summary>
        private static void Serve(TcpListener listener, List<string> received)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                // With no data for ten seconds a read throws, which ends the thread instead of
                // leaving it waiting on a silent client.
                client.ReceiveTimeout = 10000;
                // The 220 greeting comes before any command, since an SMTP client waits for it
                // first.
                writer.WriteLine("220 localhost ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.Add(line);
                    // Upper-cased only to match the verb; the stored line is the one as sent.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go ahead");
                        // Message lines up to the lone dot go into the same list as the commands,
                        // which is how the Subject header and body lines become assertable.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            received.Add(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        // Returning after 221 closes the stream and client through the using
                        // blocks and lets the Join succeed.
                        return;
                    }
                    else
                    {
                        // Every other command, EHLO, MAIL FROM and RCPT TO included, is accepted
                        // with 250.
                        writer.WriteLine("250 ok");
                    }
                }
            }
        }
    }
}
