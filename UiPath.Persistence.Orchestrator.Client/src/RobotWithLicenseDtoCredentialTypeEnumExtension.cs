/*
 * Converts the credential type between the enum members Default and SmartCard and their wire
 * names. A null nullable value, an unnamed enum value or unrecognized text each produce null
 * rather than an exception.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotWithLicenseDtoCredentialType.
    /// </summary>
    internal static class RobotWithLicenseDtoCredentialTypeEnumExtension
    {
        internal static string ToSerializedValue(this RobotWithLicenseDtoCredentialType? value)
        {
            // Checking for null before the cast is needed because casting an empty nullable to the
            // enum would throw.
            return value == null ? null : ((RobotWithLicenseDtoCredentialType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this RobotWithLicenseDtoCredentialType value)
        {
            switch( value )
            {
                case RobotWithLicenseDtoCredentialType.Default:
                    return "Default";
                case RobotWithLicenseDtoCredentialType.SmartCard:
                    return "SmartCard";
            }
            return null;
        }

        /// <summary>
        /// Matching is case-sensitive: "SmartCard" parses, while "smartcard" gives null.
        /// </summary>
        internal static RobotWithLicenseDtoCredentialType? ParseRobotWithLicenseDtoCredentialType(this string value)
        {
            switch( value )
            {
                case "Default":
                    return RobotWithLicenseDtoCredentialType.Default;
                case "SmartCard":
                    return RobotWithLicenseDtoCredentialType.SmartCard;
            }
            return null;
        }
    }
}
