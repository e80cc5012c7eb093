/*
 * Turns RawFilterParams into one Graph query string, using $search syntax when UseSearchApi is set
 * and $filter syntax otherwise. Each builder lists the caller's query with the option clauses,
 * drops null or empty parts, and joins the rest with AND.
 */
using System.Linq;

namespace UiPath.Shared.Services.Graph.Mail.Models
{
    internal static class RawFilterParamsExtenions
    {
        public static string BuildQuery(this RawFilterParams options)
        {
            if (options.UseSearchApi)
            {
                return options.BuildSearchQuery();
            }
            return options.BuildFilterQuery();
        }
        public static string BuildFilterQuery(this RawFilterParams options)
        {
            string readStatusQuery = options.Options.OnlyUnread ? "isRead ne true" : string.Empty;

            string attachmentsQuery = options.Options.WithAttachmentsOnly ? "hasAttachments eq true" : string.Empty;

            // The receivedDateTime clause is always present, so the filter is never empty.
            string[] filters = {
                                       "receivedDateTime ge 1900-01-01T00:00:00Z",
                                       options.Query,
                                       attachmentsQuery,
                                       readStatusQuery,
                                       options.Options.Importance
                                   };

            // Each part is wrapped in parentheses so any "or" inside the caller's query stays
            // grouped. For example, Query "subject eq 'x'" with OnlyUnread gives
            // "(receivedDateTime ge 1900-01-01T00:00:00Z) and (subject eq 'x') and (isRead ne
            // true)".
            return string.Join(" and ", filters.Where(s => !string.IsNullOrEmpty(s)).Select(s => $"({s})"));
        }

        public static string BuildSearchQuery(this RawFilterParams options)
        {
            string readStatusQuery = options.Options.OnlyUnread ? "isread:false" : string.Empty;
            string attachmentsQuery = options.Options.WithAttachmentsOnly ? "hasattachment:true" : string.Empty;
            string[] filters = { options.Query, $"{attachmentsQuery}", $"{readStatusQuery}", options.Options.Importance };
            // Search parts get no parentheses, and with no query and no options the result is an
            // empty string.
            return string.Join(" AND ", filters.Where(s => !string.IsNullOrEmpty(s)).Select(s => $"{s}"));
        }
    }
}
