/*
 * Holds the cookie name and marks the scheme Active under authentication type "CustomSsoCookie",
 * so the handler runs on every request unprompted.
 */
using Microsoft.Owin.Security;

namespace UiPath.Web.Authorization.CustomSsoCookie
{
    public class CustomSsoCookieAuthenticationOptions : AuthenticationOptions
    {
        public CustomSsoCookieAuthenticationOptions(string cookieName) 
            : base("CustomSsoCookie")
        {
            AuthenticationMode = AuthenticationMode.Active;
            CookieName = cookieName;
        }

        public string CookieName { get; set; }
    }
}
