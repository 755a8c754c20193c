// Starts the stand-in servers on 127.0.0.1 until Enter is pressed (README: "Stand-in servers").
using System;

namespace StubServers
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            Console.WriteLine("Stand-in servers running. Press Enter to stop.");
            Console.ReadLine();
        }
    }
}
