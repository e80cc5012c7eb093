/*
 * Hooks RobotAuthenticationHandler into the OWIN pipeline. The base class calls CreateHandler for
 * each request, so every request gets a new handler.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Infrastructure;
using Owin;

namespace UiPath.Web.Authorization.Robot
{
    
    public class RobotAuthenticationMiddleware : AuthenticationMiddleware<RobotAuthenticationOptions>
    {
        public RobotAuthenticationMiddleware(OwinMiddleware next, IAppBuilder app, RobotAuthenticationOptions options) : base(next, options)
        {
        }

        protected override AuthenticationHandler<RobotAuthenticationOptions> CreateHandler()
        {
            return new RobotAuthenticationHandler();
        }
    }
}
