using Abp;
using Abp.Extensions;
using Abp.RealTime;
using Abp.UI;
using Abp.Web.SignalR.Hubs;
using System;
using System.Collections.Generic;
using System.Linq;
using Abp.Dependency;
using Abp.Logging;
using Castle.Core.Logging;
using Microsoft.AspNet.SignalR;
using Newtonsoft.Json;
using StackExchange.Redis;
using UiPath.Core;
using ConfigurationReader = UiPath.Core.ConfigurationReader;

namespace UiPath.Web.Communication
{
    /// <summary>
    /// Implements <see cref="IOnlineClientManager"/> using Redis Store as storage
    /// </summary>
    public class RedisOnlineClientManager : IOnlineClientManager, ISingletonDependency, IRedisManager
    {
        #region const
        /// <summary>
        /// Both keys are fixed at construction; every node must use the same names to share one
        /// store.
        /// </summary>
        private readonly string _clientStoreKey;
        private readonly string _userStoreKey;
        #endregion

        #region data members
        /// <summary>
        /// Connection multiplexer
        /// </summary>
        private static readonly Lazy<ConnectionMultiplexer> LazyCacheConnection = new Lazy<ConnectionMultiplexer>(() =>
        {
            // AbortOnConnectFail false lets Connect return while Redis is down and keep retrying
            // in the background, instead of throwing.
            var configurationOptions = new ConfigurationOptions
            {
                AbortOnConnectFail = false,
                Password = ConfigurationReader.RedisSettings.Password
            };

            configurationOptions.EndPoints.Add(ConfigurationReader.RedisSettings.Server, ConfigurationReader.RedisSettings.Port);

            return ConnectionMultiplexer.Connect(configurationOptions);
        });

        /// <summary>
        /// One connection per process, created on first use and shared with RedisNodeCoordination.
        /// </summary>
        public static ConnectionMultiplexer ConnectionMultiplexer => LazyCacheConnection.Value;
        /// <summary>
        /// Gets <see cref="IDatabase"/> instance
        /// </summary>
        protected IDatabase Database => _database ?? (_database = ConnectionMultiplexer.GetDatabase());
        /// <summary>
        /// Online clients database instance
        /// </summary>
        private IDatabase _database;

        /// <summary>
        /// SignalR common hub as its context
        /// </summary>
        protected static IHubContext CommonHub => GlobalHost.ConnectionManager.GetHubContext<AbpCommonHub>();

        /// <summary>
        /// Logger
        /// </summary>
        public ILogger Logger { get; set; }
        #endregion

        #region events
        /// <summary>
        /// <see cref="IOnlineClientManager.ClientConnected"/>
        /// </summary>
        public event EventHandler<OnlineClientEventArgs> ClientConnected;

        /// <summary>
        /// <see cref="IOnlineClientManager.ClientDisconnected"/>
        /// </summary>
        public event EventHandler<OnlineClientEventArgs> ClientDisconnected;

        /// <summary>
        /// <see cref="IOnlineClientManager.UserConnected"/>
        /// </summary>
        public event EventHandler<OnlineUserEventArgs> UserConnected;

        /// <summary>
        /// <see cref="IOnlineClientManager.UserDisconnected"/>
        /// </summary>
        public event EventHandler<OnlineUserEventArgs> UserDisconnected;
        #endregion

        #region constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public RedisOnlineClientManager()
        {
            Logger = NullLogger.Instance;

            var hubName = "AbpCommonHub";
            _clientStoreKey = $"{hubName}.Clients";
            _userStoreKey = $"{hubName}.User";

        }
        #endregion

        #region methods
        /// <inheritdoc/>
        public virtual void Add(IOnlineClient client)
        {
            var userIdentifier = client.ToUserIdentifierOrNull();
            if (userIdentifier == null)
            {
                return;
            }

            // Clients without a user identifier are neither stored nor announced.
            Logger.Debug($"Add user({client.UserId}) client({client.ConnectionId}");

            //Store Client and User on data store
            AddClientToRedisStore(client);
            // The check runs before the write, so true means this user had at least one other
            // connection.
            var userAlreadyConnected = AddUserToRedisStore(client, userIdentifier);

            //Raise events
            ClientConnected.InvokeSafely(this, new OnlineClientEventArgs(client));
            if (!userAlreadyConnected)
            {
                UserConnected.InvokeSafely(this, new OnlineUserEventArgs(userIdentifier, client));
            }
        }

        /// <inheritdoc/>
        public virtual bool Remove(string connectionId)
        {
            Logger.Debug($"Remove client({connectionId}");

            //Hash get and remove the item from Redis Store
            var onlineClientStoreValue = Database.HashGet(_clientStoreKey, connectionId);
            // A missing connection id is reported as removed, so repeated disconnects are
            // harmless.
            if (onlineClientStoreValue.IsNullOrEmpty)
            {
                //unknown connection id
                return true;
            }
            // The entry is deleted before being parsed; if parsing fails the client is already
            // gone from the store.
            Database.HashDelete(_clientStoreKey, connectionId);
            var client = JsonConvert.DeserializeObject<OnlineClient>(onlineClientStoreValue);
            var user = client.ToUserIdentifierOrNull();
            if (user == null)
            {
                // Returns false after the client entry has already been deleted; no events are
                // raised.
                return false;
            }
            //Remove from redis hash.
            if (RemoveUserFromRedisStore(connectionId, user))
            {
                if (client.UserId.HasValue)
                {
                    UserDisconnected.InvokeSafely(this, new OnlineUserEventArgs(user, client));
                }
            }

            ClientDisconnected.InvokeSafely(this, new OnlineClientEventArgs(client));

            return true;
        }

        /// <inheritdoc/>
        public virtual IOnlineClient GetByConnectionIdOrNull(string connectionId)
        {
            Logger.Debug($"GetByConnectionIdOrNull client({connectionId}");

            var redisClient = Database.HashGet(_clientStoreKey, connectionId);
            if (!redisClient.IsNullOrEmpty)
            {
                return JsonConvert.DeserializeObject<OnlineClient>(redisClient);
            }
            else
            {
                return null;
            }
        }

        /// <inheritdoc/>
        public virtual IReadOnlyList<IOnlineClient> GetAllClients()
        {
            // Reads the whole client hash on every call, so cost grows with the number of
            // connected clients.
            return Database.HashGetAll(_clientStoreKey).Where(e => e.Value.HasValue)
                .Select(e => JsonConvert.DeserializeObject<OnlineClient>(e.Value))
                .ToList();
        }

        /// <inheritdoc/>
        public virtual IReadOnlyList<IOnlineClient> GetAllByUserId(IUserIdentifier user)
        {
            Logger.Debug($"GetAllByUserId user({user.UserId})");
            return Database.HashGetAll(MakeRedisUserKey(user.ToUserIdentifier())).Where(e => e.Value.HasValue)
                .Select(e => JsonConvert.DeserializeObject<OnlineClient>(e.Value)).ToList();
        }

        /// <inheritdoc/>
        public void TestRedisConnection()
        {
            ConnectionMultiplexer.GetDatabase().Ping();
        }

        /// <summary>
        /// Make UserUniqueKey  
        /// </summary>
        /// <param name="user">User Information</param>
        /// <returns>redis unique key</returns>
        private string MakeRedisUserKey(UserIdentifier user)
        {
            // Example: the user store key plus "_" plus the identifier string, one hash per user,
            // with fields keyed by connection id.
            return $"{_userStoreKey}_{user.ToUserIdentifierString()}";
        }

        /// <summary>
        /// Add Client to Redis Store.
        /// </summary>
        /// <param name="client">Online Client</param>
        private void AddClientToRedisStore(IOnlineClient client)
        {
            // Stored as the client's string form, which Remove and the getters read back as
            // OnlineClient JSON.
            HashEntry clientHashEntry = new HashEntry(client.ConnectionId, client.ToString());
            Database.HashSet(_clientStoreKey, new HashEntry[] {clientHashEntry});
        }

        /// <summary>
        /// Add User to redis Store.
        /// </summary>
        /// <param name="client">Online Client</param>
        /// <param name="userId">UserIdentify</param>
        /// <returns>Return true when the user was already stored.</returns>
        private bool AddUserToRedisStore(IOnlineClient client, UserIdentifier userId)
        {
            string redisUserKey = MakeRedisUserKey(userId);
            // Exists check and write are separate calls, so two first connections at once can both
            // report a new user.
            bool userExists = Database.KeyExists(redisUserKey);

            HashEntry clientHashEntry = new HashEntry(client.ConnectionId, client.ToString());
            Database.HashSet(redisUserKey, new HashEntry[] {clientHashEntry});

            return userExists;
        }

        /// <summary>
        /// Remove User from Redis Store.
        /// </summary>
        /// <param name="connectionId">Connection ID</param>
        /// <param name="userId">UserIdentify</param>
        /// <returns>Retur True when all devices are removed</returns>
        private bool RemoveUserFromRedisStore(string connectionId, UserIdentifier userId)
        {
            string redisUserKey = MakeRedisUserKey(userId);

            Database.HashDelete(redisUserKey, connectionId);

            bool isLastDevice = false;
            //Remove empty hashset (Redis drops a hash with its last field, so KeyDelete may find nothing left)
            if (Database.HashLength(redisUserKey) == 0)
            {
                Database.KeyDelete(redisUserKey);
                isLastDevice = true;
            }

            return isLastDevice;
        }
        #endregion
    }
}
