/*
 * Every command set registers into one SortedDictionary, so the usage list is printed ordered by
 * command name. If two sets used the same key, the later registration would replace the earlier
 * one. The first word picks the command, and the remaining words are passed to it. Exit code 2
 * marks a usage error. The command's task is waited on synchronously, and its result is the exit
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Example
{
    /// <summary>One command of the example program: its usage line and what it runs.</summary>
    internal record Command(string Usage, Func<string[], Task<int>> Run);

    internal static class Program
    {
        private static int Main(string[] args)
        {
            var commands = new SortedDictionary<string, Command>();
            PersistenceCommands.Register(commands);
            TaskCommands.Register(commands);
            OfficeCommands.Register(commands);
            OrchestratorCommands.Register(commands);
            MailCommands.Register(commands);
            FtpCommands.Register(commands);
            DesignCommands.Register(commands);

            if (args.Length == 0 || !commands.TryGetValue(args[0], out var command))
            {
                Console.WriteLine("usage: dotnet run --project example -- COMMAND ARGS");
                foreach (var c in commands.Values)
                    Console.WriteLine("  " + c.Usage);
                return 2;
            }
            try
            {
                // GetResult rethrows the command's own exception rather than an
                // AggregateException, so an IndexOutOfRangeException from any command, sync or
                // async, reaches the catch below.
                return command.Run(args.Skip(1).ToArray()).GetAwaiter().GetResult();
            }
            catch (IndexOutOfRangeException)
            {
                Console.WriteLine("usage: " + command.Usage);
                return 2;
            }
        }
    }
}
