/*
 * Implements users, robots, login and package feeds on top of the read-only ApplicationData.
 * UserService turns a data-file user into a claims identity. LoginManager looks up a tenant by
 * name, resolves an external robot login to that robot's user, and returns an identity for it
 * built by UserService. RobotsService maps a robot key to its tenancy and organization unit, and
 * UserStore serves the ASP.NET Identity user lookups while rejecting writes.
 * UiPathSecurityStampHelper decides when a cookie is stale, and NuGetRepositoryProvider maps a
 * tenant name to a package folder and to that tenant's feed key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Abp.Authorization.Users;
using Abp.Dependency;
using Abp.Runtime.Security;
using Microsoft.AspNet.Identity;
using NuGet.Server.Core.Infrastructure;
using UiPath.Authorization;
using UiPath.Core.Model;
using UiPath.Core.Model.MultiTenancy;
using UiPath.Core.Model.Users;

namespace UiPath.Users
{
    public interface IUserService
    {
        /// <summary>The identity of the named user, or null for an unknown user.</summary>
        ClaimsIdentity CreateIdentityByUsername(string username, string authenticationType);
    }

    public class UserService : IUserService, ITransientDependency
    {
        private readonly ApplicationData _data;

        public UserService(ApplicationData data)
        {
            _data = data;
        }

        public ClaimsIdentity CreateIdentityByUsername(string username, string authenticationType)
        {
            // User names match regardless of case; the first matching user wins.
            var user = _data.Users.FirstOrDefault(u => string.Equals(u.UserName, username, StringComparison.OrdinalIgnoreCase));
            return user == null ? null : CreateIdentity(user, authenticationType);
        }

        public ClaimsIdentity CreateIdentity(UiUser user, string authenticationType)
        {
            // The name and role claim types are set so that Identity.Name reads the Name claim
            // added below and role checks read ClaimTypes.Role claims.
            var identity = new ClaimsIdentity(authenticationType, ClaimTypes.Name, ClaimTypes.Role);
            identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()));
            identity.AddClaim(new Claim(ClaimTypes.Name, user.UserName));
            // A user without a tenant id is a host user, so no tenant claim is written for it.
            if (user.TenantId.HasValue)
            {
                identity.AddClaim(new Claim(AbpClaimTypes.TenantId, user.TenantId.Value.ToString()));
            }

            return identity;
        }
    }
}

namespace UiPath.Application.Interfaces
{
    public interface IRobotsService
    {
        /// <summary>Tenant and organization unit of the robot with this key; null for an unknown key.</summary>
        Task<RobotLoginContext> GetRobotLoginContextAsync(string robotKey);
    }
}

namespace UiPath.Application.Services
{
    using UiPath.Application.Interfaces;

    public class RobotsService : IRobotsService, ITransientDependency
    {
        private readonly ApplicationData _data;

        public RobotsService(ApplicationData data)
        {
            _data = data;
        }

        public Task<RobotLoginContext> GetRobotLoginContextAsync(string robotKey)
        {
            // Robot keys compare ordinally and case-sensitively, unlike tenant and user names. A
            // robot whose tenant id matches no tenant gives null, just as an unknown key does.
            var robot = _data.Robots.FirstOrDefault(r => r.Key == robotKey);
            var tenant = robot == null ? null : _data.Tenants.FirstOrDefault(t => t.Id == robot.TenantId);
            return Task.FromResult(tenant == null ? null : new RobotLoginContext
            {
                TenancyName = tenant.TenancyName,
                OrganizationUnitId = robot.OrganizationUnitId
            });
        }
    }
}

namespace UiPath.Core.Services.Authorization
{
    using UiPath.Users;

    public class LoginManager : ITransientDependency
    {
        private readonly ApplicationData _data;
        private readonly UserService _userService;

        public LoginManager(ApplicationData data, UserService userService)
        {
            _data = data;
            _userService = userService;
        }

        /// <summary>
        /// Logs in with an external login of the tenant: under the robot provider the key is a robot's
        /// key, and the login is that robot's user. The data file keeps no failed attempts, so
        /// shouldLockout has nothing to lock.
        /// </summary>
        public Task<AbpLoginResult<UiTenant, UiUser>> LoginAsync(UserLoginInfo login, string tenancyName, bool shouldLockout)
        {
            var tenant = _data.FindTenant(tenancyName);
            if (tenant == null)
            {
                return Task.FromResult(new AbpLoginResult<UiTenant, UiUser>(AbpLoginResultType.InvalidTenancyName));
            }

            // Any provider other than the robot provider yields no robot and so ends in
            // UnknownExternalLogin. The robot must also belong to the named tenant: a key of
            // tenant 2 presented under tenant 1's name finds nothing.
            var robot = login.LoginProvider == UiPathAuthorizationProvider.RobotProvider
                ? _data.Robots.FirstOrDefault(r => r.TenantId == tenant.Id && r.Key == login.ProviderKey)
                : null;
            var user = robot == null ? null : _data.Users.FirstOrDefault(u => u.Id == robot.UserId);
            // Reached both for an unknown robot key and for a robot whose user id matches no user.
            if (user == null)
            {
                return Task.FromResult(new AbpLoginResult<UiTenant, UiUser>(AbpLoginResultType.UnknownExternalLogin, tenant));
            }

            // The identity carries the ApplicationCookie authentication type, which is the type
            // the application cookie middleware signs in.
            var identity = _userService.CreateIdentity(user, DefaultAuthenticationTypes.ApplicationCookie);
            return Task.FromResult(new AbpLoginResult<UiTenant, UiUser>(AbpLoginResultType.Success, tenant, user, identity));
        }
    }
}

namespace UiPath.Core.Services.Users
{
    /// <summary>Users of the data file; the file is not written, so creating, changing or deleting a user is not supported.</summary>
    public class UserStore : IUserStore<UiUser, long>, ITransientDependency
    {
        private readonly ApplicationData _data;

        public UserStore(ApplicationData data)
        {
            _data = data;
        }

        public Task<UiUser> FindByIdAsync(long userId)
        {
            return Task.FromResult(_data.Users.FirstOrDefault(u => u.Id == userId));
        }

        public Task<UiUser> FindByNameAsync(string userName)
        {
            return Task.FromResult(_data.Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Create, update and delete all throw, because the data is only ever read from the file.
        /// </summary>
        public Task CreateAsync(UiUser user)
        {
            throw new NotSupportedException("The data file is read-only.");
        }

        public Task UpdateAsync(UiUser user)
        {
            throw new NotSupportedException("The data file is read-only.");
        }

        public Task DeleteAsync(UiUser user)
        {
            throw new NotSupportedException("The data file is read-only.");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Identity's UserManager over the injected store. With UserStore underneath, lookups by id and
    /// name work, but any operation that writes the user throws NotSupportedException.
    /// </summary>
    public class UserManager : UserManager<UiUser, long>, ITransientDependency
    {
        public UserManager(IUserStore<UiUser, long> store) : base(store)
        {
        }
    }
}

namespace UiPath.Core.Helpers
{
    public static class UiPathSecurityStampHelper
    {
        /// <summary>A cookie is stale once the user's security stamp has changed after the cookie was issued.</summary>
        public static bool IsInvalidated(DateTimeOffset now, DateTimeOffset issuedUtc, DateTimeOffset? securityStampExpirationDate, long userId)
        {
            // Stale only when a stamp date exists, that date has passed, and the cookie was issued
            // before it. Example: with the stamp at 10:00 and now 10:05, a cookie issued at 09:00
            // is stale and one issued at 10:01 is not. Before 10:00, no cookie is stale. userId
            // plays no part in the result.
            return securityStampExpirationDate.HasValue && securityStampExpirationDate.Value <= now && issuedUtc < securityStampExpirationDate.Value;
        }

        /// <summary>A stateless login keeps no server session to end, so its cookie lapses at the stamp's date whenever it was issued.</summary>
        public static bool IsInvalidatedForStateless(DateTimeOffset now, DateTimeOffset issuedUtc, DateTimeOffset? securityStampExpirationDate, long userId)
        {
            // Drops the issued-before test. With the stamp at 10:00 and now 10:05, a cookie issued
            // at 10:01 is stale as well.
            return securityStampExpirationDate.HasValue && securityStampExpirationDate.Value <= now;
        }
    }
}

namespace UiPath.Core.NuGetServer
{
    public interface INuGetRepositoryProvider
    {
        IServerPackageRepository ActivitiesRepository { get; }

        /// <summary>The feed of the named tenant; null for an unknown tenant.</summary>
        IServerPackageRepository GetByTenantName(string tenantName);

        IPackageAuthenticationService GetAuthenticationService(string tenantName);
    }

    /// <summary>One package folder per tenant and one for the activities, under the configured packages path.</summary>
    public class NuGetRepositoryProvider : INuGetRepositoryProvider, ISingletonDependency
    {
        private readonly ApplicationData _data;

        public NuGetRepositoryProvider(ApplicationData data)
        {
            _data = data;
        }

        public IServerPackageRepository ActivitiesRepository => new ServerPackageRepository(Path.Combine(ConfigurationReader.PackagesPath, "activities"));

        public IServerPackageRepository GetByTenantName(string tenantName)
        {
            var tenant = _data.FindTenant(tenantName);
            // The folder is PackagesPath/tenants/<lower-cased tenancy name>, so names differing
            // only in case share one feed. A new repository object is built on every call, as
            // ActivitiesRepository also does.
            return tenant == null ? null : new ServerPackageRepository(Path.Combine(ConfigurationReader.PackagesPath, "tenants", tenant.TenancyName.ToLowerInvariant()));
        }

        public IPackageAuthenticationService GetAuthenticationService(string tenantName)
        {
            // The first argument turns on the API-key requirement. The expected key is the
            // tenant's FeedApiKey, or null when the name matches no tenant.
            return new ApiKeyPackageAuthenticationService(true, _data.FindTenant(tenantName)?.FeedApiKey);
        }
    }
}
