/*
 * Maps the robot list sort column between its four enum members, RobotId, RobotName, RobotType and
 * RobotHostingType, and the same names as wire text. Serializing and then parsing a named member
 * returns that member; for example, RobotHostingType becomes "RobotHostingType" and parses back.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotSortingPaginationFilterOrderBy.
    /// </summary>
    internal static class RobotSortingPaginationFilterOrderByEnumExtension
    {
        internal static string ToSerializedValue(this RobotSortingPaginationFilterOrderBy? value)
        {
            return value == null ? null : ((RobotSortingPaginationFilterOrderBy)value).ToSerializedValue();
        }

        /// <summary>
        /// Values outside the four named members fall through the switch and return null rather
        /// than a numeric string.
        /// </summary>
        internal static string ToSerializedValue(this RobotSortingPaginationFilterOrderBy value)
        {
            switch( value )
            {
                case RobotSortingPaginationFilterOrderBy.RobotId:
                    return "RobotId";
                case RobotSortingPaginationFilterOrderBy.RobotName:
                    return "RobotName";
                case RobotSortingPaginationFilterOrderBy.RobotType:
                    return "RobotType";
                case RobotSortingPaginationFilterOrderBy.RobotHostingType:
                    return "RobotHostingType";
            }
            return null;
        }

        /// <summary>
        /// Each case matches the whole string, so "RobotType" is not confused with
        /// "RobotHostingType". Unknown, differently cased or null text returns null.
        /// </summary>
        internal static RobotSortingPaginationFilterOrderBy? ParseRobotSortingPaginationFilterOrderBy(this string value)
        {
            switch( value )
            {
                case "RobotId":
                    return RobotSortingPaginationFilterOrderBy.RobotId;
                case "RobotName":
                    return RobotSortingPaginationFilterOrderBy.RobotName;
                case "RobotType":
                    return RobotSortingPaginationFilterOrderBy.RobotType;
                case "RobotHostingType":
                    return RobotSortingPaginationFilterOrderBy.RobotHostingType;
            }
            return null;
        }
    }
}
