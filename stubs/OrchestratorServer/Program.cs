// Starts the stand-in for the orchestrator server's REST API (see StandInServer.cs):
//   dotnet run --project stubs/OrchestratorServer -- PORT [DATA_FILE]
using System;

namespace OrchestratorServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = 0;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: OrchestratorServer PORT [DATA_FILE]");
                return;
            }
            var app = StandInServer.Create(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine("orchestrator stand-in listening on http://127.0.0.1:" + port);
            app.Run();
        }
    }
}
