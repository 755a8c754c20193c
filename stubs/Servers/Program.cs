// Starts the stand-in servers on 127.0.0.1 until Enter is pressed (README: "Stand-in servers").
// Arguments: the account, purchase and feedback ports (default 5101, 5102, 5103).
using System;
using System.Collections.Generic;

namespace StubServers
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int Port(int index, int fallback) => args.Length > index ? int.Parse(args[index]) : fallback;
            var servers = new List<StubServer>
            {
                new AccountServer(Port(0, 5101)),
                new PurchaseServer(Port(1, 5102)),
                new FeedbackServer(Port(2, 5103), "feedback-received"),
            };
            foreach (var server in servers)
            {
                Console.WriteLine($"{server.GetType().Name}: {server.BaseAddress}");
            }
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            servers.ForEach(s => s.Dispose());
        }
    }
}
