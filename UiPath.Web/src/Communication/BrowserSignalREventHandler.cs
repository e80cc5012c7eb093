/*
 * Pushes domain events to connected browsers over the ABP common SignalR hub. Job, session and
 * license events go to every online connection in the event's tenant, while permission events go
 * only to the connections of the listed users. The online client manager supplies the connection
 * list. Each matching connection id is turned into a dynamic client proxy, and calling a method on
 * that proxy invokes the client-side function of the same name with the event data.
 */
using System.Collections.Generic;
using System.Linq;
using Abp.Dependency;
using Abp.Events.Bus.Handlers;
using Abp.RealTime;
using Microsoft.AspNet.SignalR;
using UiPath.Core;
using UiPath.Users;

namespace UiPath.Web.Communication
{
    //This class is responsible to catch relevant changes and publish them to client using SignalR.
    //Thanks to ASP.NET SignalR, we can establish a connection with scripting to client side and send them messages.
    public class BrowserSignalREventHandler : IEventHandler<JobStateUpdatedEventData>,
        IEventHandler<SessionUpdatedEventData>,
        IEventHandler<LicenseUpdatedEventData>,
        IEventHandler<PermissionsUpdatedEventData>,
        ITransientDependency
    {
        /// <summary>
        /// The hub context is fetched from the global connection manager on every access rather
        /// than cached.
        /// </summary>
        private static IHubContext SignalrHub => GlobalHost.ConnectionManager.GetHubContext<global::Abp.Web.SignalR.Hubs.AbpCommonHub>();

        private readonly IOnlineClientManager _onlineClientManager;

        public IUserService UserService { get; set; }

        public BrowserSignalREventHandler(IOnlineClientManager onlineClientManager)
        {
            _onlineClientManager = onlineClientManager;
        }

        public void HandleEvent(JobStateUpdatedEventData eventData)
        {
            foreach (var hubClient in GetHubClientsForTenant(eventData.TenantId))
            {
                hubClient.updateJobs(eventData);
            }
        }

        public void HandleEvent(SessionUpdatedEventData eventData)
        {
            foreach (var hubClient in GetHubClientsForTenant(eventData.TenantId))
            {
                hubClient.updateSessions(eventData);
            }
        }

        public void HandleEvent(LicenseUpdatedEventData eventData)
        {
            foreach (var hubClient in GetHubClientsForTenant(eventData.TenantId))
            {
                hubClient.updateRobotLicenses(eventData);
            }
        }

        public void HandleEvent(PermissionsUpdatedEventData eventData)
        {
            foreach (var hubClient in GetHubClientsForUserIds(eventData.UserIds))
            {
                hubClient.updatePermissions();
            }
        }

        /// <summary>
        /// The query is lazy, so the client list is read only when the caller's loop enumerates it,
        /// and connections whose proxy comes back null are skipped.
        /// </summary>
        private IEnumerable<dynamic> GetHubClientsForTenant(int tenantId)
        {
            return _onlineClientManager.GetAllClients()
                .Where(client => client.TenantId == tenantId)
                .Select(client => SignalrHub.Clients.Client(client.ConnectionId))
                .Where(hubClient => hubClient != null);
        }

        private IEnumerable<dynamic> GetHubClientsForUserIds(IEnumerable<long> userIds)
        {
            // Each client is checked against the whole id list, so an empty list reaches no one,
            // and a user with several connections is notified on each of them.
            return _onlineClientManager.GetAllClients()
                .Where(client => userIds.Any(userId => userId == client.UserId))
                .Select(client => SignalrHub.Clients.Client(client.ConnectionId))
                .Where(hubClient => hubClient != null);
        }
    }
}
