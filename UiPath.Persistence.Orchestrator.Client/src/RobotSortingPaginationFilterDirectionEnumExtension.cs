/*
 * Converts the robot list sort direction between the enum members Asc and Desc and the identical
 * wire text. Both directions map null and any unmatched input to null, so neither method throws.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotSortingPaginationFilterDirection.
    /// </summary>
    internal static class RobotSortingPaginationFilterDirectionEnumExtension
    {
        internal static string ToSerializedValue(this RobotSortingPaginationFilterDirection? value)
        {
            // The nullable overload only unwraps and forwards, keeping one switch as the single
            // source of the mapping.
            return value == null ? null : ((RobotSortingPaginationFilterDirection)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this RobotSortingPaginationFilterDirection value)
        {
            switch( value )
            {
                case RobotSortingPaginationFilterDirection.Asc:
                    return "Asc";
                case RobotSortingPaginationFilterDirection.Desc:
                    return "Desc";
            }
            return null;
        }

        /// <summary>
        /// Parsing is exact: "Asc" returns Asc, but " Asc" or "ASC" returns null.
        /// </summary>
        internal static RobotSortingPaginationFilterDirection? ParseRobotSortingPaginationFilterDirection(this string value)
        {
            switch( value )
            {
                case "Asc":
                    return RobotSortingPaginationFilterDirection.Asc;
                case "Desc":
                    return RobotSortingPaginationFilterDirection.Desc;
            }
            return null;
        }
    }
}
