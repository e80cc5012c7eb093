using System;
using System.Linq;
using System.Web;
using Abp.Extensions;

namespace UiPath.Web.Helpers
{
    /// <summary>
    /// Reads the tenant from the current request; it needs HttpContext.Current.
    /// </summary>
    public static class NuGetServerHelper
    {
        public static string GetTenantNameFromUrl()
        {
            // Matching is case-insensitive, so the returned tenant name is always lower case.
            // Example: .../Feed/Acme/Packages gives "acme".
            if (HttpContext.Current.Request.Url.AbsoluteUri.ToLower().Contains("/feed/"))
                return HttpContext.Current.Request.Url.AbsoluteUri.ToLower().Split("/feed/").ElementAt(1).Split("/").FirstOrDefault();
            // Any URL without "/feed/" fails here, including the Activities feed.
            throw new Exception("Tenant id not found for NuGet Server");
        }
    }
}
