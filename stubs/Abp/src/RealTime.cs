// Stand-in for ABP's user identifiers (Abp), its extension helpers (Abp.Extensions) and its online-client
// contracts (Abp.RealTime), which no registry serves for net48.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Abp
{
    public interface IUserIdentifier
    {
        int? TenantId { get; }

        long UserId { get; }
    }

    /// <summary>
    /// ABP's UserIdentifier compares instances by tenant and user id and offers Parse, but this
    /// stub has neither, so two instances with the same ids are unequal under default equality.
    /// </summary>
    public class UserIdentifier : IUserIdentifier
    {
        public UserIdentifier(int? tenantId, long userId)
        {
            TenantId = tenantId;
            UserId = userId;
        }

        public int? TenantId { get; }

        public long UserId { get; }

        /// <summary>"userId@tenantId", or the user id alone for a user without a tenant.</summary>
        public string ToUserIdentifierString()
        {
            return TenantId.HasValue ? $"{UserId}@{TenantId}" : UserId.ToString();
        }
    }

    public static class UserIdentifierExtensions
    {
        public static UserIdentifier ToUserIdentifier(this IUserIdentifier userIdentifier)
        {
            return new UserIdentifier(userIdentifier.TenantId, userIdentifier.UserId);
        }
    }
}

namespace Abp.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void InvokeSafely<TEventArgs>(this EventHandler<TEventArgs> eventHandler, object sender, TEventArgs e)
        {
            eventHandler?.Invoke(sender, e);
        }
    }

    public static class StringExtensions
    {
        public static string[] Split(this string str, string separator)
        {
            return str.Split(new[] { separator }, StringSplitOptions.None);
        }
    }
}

namespace Abp.RealTime
{
    public interface IOnlineClient
    {
        string ConnectionId { get; }

        int? TenantId { get; }

        long? UserId { get; }
    }

    /// <summary>An online client; its string form is its JSON, which Json.NET reads back.</summary>
    public class OnlineClient : IOnlineClient
    {
        /// <summary>
        /// ABP's OnlineClient also carries the IP address, the connect time and a property bag, but
        /// this stub keeps only these three values, so its JSON holds just them.
        /// </summary>
        public string ConnectionId { get; set; }

        public int? TenantId { get; set; }

        public long? UserId { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public static class OnlineClientExtensions
    {
        public static UserIdentifier ToUserIdentifierOrNull(this IOnlineClient client)
        {
            return client.UserId.HasValue ? new UserIdentifier(client.TenantId, client.UserId.Value) : null;
        }
    }

    public class OnlineClientEventArgs : EventArgs
    {
        public OnlineClientEventArgs(IOnlineClient client)
        {
            Client = client;
        }

        public IOnlineClient Client { get; }
    }

    public class OnlineUserEventArgs : OnlineClientEventArgs
    {
        public OnlineUserEventArgs(UserIdentifier user, IOnlineClient client) : base(client)
        {
            User = user;
        }

        public UserIdentifier User { get; }
    }

    public interface IOnlineClientManager
    {
        event EventHandler<OnlineClientEventArgs> ClientConnected;

        event EventHandler<OnlineClientEventArgs> ClientDisconnected;

        event EventHandler<OnlineUserEventArgs> UserConnected;

        event EventHandler<OnlineUserEventArgs> UserDisconnected;

        void Add(IOnlineClient client);

        /// <summary>Removes a client by its connection id.</summary>
        bool Remove(string connectionId);

        IOnlineClient GetByConnectionIdOrNull(string connectionId);

        IReadOnlyList<IOnlineClient> GetAllClients();

        IReadOnlyList<IOnlineClient> GetAllByUserId(IUserIdentifier user);
    }
}
