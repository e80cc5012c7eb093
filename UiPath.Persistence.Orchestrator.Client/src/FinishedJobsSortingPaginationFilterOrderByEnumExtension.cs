/*
 * Maps the six FinishedJobsSortingPaginationFilterOrderBy members to texts spelled like their
 * names, and back, with two parallel switches. The nullable overload handles absence by returning
 * null before the switch, and the parser returns a nullable so unknown text has somewhere to go.
 * Keeping the switches in step keeps round trips exact: MachineName becomes "MachineName", which
 * parses back to MachineName.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for FinishedJobsSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class FinishedJobsSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this FinishedJobsSortingPaginationFilterOrderBy? value)
        {
            // Unwraps with Value only after the null check; calling Value on null would throw
            // InvalidOperationException.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this FinishedJobsSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case FinishedJobsSortingPaginationFilterOrderBy.EndTime:
                    return "EndTime";
                case FinishedJobsSortingPaginationFilterOrderBy.Status:
                    return "Status";
                case FinishedJobsSortingPaginationFilterOrderBy.StartTime:
                    return "StartTime";
                case FinishedJobsSortingPaginationFilterOrderBy.Duration:
                    return "Duration";
                case FinishedJobsSortingPaginationFilterOrderBy.RobotName:
                    return "RobotName";
                case FinishedJobsSortingPaginationFilterOrderBy.MachineName:
                    return "MachineName";
            }
            // Reached only by values outside the six cases, such as an integer cast; the result is
            // null, not the member name.
            return null;
        }

        internal static FinishedJobsSortingPaginationFilterOrderBy?
            ParseFinishedJobsSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "EndTime":
                    return FinishedJobsSortingPaginationFilterOrderBy.EndTime;
                case "Status":
                    return FinishedJobsSortingPaginationFilterOrderBy.Status;
                case "StartTime":
                    return FinishedJobsSortingPaginationFilterOrderBy.StartTime;
                case "Duration":
                    return FinishedJobsSortingPaginationFilterOrderBy.Duration;
                case "RobotName":
                    return FinishedJobsSortingPaginationFilterOrderBy.RobotName;
                case "MachineName":
                    return FinishedJobsSortingPaginationFilterOrderBy.MachineName;
            }
            // Exact match only: "RobotName" parses, but "robotname", "Robot Name" or null return
            // null.
            return null;
        }
    }
}
