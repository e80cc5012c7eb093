using System;
using System.Collections.Concurrent;
using Abp.Events.Bus;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Microsoft.Owin.Hosting;
using Owin;
using UiPath.Core;
using UiPath.Web.Authorization.Robot;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// Events raised on the program's bus in this process, which also serves the hubs (OWIN self-host on
    /// 127.0.0.1:10081, with robot key sign-in); real SignalR clients receive the pushes, and the online
    /// clients come from Redis.
    /// </summary>
    public class PushTests
    {
        private const string Host = "http://127.0.0.1:10081/";

        private static readonly Lazy<IDisposable> Server = new Lazy<IDisposable>(() =>
        {
            Pipeline.EnsureCore();
            return WebApp.Start(Host, app =>
            {
                app.UseRobotAuthentication(new RobotAuthenticationOptions());
                app.MapSignalR();
            });
        });

        private static IEventBus Bus => Pipeline.EnsureCore().Resolve<IEventBus>();

        /// <summary>A robot's connection to a hub; every call it gets is put in the returned queue as "method".</summary>
        private static HubConnection Connect(string robotKey, string hub, out IHubProxy proxy, BlockingCollection<string> received, params string[] methods)
        {
            var started = Server.Value;
            var connection = new HubConnection(Host);
            connection.Headers["Authorization"] = "UiRobot " + robotKey;
            proxy = connection.CreateHubProxy(hub);
            foreach (var method in methods)
            {
                var name = method;
                proxy.Subscribe(name).Received += arguments => received.Add(name);
            }

            connection.Start(new LongPollingTransport()).Wait(TimeSpan.FromSeconds(30));
            Assert.Equal(ConnectionState.Connected, connection.State);
            return connection;
        }

        private static string Next(BlockingCollection<string> received, int milliseconds = 10000)
        {
            return received.TryTake(out var method, milliseconds) ? method : null;
        }

        [Fact]
        public void BrowserEventsReachTheClientsOfThatTenantOrThoseUsersOnly()
        {
            BlockingCollection<string> defaultTenant = new BlockingCollection<string>(), acme = new BlockingCollection<string>();
            using (Connect("robot-one-key", "AbpCommonHub", out _, defaultTenant, "updateJobs", "updatePermissions"))
            using (Connect("robot-acme-key", "AbpCommonHub", out _, acme, "updateJobs", "updatePermissions"))
            {
                Bus.Trigger(new JobStateUpdatedEventData { TenantId = 1 });
                Bus.Trigger(new PermissionsUpdatedEventData { UserIds = new long[] { 4 } });

                Assert.Equal("updateJobs", Next(defaultTenant));
                Assert.Equal("updatePermissions", Next(acme));
                Assert.Null(Next(defaultTenant, 1000));
                Assert.Null(Next(acme, 1000));
            }
        }

        [Fact]
        public void MachineNotificationReachesOnlyTheRobotsInTheGroupOfItsTopic()
        {
            BlockingCollection<string> listening = new BlockingCollection<string>(), other = new BlockingCollection<string>();
            using (Connect("robot-one-key", "SignalrEventHub", out var listener, listening, "machine-1"))
            using (Connect("robot-acme-key", "SignalrEventHub", out var otherRobot, other, "machine-1"))
            {
                listener.Invoke("Subscribe", "machine-1").Wait();
                otherRobot.Invoke("Subscribe", "machine-2").Wait();

                Bus.Trigger(new NotifyMachineEventData { TopicName = "machine-1", NotificationData = new { Command = "StartJob" } });

                Assert.Equal("machine-1", Next(listening));
                Assert.Null(Next(other, 1000));
            }
        }
    }
}
