/*
 * Maps the four RuntimesSortingPaginationFilterOrderBy members to text spelled exactly like each
 * member name, and parses that text back. The nullable ToSerializedValue turns null into null and
 * hands any real value to the non-nullable switch. The parser accepts only those four spellings,
 * so a value survives the round trip unchanged, for example TotalRuntimes to "TotalRuntimes" and
 * back.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class RuntimesSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this RuntimesSortingPaginationFilterOrderBy? value)
        {
            // The cast to the non-nullable type picks the switch overload; without it the call
            // would resolve back to this method.
            return value == null ? null :  ((RuntimesSortingPaginationFilterOrderBy)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this RuntimesSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case RuntimesSortingPaginationFilterOrderBy.MachineId:
                    return "MachineId";
                case RuntimesSortingPaginationFilterOrderBy.MachineName:
                    return "MachineName";
                case RuntimesSortingPaginationFilterOrderBy.TotalRuntimes:
                    return "TotalRuntimes";
                case RuntimesSortingPaginationFilterOrderBy.ExecutingRuntimes:
                    return "ExecutingRuntimes";
            }
            // An unlisted member or an integer cast to the enum falls through every case and
            // serializes as null rather than throwing.
            return null;
        }

        internal static RuntimesSortingPaginationFilterOrderBy? ParseRuntimesSortingPaginationFilterOrderBy(this string value)
        {
            switch(value)
            {
                case "MachineId":
                    return RuntimesSortingPaginationFilterOrderBy.MachineId;
                case "MachineName":
                    return RuntimesSortingPaginationFilterOrderBy.MachineName;
                case "TotalRuntimes":
                    return RuntimesSortingPaginationFilterOrderBy.TotalRuntimes;
                case "ExecutingRuntimes":
                    return RuntimesSortingPaginationFilterOrderBy.ExecutingRuntimes;
            }
            // Unknown or differently cased text such as "machineName" returns null, the same
            // result as a null input, so a caller cannot tell a bad sort key from a missing one.
            return null;
        }
    }
}
