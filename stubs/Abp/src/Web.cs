// Stand-in for ABP's SignalR common hub (Abp.Web.SignalR.Hubs) and its MVC action-descriptor extension
// (Abp.Web.Mvc.Extensions), which no registry serves for net48.
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Async;
using Abp.Dependency;
using Abp.RealTime;
using Abp.Runtime.Security;
using Microsoft.AspNet.SignalR;

namespace Abp.Web.SignalR.Hubs
{
    /// <summary>
    /// The browsers' hub: each connection is recorded in the online-client registry with its signed-in
    /// user and tenant, and removed when it ends.
    /// </summary>
    public class AbpCommonHub : Hub
    {
        public override Task OnConnected()
        {
            AddClient();
            return base.OnConnected();
        }

        public override Task OnReconnected()
        {
            AddClient();
            return base.OnReconnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {
            var manager = IocManager.Instance.Resolve<IOnlineClientManager>();
            manager.Remove(Context.ConnectionId);
            IocManager.Instance.Release(manager);
            return base.OnDisconnected(stopCalled);
        }

        private void AddClient()
        {
            AbpClaimTypes.Read(Context.User as System.Security.Claims.ClaimsPrincipal, out var userId, out var tenantId);
            var manager = IocManager.Instance.Resolve<IOnlineClientManager>();
            manager.Add(new OnlineClient { ConnectionId = Context.ConnectionId, UserId = userId, TenantId = tenantId });
            IocManager.Instance.Release(manager);
        }
    }
}

namespace Abp.Web.Mvc.Extensions
{
    public static class ActionDescriptorExtensions
    {
        /// <summary>The method behind a reflected (sync or async) action; null for any other descriptor.</summary>
        public static MethodInfo GetMethodInfoOrNull(this ActionDescriptor actionDescriptor)
        {
            if (actionDescriptor is ReflectedActionDescriptor reflected)
            {
                return reflected.MethodInfo;
            }

            if (actionDescriptor is ReflectedAsyncActionDescriptor reflectedAsync)
            {
                return reflectedAsync.AsyncMethodInfo;
            }

            return null;
        }
    }
}
