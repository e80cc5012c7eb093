using Abp.Dependency;
using Abp.Events.Bus.Handlers;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using UiPath.Core;

namespace UiPath.Web.Communication
{
    /// <summary>
    /// This class is responsible to catch relevant changes and publish them to windows clients using SignalR
    /// Thanks to ASP.NET SignalR, we can establish a connection with robot clients and send them messages
    /// <remarks>
    /// It sends the notification data directly to clients and the format of the notification
    /// is hard coded in this method. If it is required to change it, client scripts must also be changed.
    /// </remarks>
    /// </summary>
    public class RobotSignalREventHandler : IEventHandler<NotifyMachineEventData>, ITransientDependency
    {
        private static IHubContext SignalrHub => GlobalHost.ConnectionManager.GetHubContext<SignalrEventHub>();

        public void HandleEvent(NotifyMachineEventData eventData)
        {
            ((IClientProxy)SignalrHub.Clients.Group(eventData.TopicName)).Invoke(eventData.TopicName, eventData.NotificationData);
        }
    }
}
