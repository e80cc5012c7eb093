/*
 * Names the scheme "Robot" and uses Active mode, so the handler authenticates every request
 * without waiting for a challenge.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace UiPath.Web.Authorization.Robot
{
    public class RobotAuthenticationOptions : AuthenticationOptions
    {
        public RobotAuthenticationOptions() : base("Robot")
        {
            AuthenticationMode = AuthenticationMode.Active;
        }

        public PathString CallbackPath { get; set; }
    }
}
