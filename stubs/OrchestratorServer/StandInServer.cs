// Stands in for the orchestrator server's REST API, for the ten operations the client in
// UiPath.Persistence.Orchestrator.Client calls: credential-store hosts kept in memory, update logs,
// available versions, tenants and logins read from data.json beside it. Written from the client's
// calls and models.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UiPath.Persistence.Orchestrator.Client;
using UiPath.Persistence.Orchestrator.Client.Models;

namespace OrchestratorServer
{
    /// <summary>What data.json holds.</summary>
    public class StandInData
    {
        public List<UpdateLogDto> MachineSessionUpdateLogs { get; set; } = new List<UpdateLogDto>();
        public List<UpdateLogDto> UserSessionUpdateLogs { get; set; } = new List<UpdateLogDto>();
        public List<string> AvailableVersions { get; set; } = new List<string>();
        public List<TenantLookupDto> Tenants { get; set; } = new List<TenantLookupDto>();
        public List<StandInLogin> Logins { get; set; } = new List<StandInLogin>();
    }

    /// <summary>A login (domain and identifier) and the names of the tenants it is mapped to.</summary>
    public class StandInLogin
    {
        public string Domain { get; set; }
        public string Identifier { get; set; }
        public List<string> Tenants { get; set; } = new List<string>();
    }

    public static class StandInServer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            Converters = { new StringEnumConverter() }
        };

        private static readonly string[] HostProperties = { "Name", "Url", "Secret", "Id" };

        /// <summary>Builds the server on 127.0.0.1:port; dataFile defaults to data.json beside the program.</summary>
        public static WebApplication Create(int port, string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            var data = JsonConvert.DeserializeObject<StandInData>(File.ReadAllText(dataFile), Settings);
            // Hosts live only in this dictionary, so each run starts with none and loses them on
            // exit, while Orchestrator keeps them in its database. Keys come from lastKey, so the
            // first host posted in a run gets Id 1.
            var hosts = new SortedDictionary<long, CredentialStoreHostDto>();
            long lastKey = 0;
            var gate = new object();

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();

            // No route here asks for a token or any other credentials, so every request is
            // answered, unlike Orchestrator, which requires an authenticated caller for these
            // endpoints.
            app.MapGet("/" + OrchestratorRoutes.CredentialStoreHosts, (HttpRequest request) =>
            {
                var q = request.Query;
                if (!string.IsNullOrEmpty(q["$expand"]))
                    return Error(400, "CredentialStoreHost has no navigation property '" + q["$expand"] + "'.");
                List<CredentialStoreHostDto> list;
                lock (gate) list = hosts.Values.ToList();
                string filter = q["$filter"];
                if (!string.IsNullOrEmpty(filter))
                {
                    // Only a single comparison is understood: Name eq 'text' (with '' standing for
                    // one quote) or Id eq number. Orchestrator's OData endpoint takes the wider
                    // $filter language, such as and, or and contains, which gives 400 here.
                    var m = Regex.Match(filter, @"^\s*(Name|Id)\s+eq\s+(?:'((?:[^']|'')*)'|(\d+))\s*$");
                    if (!m.Success)
                        return Error(400, "Only \"Name eq 'text'\" and \"Id eq number\" filters are understood.");
                    list = m.Groups[1].Value == "Name"
                        ? list.Where(h => h.Name == m.Groups[2].Value.Replace("''", "'")).ToList()
                        : list.Where(h => m.Groups[3].Success && h.Id == long.Parse(m.Groups[3].Value)).ToList();
                }
                string orderby = q["$orderby"];
                if (!string.IsNullOrEmpty(orderby))
                {
                    // Ordering takes one property, Name or Id, with an optional asc or desc. A
                    // list of keys or any other property gives 400 here, where an OData endpoint
                    // accepts them.
                    var m = Regex.Match(orderby, @"^\s*(Name|Id)(?:\s+(asc|desc))?\s*$");
                    if (!m.Success)
                        return Error(400, "Only Name and Id can order the hosts.");
                    Func<CredentialStoreHostDto, object> by = m.Groups[1].Value == "Name" ? h => h.Name : h => h.Id;
                    list = (m.Groups[2].Value == "desc" ? list.OrderByDescending(by) : list.OrderBy(by)).ToList();
                }
                int total = list.Count;
                if (!TryCount(q["$skip"], out int? skip) || !TryCount(q["$top"], out int? top))
                    return Error(400, "$top and $skip must be whole numbers of 0 or more.");
                IEnumerable<CredentialStoreHostDto> page = list.Skip(skip ?? 0);
                if (top != null) page = page.Take(top.Value);
                string[] select = HostProperties;
                if (!string.IsNullOrEmpty(q["$select"]))
                {
                    select = q["$select"].ToString().Split(',').Select(s => s.Trim()).ToArray();
                    var unknown = select.FirstOrDefault(s => !HostProperties.Contains(s));
                    if (unknown != null)
                        return Error(400, "CredentialStoreHost has no property '" + unknown + "'.");
                }
                var result = new JObject();
                if (q["$count"] == "true")
                    result["@odata.count"] = total;
                result["value"] = new JArray(page.Select(h => Select(h, select)));
                return Json(200, result);
            });

            app.MapPost("/" + OrchestratorRoutes.CredentialStoreHosts, async (HttpRequest request) =>
            {
                var host = await ReadHost(request);
                string wrong = Check(host);
                if (wrong != null)
                    return Error(400, wrong);
                lock (gate)
                {
                    host.Id = ++lastKey;
                    hosts[host.Id.Value] = host;
                }
                return Results.Text(JsonConvert.SerializeObject(host, Settings), "application/json", null, 201);
            });

            string byKey = "/" + OrchestratorRoutes.CredentialStoreHostByKey.Replace("{0}", "{key:long}");

            app.MapGet(byKey, (long key, HttpRequest request) =>
            {
                if (!string.IsNullOrEmpty(request.Query["$expand"]))
                    return Error(400, "CredentialStoreHost has no navigation property '" + request.Query["$expand"] + "'.");
                CredentialStoreHostDto host;
                lock (gate) hosts.TryGetValue(key, out host);
                if (host == null)
                    return Error(404, "Credential store host " + key + " does not exist.");
                string select = request.Query["$select"];
                return Json(200, Select(host, string.IsNullOrEmpty(select) ? HostProperties : select.Split(',').Select(s => s.Trim()).ToArray()));
            });

            app.MapPut(byKey, async (long key, HttpRequest request) =>
            {
                var host = await ReadHost(request);
                string wrong = Check(host);
                if (wrong != null)
                    return Error(400, wrong);
                lock (gate)
                {
                    if (!hosts.ContainsKey(key))
                        return Error(404, "Credential store host " + key + " does not exist.");
                    host.Id = key;
                    hosts[key] = host;
                }
                return Results.StatusCode(204);
            });

            app.MapDelete(byKey, (long key) =>
            {
                lock (gate)
                {
                    if (!hosts.Remove(key))
                        return Error(404, "Credential store host " + key + " does not exist.");
                }
                return Results.StatusCode(204);
            });

            app.MapGet("/" + OrchestratorRoutes.MachineSessionUpdateLogs, (HttpRequest request) => UpdateLogs(data.MachineSessionUpdateLogs, request));
            app.MapGet("/" + OrchestratorRoutes.UserSessionUpdateLogs, (HttpRequest request) => UpdateLogs(data.UserSessionUpdateLogs, request));

            app.MapGet("/" + OrchestratorRoutes.AvailableVersions, (HttpRequest request) =>
            {
                var versions = data.AvailableVersions.Select(Version.Parse).OrderByDescending(v => v).ToList();
                if (request.Query["onlyLatestPatchVersions"] == "true")
                    versions = versions.GroupBy(v => (v.Major, v.Minor)).Select(g => g.First()).ToList();
                return Json(200, new UpdatePolicyAvailableVersionsDto(versions.Select(v => v.ToString()).ToList()));
            });

            app.MapGet("/" + OrchestratorRoutes.Tenants, (HttpRequest request) =>
            {
                string domain = request.Query["domain"], identifier = request.Query["identifier"];
                if (string.IsNullOrEmpty(domain) && string.IsNullOrEmpty(identifier))
                    return Error(400, "Give a domain or an identifier.");
                List<string> names;
                lock (gate)
                {
                    names = data.Logins
                        .Where(l => (string.IsNullOrEmpty(domain) || Same(l.Domain, domain)) && (string.IsNullOrEmpty(identifier) || Same(l.Identifier, identifier)))
                        .SelectMany(l => l.Tenants).ToList();
                }
                return Json(200, data.Tenants.Where(t => names.Any(n => Same(n, t.Name))).ToList());
            });

            app.MapPost("/" + OrchestratorRoutes.MapLogin, async (HttpRequest request) =>
            {
                var body = JsonConvert.DeserializeObject<UserProvisionMapLoginRequest>(await new StreamReader(request.Body).ReadToEndAsync(), Settings);
                if (body == null || string.IsNullOrEmpty(body.TenancyName))
                    return Error(400, "tenancyName is required.");
                if (string.IsNullOrEmpty(body.Domain) && string.IsNullOrEmpty(body.Identifier))
                    return Error(400, "Give a domain or an identifier.");
                var tenant = data.Tenants.FirstOrDefault(t => Same(t.Name, body.TenancyName));
                if (tenant == null)
                    return Error(404, "Tenant '" + body.TenancyName + "' does not exist.");
                lock (gate)
                {
                    var login = data.Logins.FirstOrDefault(l => Same(l.Domain, body.Domain) && Same(l.Identifier, body.Identifier));
                    if (login == null)
                        data.Logins.Add(login = new StandInLogin { Domain = body.Domain, Identifier = body.Identifier });
                    if (!login.Tenants.Any(n => Same(n, tenant.Name)))
                        login.Tenants.Add(tenant.Name);
                }
                return Results.Ok();
            });

            return app;
        }

        private static IResult UpdateLogs(List<UpdateLogDto> logs, HttpRequest request)
        {
            string installationId = request.Query["installationId"];
            Guid id = Guid.Empty;
            if (!string.IsNullOrEmpty(installationId) && !Guid.TryParse(installationId, out id))
                return Error(400, "installationId is not a GUID.");
            if (!TryCount(request.Query["skip"], out int? skip) || !TryCount(request.Query["top"], out int? top))
                return Error(400, "top and skip must be whole numbers of 0 or more.");
            var matching = logs.Where(l => string.IsNullOrEmpty(installationId) || l.InstallationId == id).ToList();
            IEnumerable<UpdateLogDto> page = matching.Skip(skip ?? 0);
            if (top != null) page = page.Take(top.Value);
            return Json(200, new PagedResultDtoOfUpdateLogDto(page.ToList(), matching.Count));
        }

        private static async Task<CredentialStoreHostDto> ReadHost(HttpRequest request)
        {
            string text = await new StreamReader(request.Body).ReadToEndAsync();
            try
            {
                return JsonConvert.DeserializeObject<CredentialStoreHostDto>(text, Settings);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>The server's own check of a host; null when it is fine.</summary>
        private static string Check(CredentialStoreHostDto host)
        {
            if (host == null)
                return "The body must be a credential store host.";
            if (string.IsNullOrEmpty(host.Name) || string.IsNullOrEmpty(host.Url))
                return "Name and Url are required.";
            if (host.Name.Length > 50)
                return "Name must be 50 characters or less.";
            return null;
        }

        private static JObject Select(CredentialStoreHostDto host, string[] properties)
        {
            var all = JObject.FromObject(host, JsonSerializer.Create(Settings));
            var result = new JObject();
            foreach (var p in properties)
                if (all[p] != null)
                    result[p] = all[p];
            return result;
        }

        private static bool TryCount(string text, out int? value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
                return true;
            if (!int.TryParse(text, out int n) || n < 0)
                return false;
            value = n;
            return true;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        private static IResult Json(int status, object body)
        {
            return Results.Text(JsonConvert.SerializeObject(body, Settings), "application/json", null, status);
        }

        private static IResult Error(int status, string message)
        {
            return Json(status, new JObject { ["message"] = message });
        }
    }
}
