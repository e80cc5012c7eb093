/*
 * Serves a tenant's NuGet feed; the tenant name is parsed from the request URL for both repository
 * and authentication, so construction throws without "/feed/".
 */
using NuGet.Server.V2.Controllers;
using UiPath.Core;
using UiPath.Core.NuGetServer;
using UiPath.Web.Helpers;

namespace UiPath.Web.NuGetServer
{
    public class NuGetFeedController : NuGetODataController
    {
        public NuGetFeedController(INuGetRepositoryProvider nuGetRepositoryProvider) : 
            base(nuGetRepositoryProvider.GetByTenantName(NuGetServerHelper.GetTenantNameFromUrl()),
                nuGetRepositoryProvider.GetAuthenticationService(NuGetServerHelper.GetTenantNameFromUrl()))
        {

        }
    }
}
