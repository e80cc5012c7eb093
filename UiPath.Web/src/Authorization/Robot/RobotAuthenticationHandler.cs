/*
 * Authenticates requests that carry an "Authorization: UiRobot <key>" header by turning the robot
 * key into an OWIN authentication ticket. AuthenticateCoreAsync parses the header and looks the
 * key up in a cache of serialized tickets. On a cache miss it calls GetAuthenticationTicket, which
 * resolves the login context, logs in with the key as an external login, adds a RobotKey claim and
 * serializes the result. Services come from IocManager and are released in finally blocks.
 */
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Abp.Authorization.Users;
using Abp.Dependency;
using Abp.Domain.Entities;
using Abp.Runtime.Caching;
using Castle.Core.Logging;
using Microsoft.AspNet.Identity;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.DataHandler.Serializer;
using Microsoft.Owin.Security.Infrastructure;
using UiPath.Application.Interfaces;
using UiPath.Authorization;
using UiPath.Core.Logging;
using UiPath.Core.Model;
using UiPath.Core.Model.MultiTenancy;
using UiPath.Core.Model.Users;
using UiPath.Core.Services.Authorization;

namespace UiPath.Web.Authorization.Robot
{

    public class RobotAuthenticationHandler : AuthenticationHandler<RobotAuthenticationOptions>
    {
        protected override async Task<AuthenticationTicket> AuthenticateCoreAsync()
        {
            // This stays null when the header is absent or fails to parse, so the single check
            // below covers both cases.
            AuthenticationHeaderValue authorization = null;
            if (Request.Headers.ContainsKey("Authorization"))
            {
                AuthenticationHeaderValue.TryParse(Request.Headers["Authorization"], out authorization);
            }

            // The scheme comparison is exact and case-sensitive, so "uirobot" does not match; the
            // parameter is taken whole as the robot key.
            if (authorization != null && authorization.Scheme == "UiRobot" && !string.IsNullOrEmpty(authorization.Parameter))
            {
                string robotKey = authorization.Parameter;

                ICacheManager cacheManager = null;
                try
                {
                    cacheManager = IocManager.Instance.Resolve<ICacheManager>();

                    // The robot key is the cache key, and the factory runs only on a miss. The
                    // cache holds bytes, so every hit deserializes a new ticket object.
                    byte[] cachedAuthTicket = await cacheManager
                        .GetCache<string, byte[]>(UiPathConsts.RobotAuthenticationTicketCacheName)
                        .GetAsync(robotKey, async () => await GetAuthenticationTicket(robotKey));

                    // Null is what GetAuthenticationTicket returns when login fails or throws.
                    if (cachedAuthTicket != null)
                    {
                        return new TicketSerializer().Deserialize(cachedAuthTicket);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
                finally
                {
                    // The cache manager is released whether the lookup succeeded, returned null or
                    // threw.
                    IocManager.Instance.Release(cacheManager);
                }
            }

            // Any other scheme, a missing or malformed header, a missing key or a failed login ends here with a ticket that
            // has no identity.
            return new AuthenticationTicket(null, null);
        }

        /// <summary>
        /// Returns the serialized ticket on success and null otherwise. Exceptions are logged here
        /// rather than thrown, so the cache factory gets null instead of an error.
        /// </summary>
        private async Task<byte[]> GetAuthenticationTicket(string robotKey)
        {
            LoginManager loginManager = null;
            IRobotsService robotService = null;
            ILogger logger = null;
            try
            {
                robotService = IocManager.Instance.Resolve<IRobotsService>();
                loginManager = IocManager.Instance.Resolve<LoginManager>();
                logger = IocManager.Instance.Resolve<ILogger>();

                // The context may be null, in which case a null tenancy name is passed to the
                // login.
                UiPath.Core.Model.RobotLoginContext tenancyInfo = await robotService.GetRobotLoginContextAsync(robotKey);

                AbpLoginResult<UiTenant, UiUser> result = await loginManager.LoginAsync(new UserLoginInfo(UiPathAuthorizationProvider.RobotProvider, robotKey), tenancyInfo?.TenancyName, false);
                // The log context is set before the result is checked, so the failure log below
                // also carries the tenant.
                if (result.Tenant != null)
                {
                    LogContext.SetTenantId(result.Tenant.Id);
                    LogContext.SetOrganizationUnitId(tenancyInfo.OrganizationUnitId);
                }

                if (result.Result == AbpLoginResultType.Success)
                {
                    // Downstream code can read the robot key from the identity through this claim.
                    result.Identity.AddClaim(new System.Security.Claims.Claim("RobotKey", robotKey));

                    return SerializeAuthenticationTicket(new AuthenticationTicket(result.Identity, new AuthenticationProperties()));
                }

                logger.Error($"Could not authenticate robot - result code {result.Result}");
            }
            catch (Exception e)
            {
                // The logger is null if resolving a service failed before it was assigned, hence
                // the null-conditional call.
                logger?.Error("Could not authenticate robot", e);
            }
            finally
            {
                IocManager.Instance.Release(loginManager);
                IocManager.Instance.Release(robotService);
                if (logger != null)
                {
                    IocManager.Instance.Release(logger);
                }
            }

            return null;
        }

        /// <summary>
        /// This must use the same serializer as the Deserialize call in AuthenticateCoreAsync,
        /// because the cache stores this byte form.
        /// </summary>
        private byte[] SerializeAuthenticationTicket(AuthenticationTicket ticket)
        {
            return new TicketSerializer().Serialize(ticket);
        }
    }
}
