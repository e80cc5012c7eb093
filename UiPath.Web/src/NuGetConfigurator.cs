using System.Web.Http;
using Abp.Dependency;
using NuGet.Server.V2;
using Owin;
using UiPath.Web.Dependency;
namespace UiPath.Web
{
    /// <summary>
    /// NuGet server configuation.
    /// </summary>
    public static class NuGetConfigurator
    {
        /// <summary>
        /// Registers NuGet server and its routes.
        /// </summary>
        /// <param name="appBuilder">OWIN application builder.</param>
        public static void Configure(IAppBuilder appBuilder)
        {
            // The resolver uses the application-wide Windsor container, so NuGet controllers
            // receive INuGetRepositoryProvider by injection; the "Feed/{tenant}" segment is what
            // NuGetServerHelper reads back.
            var httpConfiguration = new HttpConfiguration
            {
                DependencyResolver = new WindsorDependencyResolver(IocManager.Instance.IocContainer)
            };
            //http://localhost:port/Feed/{tenant}
            NuGetV2WebApiEnabler.UseNuGetV2WebApiFeed(
                httpConfiguration,
                "nuget",
                "Feed/{tenant}",
                "NuGetFeed");
            //http://localhost:port/Activities
            NuGetV2WebApiEnabler.UseNuGetV2WebApiFeed(
                httpConfiguration,
                "activities",
                "Activities",
                "NuGetActivities");
            // Both feed routes are mapped onto httpConfiguration before it is handed to the OWIN
            // pipeline.
            appBuilder.UseWebApi(httpConfiguration);
        }
    }
}
