// Stands in for the game's servers (agent, game and host server on one loopback port): the console
// start of the stand-in.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        /// <summary>
        /// Listens on 127.0.0.1 at the port given as the first argument (21000 without one) until
        /// the process is stopped.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 21000;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Server [port]");
                return 1;
            }

            ServerHost host = new ServerHost();
            int bound = host.Start(port);
            Console.WriteLine("server stand-in listening on 127.0.0.1:" + bound);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.WaitOne();
            host.Stop();
            return 0;
        }
    }
}
