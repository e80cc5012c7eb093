/*
 * Converts the robot provision type between the enum members Manual and Automatic and their wire
 * text. Serializing and parsing are inverses for both members, and both map null or unknown input
 * to null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotWithLicenseDtoProvisionType.
    /// </summary>
    internal static class RobotWithLicenseDtoProvisionTypeEnumExtension
    {
        internal static string ToSerializedValue(this RobotWithLicenseDtoProvisionType? value)
        {
            return value == null ? null : ((RobotWithLicenseDtoProvisionType)value).ToSerializedValue();
        }

        /// <summary>
        /// The nullable overload also reaches this method after it unwraps a non-null value. A
        /// value that is neither member returns null.
        /// </summary>
        internal static string ToSerializedValue(this RobotWithLicenseDtoProvisionType value)
        {
            switch( value )
            {
                case RobotWithLicenseDtoProvisionType.Manual:
                    return "Manual";
                case RobotWithLicenseDtoProvisionType.Automatic:
                    return "Automatic";
            }
            return null;
        }

        /// <summary>
        /// "Automatic" gives Automatic, while "automatic", an empty string or null gives null.
        /// </summary>
        internal static RobotWithLicenseDtoProvisionType? ParseRobotWithLicenseDtoProvisionType(this string value)
        {
            switch( value )
            {
                case "Manual":
                    return RobotWithLicenseDtoProvisionType.Manual;
                case "Automatic":
                    return RobotWithLicenseDtoProvisionType.Automatic;
            }
            return null;
        }
    }
}
