/*
 * Builds absolute password-reset and email-confirmation links to the Account controller from the
 * current HTTP request, using the request's own scheme.
 */
using System;
using System.Web;
using System.Web.Mvc;
using UiPath.Core.Interfaces;

namespace UiPath.Web.Helpers
{
    public class UrlResolver : IUrlResolver
    {
        private static string Protocol
        {
            get
            {
                return HttpContext.Current.Request.Url.Scheme;
            }
        }
        private static UrlHelper Url
        {
            get
            {
                var requestContext = HttpContext.Current.Request.RequestContext;
                return new UrlHelper(requestContext);
            }
        }

        public string GetResetPasswordUrl(long userId, string code)
        {
            EnsureHttpContext();
            return Url.Action("PasswordChange", "Account", new { userId = userId, code = code }, protocol: Protocol);
        }

        public string GetEmailConfirmationUrl(long userId, string code)
        {
            EnsureHttpContext();
            return Url.Action("ConfirmEmail", "Account", new { userId = userId, code = code }, protocol: Protocol);
        }

        /// <summary>
        /// Protocol and Url both read HttpContext.Current, so each public method calls this first
        /// to fail with a clear message instead of a null reference.
        /// </summary>
        private static void EnsureHttpContext()
        {
            if (HttpContext.Current == null)
            {
                throw new Exception("Internal error: HttptContext is required for this operation.");
            }
        }
    }
}
