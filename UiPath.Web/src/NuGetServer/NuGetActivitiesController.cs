using NuGet.Server.V2.Controllers;
using UiPath.Core;
using UiPath.Core.NuGetServer;
using NuGet.Server.Core.Infrastructure;

namespace UiPath.Web.NuGetServer
{
    /// <summary>
    /// Serves the shared activities feed at /Activities, one repository for all tenants.
    /// </summary>
    public class NuGetActivitiesController : NuGetODataController
    {
        /// <summary>
        /// With an activities API key configured, pushes and deletes must carry that key; with none
        /// configured, the feed requires no key.
        /// </summary>
        public NuGetActivitiesController(INuGetRepositoryProvider nuGetRepositoryProvider) : base(nuGetRepositoryProvider.ActivitiesRepository,
            new ApiKeyPackageAuthenticationService(!string.IsNullOrWhiteSpace(ConfigurationReader.ActivitiesApiKey), ConfigurationReader.ActivitiesApiKey))
        {

        }
    }
}
