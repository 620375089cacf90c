// The stand-in of the game server: command line entry; the work is done by GameServer.Server.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scenarioPath = null;
            int port = -1;
            int httpPort = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--http-port" && i + 1 < args.Length)
                {
                    httpPort = int.Parse(args[++i]);
                }
                else if (scenarioPath == null)
                {
                    scenarioPath = args[i];
                }
            }
            if (scenarioPath == null)
            {
                Console.Error.WriteLine("usage: GameServer <scenario.json> [--port N] [--http-port N]   (0 = any free port)");
                return 2;
            }

            Server server = new Server();
            server.Start(scenarioPath, port, httpPort);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
