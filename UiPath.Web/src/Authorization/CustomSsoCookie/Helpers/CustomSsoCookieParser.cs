/*
 * Turns a cookie laid out like a URL-decoded query string into a username, accepting it only when
 * both required keys are present.
 */
using System.Linq;
using System.Web;

namespace UiPath.Web.Authorization.CustomSsoCookie.Helpers
{
    public static class CustomSsoCookieParser
    {
        private const string UserIdKey = "user_id";
        private const string DepartmentFunctionKey = "kenmu_joretsu";

        public static bool TryGetUsername(string cookie, out string username)
        {
            username = null;

            var query = HttpUtility.ParseQueryString(cookie);

            if (!query.AllKeys.Contains(UserIdKey) || !query.AllKeys.Contains(DepartmentFunctionKey))
            {
                return false;
            }

            // For example, "user_id=abc&kenmu_joretsu=01" gives "abc_01". An empty value still
            // counts as present, so "user_id=&kenmu_joretsu=01" gives "_01".
            username = $"{query[UserIdKey]}_{query[DepartmentFunctionKey]}";

            return true;
        }
    }
}
