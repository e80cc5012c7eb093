using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Abp.Dependency;
using Microsoft.Owin;
using Microsoft.Owin.Builder;
using Owin;
using UiPath.Core.Model;
using UiPath.Web;
using UiPath.Web.Communication;

// Sequential: Mono's configuration system is not safe to open from several threads at once, and the
// push tests swap SignalR's connection manager.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Web.Tests
{
    /// <summary>An OWIN pipeline in process: built once, sent one request at a time.</summary>
    internal sealed class Pipeline
    {
        private static readonly Lazy<IocManager> Core = new Lazy<IocManager>(() =>
        {
            // Under Mono, once System.Web has started in this AppDomain, AppSettings are read from a web
            // configuration instead of App.config: the settings are taken while App.config still answers.
            Startup.RegisterCore(IocManager.Instance);
            IocManager.Instance.Resolve<ApplicationData>().Users.Count.ToString();
            RedisOnlineClientManager.ConnectionMultiplexer.GetDatabase().Ping();
            return IocManager.Instance;
        });

        private readonly Func<IDictionary<string, object>, Task> _app;

        public Pipeline(Action<IAppBuilder> configure)
        {
            EnsureCore();
            var builder = new AppBuilder();
            builder.Properties["host.OnAppDisposing"] = CancellationToken.None;
            configure(builder);
            _app = (Func<IDictionary<string, object>, Task>)builder.Build(typeof(Func<IDictionary<string, object>, Task>));
        }

        /// <summary>The application's core registered in the container, as the Startup does.</summary>
        public static IocManager EnsureCore()
        {
            return Core.Value;
        }

        public IOwinContext Send(string method, string pathAndQuery, IDictionary<string, string> headers = null, byte[] body = null)
        {
            var parts = pathAndQuery.Split(new[] { '?' }, 2);
            var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase) { ["Host"] = new[] { "localhost" } };
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                requestHeaders[header.Key] = new[] { header.Value };
            }

            var sendingHeaders = new List<Tuple<Action<object>, object>>();
            var environment = new Dictionary<string, object>(StringComparer.Ordinal)
            {
                ["owin.Version"] = "1.0",
                ["owin.RequestMethod"] = method,
                ["owin.RequestScheme"] = "http",
                ["owin.RequestPathBase"] = string.Empty,
                ["owin.RequestPath"] = parts[0],
                ["owin.RequestQueryString"] = parts.Length > 1 ? parts[1] : string.Empty,
                ["owin.RequestProtocol"] = "HTTP/1.1",
                ["owin.RequestHeaders"] = requestHeaders,
                ["owin.RequestBody"] = new MemoryStream(body ?? new byte[0]),
                ["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase),
                ["owin.ResponseBody"] = new MemoryStream(),
                ["owin.CallCancelled"] = CancellationToken.None,
                ["server.OnSendingHeaders"] = new Action<Action<object>, object>((callback, state) => sendingHeaders.Add(Tuple.Create(callback, state)))
            };

            _app(environment).GetAwaiter().GetResult();
            sendingHeaders.Reverse();
            sendingHeaders.ForEach(callback => callback.Item1(callback.Item2));
            return new OwinContext(environment);
        }
    }
}
