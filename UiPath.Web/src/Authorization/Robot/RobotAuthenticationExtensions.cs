using Owin;

namespace UiPath.Web.Authorization.Robot
{
    /// <summary>
    /// This class registers RobotAuthenticationMiddleware to OWIN, so it is called in each request.
    /// </summary>
    public static class RobotAuthenticationExtensions
    {
        public static IAppBuilder UseRobotAuthentication(
            this IAppBuilder app,
            RobotAuthenticationOptions options)
        {
            return app.Use(typeof(RobotAuthenticationMiddleware), app, options);
        }
    }
}
