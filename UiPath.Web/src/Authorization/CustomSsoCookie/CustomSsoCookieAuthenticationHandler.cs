/*
 * Authenticates a request from a named cookie. The cookie value is parsed into a username, and an
 * identity is built for that username through the user service, which is resolved from the IoC
 * container. Some requests get a ticket with no identity instead: those without the cookie, those
 * whose path contains "/account", and those whose cookie fails to parse or yields no identity.
 * Services are resolved on each call and released in a finally block. Any exception is logged and
 * turned into that empty ticket.
 */
using System;
using System.Threading.Tasks;
using Abp.Dependency;
using Castle.Core.Logging;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Infrastructure;
using UiPath.Core.Services.Authorization;
using UiPath.Users;
using UiPath.Web.Authorization.CustomSsoCookie.Helpers;

namespace UiPath.Web.Authorization.CustomSsoCookie
{
    public class CustomSsoCookieAuthenticationHandler : AuthenticationHandler<CustomSsoCookieAuthenticationOptions>
    {
        protected override Task<AuthenticationTicket> AuthenticateCoreAsync()
        {
            string cookie = Request.Cookies[Options.CookieName];

            AuthenticationTicket ticket = GetUnauthorizedTicket();

            // The path is lowercased first, so "/Account/Login" is also skipped, and the match can
            // fall anywhere in the path.
            if (string.IsNullOrWhiteSpace(cookie) || Request.Path.ToString().ToLower().Contains("/account"))
            {
                return Task.FromResult(ticket);
            }

            string username;
            if (CustomSsoCookieParser.TryGetUsername(cookie, out username))
            {
                ticket = GetAuthenticationTicket(username);
            }

            return Task.FromResult(ticket);
        }

        private AuthenticationTicket GetAuthenticationTicket(string username)
        {
            LoginManager loginManager = null;
            IUserService userService = null;
            ILogger logger = null;
            try
            {
                userService = IocManager.Instance.Resolve<IUserService>();
                loginManager = IocManager.Instance.Resolve<LoginManager>();
                logger = IocManager.Instance.Resolve<ILogger>();

                var identity = userService.CreateIdentityByUsername(username, Options.AuthenticationType);

                if (identity != null)
                {
                    var authProperties = new AuthenticationProperties();
                    return new AuthenticationTicket(identity, authProperties);
                }
            }
            catch (Exception ex)
            {
                logger?.Error($"Could not authenticate user using SSO; Cookie name: {Options.CookieName}", ex);
            }
            finally
            {
                IocManager.Instance.Release(loginManager);
                IocManager.Instance.Release(userService);
                IocManager.Instance.Release(logger);
            }

            return GetUnauthorizedTicket();
        }

        private AuthenticationTicket GetUnauthorizedTicket()
        {
            // A ticket with a null identity and null properties means this handler signs no one in
            // for the request.
            return new AuthenticationTicket(null, null);
        }
}
}
