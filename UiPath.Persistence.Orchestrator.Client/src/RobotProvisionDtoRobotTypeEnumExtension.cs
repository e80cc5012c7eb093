/*
 * Translates the provisioning robot type between its six enum members and their wire names:
 * NonProduction, Attended, Unattended, Studio, Development and StudioX. Each member serializes to
 * its own name and parses back from exactly that name, so a round trip returns the starting value.
 * Null input in either direction, and any unmatched value, produce null instead of an exception.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for RobotProvisionDtoRobotType.
    /// </summary>
    internal static class RobotProvisionDtoRobotTypeEnumExtension
    {
        internal static string ToSerializedValue(this RobotProvisionDtoRobotType? value)
        {
            return value == null ? null : ((RobotProvisionDtoRobotType)value).ToSerializedValue();
        }

        /// <summary>
        /// A cast integer that names none of the six members reaches the final return and gives
        /// null, which a caller cannot tell apart from a null input.
        /// </summary>
        internal static string ToSerializedValue(this RobotProvisionDtoRobotType value)
        {
            switch( value )
            {
                case RobotProvisionDtoRobotType.NonProduction:
                    return "NonProduction";
                case RobotProvisionDtoRobotType.Attended:
                    return "Attended";
                case RobotProvisionDtoRobotType.Unattended:
                    return "Unattended";
                case RobotProvisionDtoRobotType.Studio:
                    return "Studio";
                case RobotProvisionDtoRobotType.Development:
                    return "Development";
                case RobotProvisionDtoRobotType.StudioX:
                    return "StudioX";
            }
            return null;
        }

        /// <summary>
        /// "StudioX" and "Studio" are separate cases matched in full, so "StudioX" never resolves
        /// to Studio. Lowercase text returns null.
        /// </summary>
        internal static RobotProvisionDtoRobotType? ParseRobotProvisionDtoRobotType(this string value)
        {
            switch( value )
            {
                case "NonProduction":
                    return RobotProvisionDtoRobotType.NonProduction;
                case "Attended":
                    return RobotProvisionDtoRobotType.Attended;
                case "Unattended":
                    return RobotProvisionDtoRobotType.Unattended;
                case "Studio":
                    return RobotProvisionDtoRobotType.Studio;
                case "Development":
                    return RobotProvisionDtoRobotType.Development;
                case "StudioX":
                    return RobotProvisionDtoRobotType.StudioX;
            }
            return null;
        }
    }
}
