using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Castle.Core.Logging;
using Newtonsoft.Json;
using UiPath.Core.Coordination;
using UiPath.Web.Communication;
using UiPath.Web.Coordination;
using Xunit;

namespace Web.Tests
{
    public class NodeCoordinationTests
    {
        private sealed class ListLogger : LevelFilteredLogger
        {
            public readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();

            public ListLogger() : base(LoggerLevel.Debug)
            {
            }

            public override ILogger CreateChildLogger(string loggerName) => this;

            protected override void Log(LoggerLevel loggerLevel, string loggerName, string message, Exception exception)
            {
                if (loggerLevel == LoggerLevel.Error)
                {
                    Errors.Enqueue(message);
                }
            }
        }

        private static string Take(BlockingCollection<string> received)
        {
            return received.TryTake(out var message, 5000) ? message : null;
        }

        [Fact]
        public void MessageOfOneNodeReachesTheOthersSubscriber()
        {
            Pipeline.EnsureCore();
            var channel = "test-" + Guid.NewGuid();
            var received = new BlockingCollection<string>();
            new RedisNodeCoordination(new ListLogger()).Subscribe<int>(channel, (c, m) => received.Add($"{c} {m.Node} {m.Payload}"));

            new RedisNodeCoordination(new ListLogger()).Notify(channel, 42);

            Assert.Equal($"{channel} {Environment.MachineName.ToLowerInvariant()} 42", Take(received));
        }

        [Fact]
        public void OwnMessagesAreDroppedWithIgnoreCurrentNodeAndHandlerErrorsAreLogged()
        {
            Pipeline.EnsureCore();
            var channel = "test-" + Guid.NewGuid();
            var logger = new ListLogger();
            var node = new RedisNodeCoordination(logger);
            var received = new BlockingCollection<string>();
            node.SubscribeAsync<string>(channel, (c, m) => received.Add(m.Node + " " + m.Payload), new SubscriptionOptions { IgnoreCurrentNode = true }).Wait();
            node.Subscribe<string>(channel, (c, m) => throw new InvalidOperationException("handler failed"));

            node.NotifyAsync(channel, "own").Wait();
            RedisOnlineClientManager.ConnectionMultiplexer.GetSubscriber().Publish(channel,
                JsonConvert.SerializeObject(new CoordinationMessage<string> { Node = "other-node", Payload = "other" }));

            Assert.Equal("other-node other", Take(received));
            Assert.Null(Take(received));
            Assert.Contains("handler failed", logger.Errors);
        }
    }
}
