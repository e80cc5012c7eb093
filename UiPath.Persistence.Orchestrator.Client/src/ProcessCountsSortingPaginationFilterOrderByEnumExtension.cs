/*
 * Maps the four ProcessCountsSortingPaginationFilterOrderBy members to text spelled exactly like
 * each member name, and parses that text back. The nullable ToSerializedValue returns null for
 * null and hands a real value to the non-nullable switch. The parser is its exact inverse, so
 * CountExecuting becomes "CountExecuting" and returns to CountExecuting.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Net.Http;

    /// <summary>
    /// Extensions for ProcessCountsSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class ProcessCountsSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this ProcessCountsSortingPaginationFilterOrderBy? value)
        {
            // Reading .Value unwraps the nullable, so the call reaches the switch overload rather
            // than resolving back to this method.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this ProcessCountsSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case ProcessCountsSortingPaginationFilterOrderBy.ProcessId:
                    return "ProcessId";
                case ProcessCountsSortingPaginationFilterOrderBy.PackageName:
                    return "PackageName";
                case ProcessCountsSortingPaginationFilterOrderBy.EnvironmentName:
                    return "EnvironmentName";
                case ProcessCountsSortingPaginationFilterOrderBy.CountExecuting:
                    return "CountExecuting";
            }
            // An integer cast to the enum that matches none of the four cases falls through every
            // case and serializes as null rather than throwing.
            return null;
        }

        internal static ProcessCountsSortingPaginationFilterOrderBy? ParseProcessCountsSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "ProcessId":
                    return ProcessCountsSortingPaginationFilterOrderBy.ProcessId;
                case "PackageName":
                    return ProcessCountsSortingPaginationFilterOrderBy.PackageName;
                case "EnvironmentName":
                    return ProcessCountsSortingPaginationFilterOrderBy.EnvironmentName;
                case "CountExecuting":
                    return ProcessCountsSortingPaginationFilterOrderBy.CountExecuting;
            }
            // Only the four exact spellings parse. "processId" or null returns null, the same
            // result a missing sort key gives, so a caller cannot tell a bad key from an absent
            // one.
            return null;
        }
    }
}
