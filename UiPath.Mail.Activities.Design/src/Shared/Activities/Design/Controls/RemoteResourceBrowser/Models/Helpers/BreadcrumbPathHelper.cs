/*
 * Joins breadcrumb names with ">" and adds a trailing ">", so a file name can be appended
 * directly: crumbs A and B give "A>B>", and null or empty input gives "".
 */
using System.Collections.Generic;
using System.Linq;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Helpers
{
    public static class BreadcrumbPathHelper
    {
        public const string PathSeparator = ">";

        public static string GetBreadcrumbsPath(IEnumerable<RemoteLocation> breadcrumbItems)
        {
            var path = "";
            if (!breadcrumbItems.IsNullOrEmpty())
            {
                path = string.Join(PathSeparator, breadcrumbItems.Select(c => c.Name).ToArray());
                path += PathSeparator;
            }

            return path;
        }
    }
}
