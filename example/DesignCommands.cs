using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using UiPath.Mail.Activities.Design.Helpers;
using UiPath.Mail.Activities.Design.Services;
using UiPath.Studio.Activities.Api;

namespace Example
{
    /// <summary>
    /// Commands for the mail designer: organization settings read through the designer
    /// host, here the host-API stand-in.
    /// </summary>
    internal static class DesignCommands
    {
        public static void Register(IDictionary<string, Command> commands)
        {
            commands["design-org-settings"] = new Command("design-org-settings none|no-feature|host|failing KEY[,KEY]... [KEY=VALUE]...   (true/false become booleans)", OrgSettings);
        }

        /// <summary>
        /// none: no host was handed to the designer; no-feature: a host without organization
        /// settings; host: a host that has them, set to the given values; failing: a host whose
        /// settings cannot be read.
        /// </summary>
        private static Task<int> OrgSettings(string[] args)
        {
            var mode = args[0];
            // The proxy traces a host's failure and gives no settings: show the trace.
            Trace.Listeners.Add(new ConsoleTraceListener());
            var keys = args[1].Split(',');
            if (mode != "none")
            {
                var host = new StandInWorkflowDesignApi(Console.Out) { SettingsFail = mode == "failing" };
                if (mode != "no-feature")
                {
                    host.Features.Add("OrganizationalSettingsV1");
                }
                foreach (var pair in args.Skip(2).Select(a => a.Split('=', 2)))
                {
                    host.Settings[pair[0]] = bool.TryParse(pair[1], out var flag) ? flag : pair[1];
                }
                OrganizationalSettingsHelper.Initialize(host);
            }

            var settings = new OrganizationalSettingsProxy().Get(keys);
            foreach (var setting in settings)
            {
                Console.WriteLine($"{setting.Key} = {setting.Value} ({setting.Value.GetType().Name})");
            }
            Console.WriteLine($"{settings.Count} setting(s)");
            return Task.FromResult(0);
        }
    }
}
