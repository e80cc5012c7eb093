using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Abp;
using Abp.RealTime;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using StackExchange.Redis;
using UiPath.Web.Communication;
using Xunit;

namespace Web.Tests
{
    /// <summary>Against the application and Redis started by servers/web/start.sh.</summary>
    public class RealTimeTests
    {
        private const string Application = "http://127.0.0.1:10080/";

        private static IDatabase Redis => RedisOnlineClientManager.ConnectionMultiplexer.GetDatabase();

        private static HubConnection Connect(string robotKey)
        {
            Pipeline.EnsureCore();
            var connection = new HubConnection(Application);
            if (robotKey != null)
            {
                connection.Headers["Authorization"] = "UiRobot " + robotKey;
            }

            connection.CreateHubProxy("AbpCommonHub");
            connection.Start(new LongPollingTransport()).Wait(TimeSpan.FromSeconds(30));
            Assert.Equal(ConnectionState.Connected, connection.State);
            return connection;
        }

        [Fact]
        public void SignedInClientOfTheCommonHubIsInRedisUntilItDisconnects()
        {
            var connection = Connect("robot-acme-key");
            var id = connection.ConnectionId;
            Assert.Equal(4, JsonOf(Redis.HashGet("AbpCommonHub.Clients", id)).UserId);
            Assert.True(Redis.HashExists("AbpCommonHub.User_4@2", id));

            connection.Stop(TimeSpan.FromSeconds(10));

            Assert.True(WaitUntil(() => !Redis.HashExists("AbpCommonHub.Clients", id)));
            Assert.False(Redis.HashExists("AbpCommonHub.User_4@2", id));
        }

        [Fact]
        public void ClientWithNoUserIsNotStored()
        {
            using (var connection = Connect("no-such-robot"))
            {
                Assert.False(Redis.HashExists("AbpCommonHub.Clients", connection.ConnectionId));
            }
        }

        [Fact]
        public void AddRaisesUserConnectedOnlyForTheUsersFirstConnection()
        {
            Pipeline.EnsureCore();
            var manager = new RedisOnlineClientManager();
            manager.TestRedisConnection();
            var events = new List<string>();
            manager.ClientConnected += (s, e) => events.Add("client " + e.Client.ConnectionId);
            manager.UserConnected += (s, e) => events.Add("user " + e.User.ToUserIdentifierString());
            manager.UserDisconnected += (s, e) => events.Add("user gone " + e.User.ToUserIdentifierString());
            var first = Guid.NewGuid().ToString();
            var second = Guid.NewGuid().ToString();

            manager.Add(new OnlineClient { ConnectionId = first, TenantId = 7, UserId = 70 });
            manager.Add(new OnlineClient { ConnectionId = second, TenantId = 7, UserId = 70 });
            manager.Remove(first);
            manager.Remove(second);

            Assert.Equal(new[] { "client " + first, "user 70@7", "client " + second, "user gone 70@7" }, events);
            Assert.Empty(manager.GetAllByUserId(new UserIdentifier(7, 70)));
        }

        private static OnlineClient JsonOf(RedisValue value)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OnlineClient>(value);
        }

        internal static bool WaitUntil(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }

            return condition();
        }
    }
}
