/*
 * Registers the custom SSO cookie middleware in the OWIN pipeline, passing the app and the options
 * on to its constructor.
 */
using Owin;

namespace UiPath.Web.Authorization.CustomSsoCookie
{
    public static class CustomSsoCookieAuthenticationExtensions
    {
        public static IAppBuilder UseCustomSsoCookieAuthentication(
            this IAppBuilder app,
            CustomSsoCookieAuthenticationOptions options)
        {
            return app.Use(typeof(CustomSsoCookieAuthenticationMiddleware), app, options);
        }
    }
}
