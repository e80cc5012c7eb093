namespace UiPath.Web.Communication
{
    using Microsoft.AspNet.SignalR;

    /// <summary>The robots' hub: a signed-in robot joins the group of each topic it listens to.</summary>
    [Authorize]
    public class SignalrEventHub : Hub
    {
        public System.Threading.Tasks.Task Subscribe(string topicName)
        {
            return Groups.Add(Context.ConnectionId, topicName);
        }
    }
}

namespace UiPath.Web.Controllers
{
    using System.Web.Mvc;
    using System.Web.Routing;

    /// <summary>
    /// The application's MVC route, on which the account pages (Account/PasswordChange, Account/ConfirmEmail)
    /// sit. It takes only the Account controller, so that it does not take the OWIN paths (SignalR, Web API,
    /// the feeds) from the OWIN pipeline.
    /// </summary>
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { action = "Index", id = UrlParameter.Optional }, new { controller = "Account" });
        }
    }
}
