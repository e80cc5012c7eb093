/*
 * model-check and enum-text work offline: they look up a model or enum by its simple name, through
 * reflection, in the REST client's models assembly. Every other command goes through Call. Call
 * parses the URL, creates an OrchestratorClient, turns the remaining words into a dictionary keyed
 * by name or by position, and prints the client's failures with exit 1. Settings is shared for
 * reading input files and printing results, so both use the same enum and null handling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UiPath.Persistence.Orchestrator.Client;
using UiPath.Persistence.Orchestrator.Client.Models;

namespace Example
{
    /// <summary>Commands for the REST client: its models and its ten operations against a server.</summary>
    internal static class OrchestratorCommands
    {
        /// <summary>
        /// StringEnumConverter writes and reads enums as names, not numbers. Null properties are
        /// left out of the printed JSON.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        /// <summary>
        /// Any public type of the client's models serves to reach their assembly for the reflection
        /// lookups.
        /// </summary>
        private static readonly Assembly Models = typeof(CredentialStoreHostDto).Assembly;

        public static void Register(IDictionary<string, Command> commands)
        {
            commands["model-check"] = new Command("model-check MODEL FILE   (a REST client model's JSON: Validate(), then the JSON written back)", ModelCheck);
            commands["enum-text"] = new Command("enum-text ENUM TEXT   (a REST client enum: wire text to value and back)", EnumText);
            // These lambdas adapt each handler to the Call overload that also receives the parsed
            // arguments.
            commands["hosts-list"] = new Command("hosts-list URL [filter=..] [top=N] [skip=N] [orderby=..] [select=..] [expand=..] [count=true]", args => Call(args, HostsList));
            commands["hosts-create"] = new Command("hosts-create URL HOST_FILE", args => Call(args, HostsCreate));
            commands["hosts-get"] = new Command("hosts-get URL KEY [expand=..] [select=..]", args => Call(args, HostsGet));
            commands["hosts-update"] = new Command("hosts-update URL KEY HOST_FILE", args => Call(args, HostsUpdate));
            commands["hosts-delete"] = new Command("hosts-delete URL KEY [forceDelete=true]", args => Call(args, HostsDelete));
            // The lambda takes only the client, so this resolves to the one-argument Call
            // overload. UpdateLogs then parses args again itself.
            commands["update-logs-machine"] = new Command("update-logs-machine URL [installationId=..] [top=N] [skip=N]", args => Call(args, c => UpdateLogs(c, args, false)));
            commands["update-logs-user"] = new Command("update-logs-user URL [installationId=..] [top=N] [skip=N]", args => Call(args, c => UpdateLogs(c, args, true)));
            commands["update-versions"] = new Command("update-versions URL [onlyLatestPatchVersions=true|false]", args => Call(args, UpdateVersions));
            commands["tenants"] = new Command("tenants URL [domain=..] [identifier=..]", args => Call(args, Tenants));
            commands["map-login"] = new Command("map-login URL DOMAIN IDENTIFIER TENANCY_NAME", args => Call(args, MapLogin));
        }

        /// <summary>
        /// Only a class directly in the Models namespace is found, and enums are rejected by
        /// IsClass. The Validate method is looked up without parameters, and a model without one
        /// counts as valid.
        /// </summary>
        private static Task<int> ModelCheck(string[] args)
        {
            var type = Models.GetType("UiPath.Persistence.Orchestrator.Client.Models." + args[0]);
            if (type == null || !type.IsClass)
            {
                Console.WriteLine("no model named " + args[0]);
                return Task.FromResult(1);
            }
            object model = JsonConvert.DeserializeObject(File.ReadAllText(args[1]), type, Settings);
            var validate = type.GetMethod("Validate", Type.EmptyTypes);
            try
            {
                validate?.Invoke(model, null);
            }
            catch (TargetInvocationException e) when (e.InnerException is ValidationException)
            {
                Console.WriteLine("invalid: " + e.InnerException.Message);
                return Task.FromResult(1);
            }
            Console.WriteLine(validate == null ? "valid (the model has no Validate rules)" : "valid");
            // Writing the model back shows which JSON properties it kept after deserialization.
            Console.WriteLine(JsonConvert.SerializeObject(model, Settings));
            return Task.FromResult(0);
        }

        private static Task<int> EnumText(string[] args)
        {
            var type = Models.GetType("UiPath.Persistence.Orchestrator.Client.Models." + args[0]);
            if (type == null || !type.IsEnum)
            {
                Console.WriteLine("no enum named " + args[0]);
                return Task.FromResult(1);
            }
            // The enum's own extension class (internal) when it has one, else its JSON converter.
            var extension = Models.GetType(type.FullName + "EnumExtension");
            object value;
            string back;
            if (extension != null)
            {
                var flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
                // A null result from the Parse method means the text is not a known wire value.
                // That case is reported below.
                value = extension.GetMethod("Parse" + type.Name, flags).Invoke(null, new object[] { args[1] });
                // The overload is chosen by the enum type, so a ToSerializedValue written for
                // another enum in the same class is not picked.
                back = value == null ? null : (string)extension.GetMethod("ToSerializedValue", flags, new[] { type }).Invoke(null, new[] { value });
                Console.WriteLine("by " + extension.Name);
            }
            else
            {
                try
                {
                    // JsonConvert.ToString quotes the text into a JSON string literal, so it is
                    // read the same way as a string value in a response.
                    value = JsonConvert.DeserializeObject(JsonConvert.ToString(args[1]), type);
                }
                catch (JsonSerializationException)
                {
                    value = null;
                }
                // The value is serialized and then read back as a string to get its wire text.
                // Without a converter on the enum, that text is the number.
                back = value == null ? null : JsonConvert.DeserializeObject<string>(JsonConvert.SerializeObject(value));
                Console.WriteLine("by the enum's JSON converter");
            }
            if (value == null)
            {
                Console.WriteLine("'" + args[1] + "' is no wire text of " + type.Name);
                return Task.FromResult(1);
            }
            // Convert.ToInt32 shows the enum's underlying number next to its name.
            Console.WriteLine("value: " + type.Name + "." + value + " (" + Convert.ToInt32(value) + ")");
            Console.WriteLine("back:  " + back);
            return Task.FromResult(0);
        }

        private static async Task<int> HostsList(OrchestratorClient client, Dictionary<string, string> o)
        {
            // Options that are absent are passed as null.
            Print(await client.CredentialStoreHosts.GetAsync(Opt(o, "expand"), Opt(o, "filter"), Opt(o, "select"), Opt(o, "orderby"), Int(o, "top"), Int(o, "skip"), Bool(o, "count")));
            return 0;
        }

        private static async Task<int> HostsCreate(OrchestratorClient client, Dictionary<string, string> o)
        {
            Print(await client.CredentialStoreHosts.PostAsync(ReadHost(Arg(o, 2))));
            return 0;
        }

        private static async Task<int> HostsGet(OrchestratorClient client, Dictionary<string, string> o)
        {
            // Position 2 is the first word after the URL. A key that is not a number throws
            // FormatException, which is not among the exceptions Call catches.
            Print(await client.CredentialStoreHosts.GetByIdAsync(long.Parse(Arg(o, 2)), Opt(o, "expand"), Opt(o, "select")));
            return 0;
        }

        private static async Task<int> HostsUpdate(OrchestratorClient client, Dictionary<string, string> o)
        {
            await client.CredentialStoreHosts.PutByIdAsync(long.Parse(Arg(o, 2)), ReadHost(Arg(o, 3)));
            Console.WriteLine("updated host " + Arg(o, 2));
            return 0;
        }

        private static async Task<int> HostsDelete(OrchestratorClient client, Dictionary<string, string> o)
        {
            await client.CredentialStoreHosts.DeleteByIdAsync(long.Parse(Arg(o, 2)), Bool(o, "forceDelete"));
            Console.WriteLine("deleted host " + Arg(o, 2));
            return 0;
        }

        private static async Task<int> UpdateLogs(OrchestratorClient client, string[] args, bool userSessions)
        {
            var o = Options(args);
            // installationId must be a GUID when present; otherwise null is passed.
            Guid? installationId = o.ContainsKey("installationId") ? Guid.Parse(o["installationId"]) : (Guid?)null;
            Print(userSessions
                ? await client.UpdateLogs.GetUserSessionUpdateLogsAsync(installationId, Int(o, "top"), Int(o, "skip"))
                : await client.UpdateLogs.GetMachineSessionUpdateLogsAsync(installationId, Int(o, "top"), Int(o, "skip")));
            return 0;
        }

        private static async Task<int> UpdateVersions(OrchestratorClient client, Dictionary<string, string> o)
        {
            Print(await client.UpdatePolicies.GetAvailableVersionsAsync(Bool(o, "onlyLatestPatchVersions")));
            return 0;
        }

        private static async Task<int> Tenants(OrchestratorClient client, Dictionary<string, string> o)
        {
            Print(await client.UserProvision.GetTenantsAsync(Opt(o, "domain"), Opt(o, "identifier")));
            return 0;
        }

        private static async Task<int> MapLogin(OrchestratorClient client, Dictionary<string, string> o)
        {
            await client.UserProvision.MapLoginAsync(new UserProvisionMapLoginRequest(Arg(o, 2), Arg(o, 3), Arg(o, 4)));
            Console.WriteLine("mapped " + Arg(o, 3) + " (" + Arg(o, 2) + ") to tenant " + Arg(o, 4));
            return 0;
        }

        /// <summary>Makes the client for URL (args[0]) and turns the client's errors into printed lines.</summary>
        private static async Task<int> Call(string[] args, Func<OrchestratorClient, Dictionary<string, string>, Task<int>> run)
        {
            // A URL that is not absolute gets exit code 2, the same code Program uses for a usage
            // error.
            if (!Uri.TryCreate(args[0], UriKind.Absolute, out Uri url))
            {
                Console.WriteLine("not a server URL: " + args[0]);
                return 2;
            }
            // The client is disposed only after run's task has completed, because the await sits
            // inside the using block.
            using (var client = new OrchestratorClient(url))
            {
                try
                {
                    return await run(client, Options(args));
                }
                catch (ValidationException e)
                {
                    Console.WriteLine("invalid: " + e.Message + " (no request was sent)");
                }
                catch (HttpOperationException e)
                {
                    // For an HTTP error, the server's response body is printed after the message.
                    Console.WriteLine("error: " + e.Message + " " + e.Response.Content);
                }
                catch (HttpRequestException e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
                return 1;
            }
        }

        private static Task<int> Call(string[] args, Func<OrchestratorClient, Task<int>> run)
        {
            return Call(args, (client, o) => run(client));
        }

        /// <summary>name=value arguments by name; the others by their place (the URL is "1").</summary>
        private static Dictionary<string, string> Options(string[] args)
        {
            // Position keys count every word, named ones included. For example, "URL expand=x 7"
            // gives "1" = URL and "3" = "7", so Arg(o, 2) is missing and the usage line is
            // printed. The first word is always positional even if it looks like name=value. A
            // repeated name keeps its last value.
            var o = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                // A name is letters only, followed by "=". Singleline lets the value span
                // newlines. A file path such as "a=b.json" would be taken as an option.
                var m = System.Text.RegularExpressions.Regex.Match(args[i], "^([A-Za-z]+)=(.*)$", System.Text.RegularExpressions.RegexOptions.Singleline);
                if (i > 0 && m.Success)
                    o[m.Groups[1].Value] = m.Groups[2].Value;
                else
                    o[(i + 1).ToString()] = args[i];
            }
            return o;
        }

        /// <summary>The argument at place n; a missing one makes the program print the usage line.</summary>
        private static string Arg(Dictionary<string, string> o, int n)
        {
            // The throw passes through Call, which does not catch it, up to Program, which prints
            // the usage line.
            return o.TryGetValue(n.ToString(), out var v) ? v : throw new IndexOutOfRangeException();
        }

        private static CredentialStoreHostDto ReadHost(string file)
        {
            return JsonConvert.DeserializeObject<CredentialStoreHostDto>(File.ReadAllText(file), Settings);
        }

        private static string Opt(Dictionary<string, string> o, string name)
        {
            return o.TryGetValue(name, out var v) ? v : null;
        }

        /// <summary>
        /// Text that does not parse throws FormatException, which Call does not catch.
        /// </summary>
        private static int? Int(Dictionary<string, string> o, string name)
        {
            return o.TryGetValue(name, out var v) ? int.Parse(v) : (int?)null;
        }

        private static bool? Bool(Dictionary<string, string> o, string name)
        {
            return o.TryGetValue(name, out var v) ? bool.Parse(v) : (bool?)null;
        }

        private static void Print(object body)
        {
            Console.WriteLine(JsonConvert.SerializeObject(body, Settings));
        }
    }
}
