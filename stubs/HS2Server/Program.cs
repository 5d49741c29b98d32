// Stand-in for the host's HS2 access-control server: the console program (HS2Server.exe
// [PORT [DATAFILE]]), serving on 127.0.0.1 until Enter is pressed or the input closes.
using System;
using System.IO;
using System.Threading;

namespace HS2Server
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5200;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "AccessControl.xml");
            using (HS2AccessControlServer server = new HS2AccessControlServer(data, port))
            {
                Console.WriteLine("HS2 server on 127.0.0.1:" + server.Port + " answering from " + data);
                if (Console.In.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
