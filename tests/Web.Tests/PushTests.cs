using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Abp.Events.Bus;
using Abp.RealTime;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;
using UiPath.Core;
using Xunit;

namespace Web.Tests
{
    /// <summary>Events raised on the program's bus; the online clients come from Redis, the hub calls are recorded.</summary>
    public class PushTests
    {
        private sealed class Recorder : IConnectionManager
        {
            public readonly List<string> Calls = new List<string>();

            public IHubContext GetHubContext<T>() where T : IHub => new Context(this, typeof(T).Name);

            public IHubContext GetHubContext(string hubName) => throw new NotSupportedException();

            public IHubContext<TClient> GetHubContext<T, TClient>() where T : IHub where TClient : class => throw new NotSupportedException();

            public IHubContext<TClient> GetHubContext<TClient>(string hubName) where TClient : class => throw new NotSupportedException();

            public IPersistentConnectionContext GetConnectionContext<T>() where T : PersistentConnection => throw new NotSupportedException();

            private sealed class Context : IHubContext
            {
                public Context(Recorder recorder, string hub)
                {
                    Clients = new Connections(recorder, hub);
                }

                public IHubConnectionContext<dynamic> Clients { get; }

                public IGroupManager Groups => throw new NotSupportedException();
            }

            private sealed class Connections : IHubConnectionContext<object>
            {
                private readonly Recorder _recorder;
                private readonly string _hub;

                public Connections(Recorder recorder, string hub)
                {
                    _recorder = recorder;
                    _hub = hub;
                }

                public dynamic All => throw new NotSupportedException();

                public dynamic AllExcept(params string[] excludeConnectionIds) => throw new NotSupportedException();

                public dynamic Client(string connectionId) => new Proxy(_recorder, $"{_hub} client {connectionId}");

                public dynamic Clients(IList<string> connectionIds) => throw new NotSupportedException();

                public dynamic Group(string groupName, params string[] excludeConnectionIds) => new Proxy(_recorder, $"{_hub} group {groupName}");

                public dynamic Groups(IList<string> groupNames, params string[] excludeConnectionIds) => throw new NotSupportedException();

                public dynamic User(string userId) => throw new NotSupportedException();

                public dynamic Users(IList<string> userIds) => throw new NotSupportedException();
            }

            private sealed class Proxy : DynamicObject, IClientProxy
            {
                private readonly Recorder _recorder;
                private readonly string _target;

                public Proxy(Recorder recorder, string target)
                {
                    _recorder = recorder;
                    _target = target;
                }

                public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
                {
                    result = Invoke(binder.Name, args);
                    return true;
                }

                public Task Invoke(string method, params object[] args)
                {
                    lock (_recorder.Calls)
                    {
                        _recorder.Calls.Add($"{_target} {method}");
                    }

                    return Task.FromResult(0);
                }
            }
        }

        private static readonly Lazy<Recorder> Recorded = new Lazy<Recorder>(() =>
        {
            Pipeline.EnsureCore();
            var recorder = new Recorder();
            GlobalHost.DependencyResolver.Register(typeof(IConnectionManager), () => recorder);
            return recorder;
        });

        private static Recorder Hubs => Recorded.Value;

        private static IEventBus Bus => Hubs == null ? null : Pipeline.EnsureCore().Resolve<IEventBus>();

        [Fact]
        public void BrowserEventsReachTheClientsOfThatTenantOrThoseUsersOnly()
        {
            var clients = Pipeline.EnsureCore().Resolve<IOnlineClientManager>();
            string admin = Guid.NewGuid().ToString(), sales = Guid.NewGuid().ToString(), acme = Guid.NewGuid().ToString();
            clients.Add(new OnlineClient { ConnectionId = admin, TenantId = 1, UserId = 1 });
            clients.Add(new OnlineClient { ConnectionId = sales, TenantId = 1, UserId = 2 });
            clients.Add(new OnlineClient { ConnectionId = acme, TenantId = 2, UserId = 5 });
            try
            {
                Bus.Trigger(new JobStateUpdatedEventData { TenantId = 1 });
                Bus.Trigger(new LicenseUpdatedEventData { TenantId = 2 });
                Bus.Trigger(new PermissionsUpdatedEventData { UserIds = new long[] { 2 } });
            }
            finally
            {
                clients.Remove(admin);
                clients.Remove(sales);
                clients.Remove(acme);
            }

            var expected = new[]
            {
                $"AbpCommonHub client {admin} updateJobs", $"AbpCommonHub client {sales} updateJobs",
                $"AbpCommonHub client {acme} updateRobotLicenses", $"AbpCommonHub client {sales} updatePermissions"
            };
            var seen = Hubs.Calls.FindAll(call => call.Contains(admin) || call.Contains(sales) || call.Contains(acme));
            Assert.Equal(expected.OrderBy(call => call), seen.OrderBy(call => call));
        }

        [Fact]
        public void MachineNotificationGoesToTheGroupOfItsTopic()
        {
            Bus.Trigger(new NotifyMachineEventData { TopicName = "machine-42", NotificationData = new { Command = "StartJob" } });

            Assert.Equal(new[] { "SignalrEventHub group machine-42 machine-42" }, Hubs.Calls.FindAll(call => call.StartsWith("SignalrEventHub")));
        }
    }
}
