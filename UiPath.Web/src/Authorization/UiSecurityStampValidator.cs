/*
 * Builds the OWIN cookie OnValidateIdentity handler, which rechecks a signed-in user against the
 * user store. OnValidateIdentity wraps that check in an ABP unit of work with the tenant and
 * organization-unit filters turned off, then runs the delegate from ValidateIdentity. The delegate
 * acts only once a cookie is older than validateInterval. It loads the user by the id taken from
 * the identity, leaves robot-level logins alone, and asks UiPathSecurityStampHelper whether the
 * cookie is stale. A stale cookie is either rejected or replaced by a regenerated identity.
 */
using System;
using System.Data.Entity.Utilities;
using System.Security.Claims;
using System.Threading.Tasks;
using Abp.Dependency;
using Abp.Domain.Uow;
using Abp.Runtime.Security;
using Abp.Zero.Configuration;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using UiPath;
using UiPath.Core.Model.Stateless;
using UiPath.Core.Model.Users;
using UiPath.Core.Services.Users;

namespace UiPath.Web.Authorization
{
    public static class UiSecurityStampValidator
    {
        public static Func<CookieValidateIdentityContext, Task> OnValidateIdentity(
            TimeSpan validateInterval, 
            Func<UiPath.Core.Services.Users.UserManager, UiUser, Task<ClaimsIdentity>> regenerateIdentityCallback,
            Func<ClaimsIdentity, long> getUserIdCallback)
        {
            // Each validation resolves its own unit-of-work manager and releases it in finally,
            // whether or not the check throws.
            return async context =>
            {
                IUnitOfWorkManager unitOfWorkManager = null;
                try
                {
                    unitOfWorkManager = IocManager.Instance.Resolve<IUnitOfWorkManager>();
                    // CompleteAsync runs only when the check returns normally; if the check
                    // throws, the unit of work is disposed without being completed.
                    using(var uow = unitOfWorkManager.Begin())
                    {
                        //Disable tenant filter since UserManager.FindByIdAsync(userId) may not work with it!
                        using (unitOfWorkManager.Current.DisableFilter(AbpDataFilters.MayHaveTenant))
                        using (unitOfWorkManager.Current.DisableFilter("MustHaveOrganizationUnit"))
                        {
                            // The two filters stay off only inside these using blocks, so the user
                            // lookup sees users of every tenant and organization unit. Both
                            // filters are back on before the unit of work completes.
                            await ValidateIdentity<UiPath.Core.Services.Users.UserManager>(
                                validateInterval, 
                                regenerateIdentityCallback, 
                                getUserIdCallback)(context);
                        }

                        await uow.CompleteAsync();
                    }
                }
                finally
                {
                    IocManager.Instance.Release(unitOfWorkManager);
                }
            };
        }

        private static Func<CookieValidateIdentityContext, Task> ValidateIdentity<TManager>(
            TimeSpan validateInterval, 
            Func<TManager, UiUser, Task<ClaimsIdentity>> regenerateIdentityCallback, 
            Func<ClaimsIdentity, long> getUserIdCallback) where TManager : UserManager<UiUser, long> 
        {
            // Checked once, when the handler is built, not on each request, so a missing callback
            // fails when OnValidateIdentity is called.
            if (getUserIdCallback == null)
            {
                throw new ArgumentNullException("getUserIdCallback");
            }
            return async context =>
                {
                    // When the options carry a SystemClock, that clock, not the real one, governs
                    // the elapsed-time test.
                    var currentUtc = DateTimeOffset.UtcNow;
                    if (context.Options != null && context.Options.SystemClock != null)
                    {
                        currentUtc = context.Options.SystemClock.UtcNow;
                    }
                    var issuedUtc = context.Properties.IssuedUtc;
                    // A cookie without IssuedUtc counts as just issued: elapsed is zero and no
                    // check runs. With a 30-minute interval, a cookie issued 31 minutes ago is
                    // checked and one issued 29 minutes ago is not, since the test is strictly
                    // greater.
                    var timeElapsed = currentUtc.Subtract(issuedUtc.GetValueOrDefault(currentUtc));
                    if (timeElapsed > validateInterval)
                    {
                        bool isInvalidated = false;
                        var userManager = context.OwinContext.GetUserManager<TManager>();
                        var userId = getUserIdCallback(context.Identity);
                        var user = await userManager.FindByIdAsync(userId).WithCurrentCulture();
                        // A user who is no longer in the store invalidates the cookie.
                        if (user == null)
                        {
                            isInvalidated = true;
                        }
                        else if (user.RobotLevelLogin == RobotLevelLoginOptions.CloudRobotLevelLogin ||
                            user.RobotLevelLogin == RobotLevelLoginOptions.HostRobotLevelLogin)
                        {
                        }
                        else
                        {
                            // Robot-level logins take the empty branch above and are never
                            // invalidated here. A non-classic run mode with no session key uses
                            // the stateless rule, which ignores when the cookie was issued.
                            if (user.RunMode != RunModeOptions.Classic && string.IsNullOrEmpty(user.SessionExternalKey))
                            {
                                isInvalidated =
                                    Core.Helpers.UiPathSecurityStampHelper.IsInvalidatedForStateless(
                                        context.Options.SystemClock.UtcNow, issuedUtc.GetValueOrDefault(currentUtc),
                                        user.SecurityStampExpirationDate, userId);
                            }
                            else
                            {
                                // Every other user, whether classic or non-classic with a session
                                // key, is stale only if the cookie predates the stamp date.
                                isInvalidated = userManager != null &&
                                                Core.Helpers.UiPathSecurityStampHelper.IsInvalidated(
                                                    context.Options.SystemClock.UtcNow,
                                                    issuedUtc.GetValueOrDefault(currentUtc),
                                                    user.SecurityStampExpirationDate, userId);
                            }
                        }

                        // A valid cookie is left as it is and keeps its original issue time, so
                        // every later request past the interval repeats this check.
                        if (isInvalidated)
                        {
                            // It's important to use SignInManager.CreateUserIdentityAsync instead of UserManager.CreateIdentityAsync.
                            // Otherwise, you lose the "remember browser" information.
                            var newIdentity = await regenerateIdentityCallback(userManager, new UiUser
                                        {Id = userId}).WithCurrentCulture();

                            // The callback receives a stub user carrying only the id. If it
                            // returns no identity, the cookie is rejected and its authentication
                            // type is signed out.
                            if (newIdentity == null)
                            {
                                context.RejectIdentity();
                                context.OwinContext.Authentication.SignOut(context.Options.AuthenticationType);
                            }
                            else
                            {
                                // Otherwise the cookie is replaced: sign-out, then sign-in with
                                // the new identity, which keeps whether the old cookie was
                                // persistent and gives the new one a fresh issue time.
                                context.OwinContext.Authentication.SignOut(context.Options.AuthenticationType);
                                context.OwinContext.Authentication.SignIn(new AuthenticationProperties
                                {
                                    IsPersistent = context.Properties.IsPersistent
                                }, newIdentity);
                            }                            
                        }
                    }
                };

        }
    }
}
