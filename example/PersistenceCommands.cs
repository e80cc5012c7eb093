using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UiPath.Persistence.Activities.Design.Utilities;
using UiPath.Studio.Activities.Api;

namespace Example
{
    /// <summary>Commands for the persistence parts: the host window helper.</summary>
    internal static class PersistenceCommands
    {
        public static void Register(IDictionary<string, Command> commands)
        {
            commands["host-window"] = new Command("host-window on|off   (the V2 window-operations flag)", HostWindow);
        }

        private static Task<int> HostWindow(string[] args)
        {
            var host = new StandInWorkflowDesignApi(Console.Out);
            StudioApiHelper.WorkflowDesignApi = host;
            // Only the exact word "on" turns the flag on; any other word turns it off. A missing
            // word throws IndexOutOfRangeException, which leads to the usage line.
            StudioApiHelper.HasWindowOperationsV2 = args[0] == "on";
            Console.WriteLine("DisableStudioWindow()");
            StudioApiHelper.DisableStudioWindow();
            Console.WriteLine("EnableStudioWindow()");
            StudioApiHelper.EnableStudioWindow();
            Console.WriteLine($"the host was asked {host.Requests.Count} time(s)");
            return Task.FromResult(0);
        }
    }
}
