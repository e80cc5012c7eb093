/*
 * Maps the release sort column between its enum values and the names ProcessId, ProcessName and
 * EnvironmentName used as wire text. The serialize and parse methods are inverses for the three
 * named members: ProcessName becomes "ProcessName" and parses back to ProcessName.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for ReleasesSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class ReleasesSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this ReleasesSortingPaginationFilterOrderBy? value)
        {
            return value == null ? null : ((ReleasesSortingPaginationFilterOrderBy)value).ToSerializedValue();
        }

        /// <summary>
        /// An enum value outside the three named members, such as one produced by casting an
        /// arbitrary integer, matches no case and yields null.
        /// </summary>
        internal static string ToSerializedValue(this ReleasesSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case ReleasesSortingPaginationFilterOrderBy.ProcessId:
                    return "ProcessId";
                case ReleasesSortingPaginationFilterOrderBy.ProcessName:
                    return "ProcessName";
                case ReleasesSortingPaginationFilterOrderBy.EnvironmentName:
                    return "EnvironmentName";
            }
            return null;
        }

        /// <summary>
        /// Text is compared exactly, so "processid" or null returns null rather than throwing.
        /// </summary>
        internal static ReleasesSortingPaginationFilterOrderBy? ParseReleasesSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "ProcessId":
                    return ReleasesSortingPaginationFilterOrderBy.ProcessId;
                case "ProcessName":
                    return ReleasesSortingPaginationFilterOrderBy.ProcessName;
                case "EnvironmentName":
                    return ReleasesSortingPaginationFilterOrderBy.EnvironmentName;
            }
            return null;
        }
    }
}
