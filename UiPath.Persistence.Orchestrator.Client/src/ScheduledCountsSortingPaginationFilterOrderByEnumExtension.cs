/*
 * Maps the four ScheduledCountsSortingPaginationFilterOrderBy members to text identical to their
 * names, and parses that text back to the member. The nullable ToSerializedValue returns null for
 * a missing value and otherwise calls the non-nullable switch. Parsing is the exact inverse, so
 * CountScheduled becomes "CountScheduled" and returns to CountScheduled.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class ScheduledCountsSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this ScheduledCountsSortingPaginationFilterOrderBy? value)
        {
            // The explicit cast selects the non-nullable overload; the nullable one would
            // otherwise be chosen again.
            return value == null ? null :  ((ScheduledCountsSortingPaginationFilterOrderBy)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this ScheduledCountsSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case ScheduledCountsSortingPaginationFilterOrderBy.ProcessId:
                    return "ProcessId";
                case ScheduledCountsSortingPaginationFilterOrderBy.PackageName:
                    return "PackageName";
                case ScheduledCountsSortingPaginationFilterOrderBy.EnvironmentName:
                    return "EnvironmentName";
                case ScheduledCountsSortingPaginationFilterOrderBy.CountScheduled:
                    return "CountScheduled";
            }
            // Any member not listed, or an integer cast into the enum, reaches this line and
            // serializes as null.
            return null;
        }

        internal static ScheduledCountsSortingPaginationFilterOrderBy? ParseScheduledCountsSortingPaginationFilterOrderBy(this string value)
        {
            switch(value)
            {
                case "ProcessId":
                    return ScheduledCountsSortingPaginationFilterOrderBy.ProcessId;
                case "PackageName":
                    return ScheduledCountsSortingPaginationFilterOrderBy.PackageName;
                case "EnvironmentName":
                    return ScheduledCountsSortingPaginationFilterOrderBy.EnvironmentName;
                case "CountScheduled":
                    return ScheduledCountsSortingPaginationFilterOrderBy.CountScheduled;
            }
            // Only the four exact spellings parse. "processId" or null returns null,
            // indistinguishable from a missing sort key.
            return null;
        }
    }
}
