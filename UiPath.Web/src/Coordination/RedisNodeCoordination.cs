/*
 * Sends and receives messages between server nodes over Redis pub/sub, reusing the static
 * connection multiplexer exposed by RedisOnlineClientManager. Notify and NotifyAsync wrap each
 * payload in a CoordinationMessage stamped with this node's lowercase machine name and publish it
 * as JSON. Subscribe and SubscribeAsync deserialize each incoming message and pass it to the
 * handler, optionally dropping messages this node sent itself. Errors from serialization,
 * publishing or handlers are logged rather than thrown.
 */
using System;
using System.Threading.Tasks;
using Castle.Core.Logging;
using Newtonsoft.Json;
using StackExchange.Redis;
using UiPath.Core.Coordination;
using UiPath.Core.Extensions;

namespace UiPath.Web.Coordination
{
    public class RedisNodeCoordination : INodeCoordination
    {
        private readonly ILogger _logger;

        public RedisNodeCoordination(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The name is lowercased, so a machine named "WEB01" stamps and matches messages as
        /// "web01".
        /// </summary>
        public string CurrentNode => Environment.MachineName.ToLowerInvariant();

        /// <summary>
        /// The subscriber is fetched from the shared multiplexer on every access, so the first use
        /// triggers its lazy Redis connection.
        /// </summary>
        private ISubscriber Subscriber => UiPath.Web.Communication.RedisOnlineClientManager.ConnectionMultiplexer.GetSubscriber();

        public void Subscribe<TPayload>(
            string channel,
            Action<string, CoordinationMessage<TPayload>> handler,
            SubscriptionOptions subscriptionOptions = null)
        {
            Subscriber.Subscribe(
                channel,
                (redisChannel, redisValue) =>
                {
                    // Any deserialization or handler exception is logged and swallowed, so one bad
                    // message does not escape the Redis callback.
                    try
                    {
                        var message = JsonConvert.DeserializeObject<CoordinationMessage<TPayload>>(redisValue);
                        // The handler is skipped only when options are given, IgnoreCurrentNode is
                        // true and the sender is this node. For example, a message stamped "web01"
                        // that arrives on web01 with IgnoreCurrentNode set is dropped.
                        if (subscriptionOptions == null
                            || !subscriptionOptions.IgnoreCurrentNode
                            || !string.Equals(message.Node, CurrentNode, StringComparison.InvariantCultureIgnoreCase))
                        {
                            handler(redisChannel, message);
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }
                });
        }

        public Task SubscribeAsync<TPayload>(string channel, Action<string, CoordinationMessage<TPayload>> handler, SubscriptionOptions subscriptionOptions = null)
        {
            return Subscriber.SubscribeAsync(
                channel,
                (redisChannel, redisValue) =>
                {
                    try
                    {
                        var message = JsonConvert.DeserializeObject<CoordinationMessage<TPayload>>(redisValue);
                        if (subscriptionOptions == null || !subscriptionOptions.IgnoreCurrentNode ||
                            !string.Equals(message.Node, CurrentNode, StringComparison.InvariantCultureIgnoreCase))
                        {
                            handler(redisChannel, message);
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }
                });
        }

        public Task UnsubscribeAsync(string channel)
        {
            return Subscriber.UnsubscribeAsync(channel);
        }

        public void Notify<TPayload>(string channel, TPayload value)
        {
            try
            {
                RedisValue message = GetCoordinationMessage(value);

                Subscriber.Publish(channel, message);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        public Task NotifyAsync<TPayload>(string channel, TPayload value)
        {
            try
            {
                RedisValue message = GetCoordinationMessage(value);

                return Subscriber.PublishAsync(channel, message);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                // Only exceptions thrown before publishing starts land here; returning a completed
                // task lets callers await without faulting.
                return Task.FromResult(0);
            }
        }

        /// <summary>
        /// Produces the JSON envelope that the subscribe callbacks deserialize, so both sides must
        /// use the same CoordinationMessage shape.
        /// </summary>
        private RedisValue GetCoordinationMessage<TPayload>(TPayload value)
        {
            return JsonConvert.SerializeObject(
                new CoordinationMessage<TPayload>
                {
                    Node = CurrentNode,
                    Payload = value
                });
        }
    }
}
