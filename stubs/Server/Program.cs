// Starts the REST server stand-in by hand:
//   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5000 [--seed path/to/seed.json]
// and serves until Ctrl+C.
using System;

namespace Client.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var urls = Argument(args, "--urls") ?? "http://127.0.0.1:5000";
            using (var server = ServerHost.Start(urls, Argument(args, "--seed")))
            {
                Console.WriteLine("Server listening on " + server.Address + "; seed in " + server.Store.Folder);
                server.WaitForShutdown();
            }
        }

        private static string Argument(string[] args, string name)
        {
            var index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}
