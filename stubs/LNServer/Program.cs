// Stand-in for the LN application server: the command line, LNServer.exe <port> <data.xml>.
using System;
using System.Threading;

namespace LNServer
{
    public static class Program
    {
        /// <summary>
        /// Serves the data file on http://127.0.0.1:{port}/ until the process is stopped (Ctrl+C,
        /// kill).
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: LNServer.exe <port> <data.xml>");
                return 2;
            }
            try
            {
                new Server(args[1]).Start(port);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("LNServer: " + e.Message);
                return 1;
            }
            Console.WriteLine("LN server stand-in listening on http://127.0.0.1:{0}/", port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
