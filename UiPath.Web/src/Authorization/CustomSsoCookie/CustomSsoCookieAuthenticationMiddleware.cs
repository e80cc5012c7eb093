/*
 * Plugs the custom SSO cookie scheme into Katana's authentication middleware, which creates a
 * handler for each request and hands it the shared options.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Infrastructure;
using Owin;

namespace UiPath.Web.Authorization.CustomSsoCookie
{
    public class CustomSsoCookieAuthenticationMiddleware : AuthenticationMiddleware<CustomSsoCookieAuthenticationOptions>
    {
        public CustomSsoCookieAuthenticationMiddleware(
            OwinMiddleware next,
            IAppBuilder app,
            CustomSsoCookieAuthenticationOptions options) : base(next, options)
        {
        }

        /// <summary>
        /// Each request gets a fresh handler, so no state is carried over between requests.
        /// </summary>
        protected override AuthenticationHandler<CustomSsoCookieAuthenticationOptions> CreateHandler()
        {
            return new CustomSsoCookieAuthenticationHandler();
        }
    }
}
