/*
 * Converts the robot hosting type between the enum members Standard and Floating and their wire
 * text, in both directions. Null input and unmatched values map to null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotWithLicenseDtoHostingType.
    /// </summary>
    internal static class RobotWithLicenseDtoHostingTypeEnumExtension
    {
        internal static string ToSerializedValue(this RobotWithLicenseDtoHostingType? value)
        {
            // A null argument short-circuits to null before the cast, which would otherwise throw
            // on an empty nullable.
            return value == null ? null : ((RobotWithLicenseDtoHostingType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this RobotWithLicenseDtoHostingType value)
        {
            switch( value )
            {
                case RobotWithLicenseDtoHostingType.Standard:
                    return "Standard";
                case RobotWithLicenseDtoHostingType.Floating:
                    return "Floating";
            }
            return null;
        }

        /// <summary>
        /// This is an exact, case-sensitive match: "Floating" gives Floating, and anything else,
        /// including null, gives null.
        /// </summary>
        internal static RobotWithLicenseDtoHostingType? ParseRobotWithLicenseDtoHostingType(this string value)
        {
            switch( value )
            {
                case "Standard":
                    return RobotWithLicenseDtoHostingType.Standard;
                case "Floating":
                    return RobotWithLicenseDtoHostingType.Floating;
            }
            return null;
        }
    }
}
