/*
 * Declares the payloads raised on the ABP event bus in several cases: when a tenant's jobs,
 * sessions or license change, when users' permissions change, or when robots listening on a topic
 * must be notified. It also declares the contract for passing typed messages between the
 * application's nodes. A CoordinationMessage carries the sending node's name along with its
 * payload, which is what lets a subscriber that sets IgnoreCurrentNode recognise and drop the
 * messages it sent itself.
 */
using System.Collections.Generic;
using Abp.Events.Bus;

namespace UiPath.Core
{
    public class JobStateUpdatedEventData : EventData
    {
        public int TenantId { get; set; }
    }

    public class SessionUpdatedEventData : EventData
    {
        public int TenantId { get; set; }
    }

    public class LicenseUpdatedEventData : EventData
    {
        public int TenantId { get; set; }
    }

    public class PermissionsUpdatedEventData : EventData
    {
        /// <summary>
        /// Holds a set of ids, so one event can cover a change that touches many users at once.
        /// </summary>
        public IEnumerable<long> UserIds { get; set; }
    }

    /// <summary>A notification for the robots that listen on a topic.</summary>
    public class NotifyMachineEventData : EventData
    {
        public string TopicName { get; set; }

        public object NotificationData { get; set; }
    }
}

namespace UiPath.Core.Coordination
{
    using System;
    using System.Threading.Tasks;

    public class CoordinationMessage<TPayload>
    {
        public string Node { get; set; }

        public TPayload Payload { get; set; }
    }

    public class SubscriptionOptions
    {
        /// <summary>Drop the messages that this node sent itself.</summary>
        public bool IgnoreCurrentNode { get; set; }
    }

    /// <summary>Messages between the nodes of the application.</summary>
    public interface INodeCoordination
    {
        string CurrentNode { get; }

        void Subscribe<TPayload>(string channel, Action<string, CoordinationMessage<TPayload>> handler, SubscriptionOptions subscriptionOptions = null);

        Task SubscribeAsync<TPayload>(string channel, Action<string, CoordinationMessage<TPayload>> handler, SubscriptionOptions subscriptionOptions = null);

        Task UnsubscribeAsync(string channel);

        void Notify<TPayload>(string channel, TPayload value);

        Task NotifyAsync<TPayload>(string channel, TPayload value);
    }
}
