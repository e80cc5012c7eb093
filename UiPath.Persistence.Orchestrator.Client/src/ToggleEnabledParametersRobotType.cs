/*
 * Lists the robot types a toggle-enabled request can name, and converts them to and from their
 * wire strings. Newtonsoft uses the EnumMember values through StringEnumConverter, while the
 * internal extension methods give code in this assembly the same mapping by hand.
 * ToSerializedValue turns a value, or a nullable one, into its string, and
 * ParseToggleEnabledParametersRobotType turns a string back into a nullable value. Both directions
 * return null rather than throwing when no member matches, so callers must check for null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime;
using System.Runtime.Serialization;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Defines values for ToggleEnabledParametersRobotType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ToggleEnabledParametersRobotType
    {
        [EnumMember(Value = "NonProduction")]
        NonProduction,
        [EnumMember(Value = "Attended")]
        Attended,
        [EnumMember(Value = "Unattended")]
        Unattended,
        [EnumMember(Value = "Studio")]
        Studio,
        [EnumMember(Value = "Development")]
        Development,
        [EnumMember(Value = "RpaDeveloper")]
        RpaDeveloper,
        [EnumMember(Value = "StudioX")]
        StudioX,
        [EnumMember(Value = "CitizenDeveloper")]
        CitizenDeveloper,
        [EnumMember(Value = "Headless")]
        Headless,
        [EnumMember(Value = "StudioPro")]
        StudioPro,
        [EnumMember(Value = "RpaDeveloperPro")]
        RpaDeveloperPro,
        [EnumMember(Value = "TestAutomation")]
        TestAutomation,
        [EnumMember(Value = "AutomationCloud")]
        AutomationCloud
    }
    /// <summary>
    /// Adding a member to the enum needs a matching case in both switches below; otherwise
    /// ToSerializedValue returns null for it, and parsing its string also returns null.
    /// </summary>
    internal static class ToggleEnabledParametersRobotTypeEnumExtension
    {
        internal static string ToSerializedValue(this ToggleEnabledParametersRobotType? value)
        {
            // The cast selects the non-nullable overload; calling ToSerializedValue on the
            // nullable itself would pick this overload again and recurse without end.
            return value == null ? null : ((ToggleEnabledParametersRobotType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this ToggleEnabledParametersRobotType value)
        {
            // Matches declared members only; a value cast from an undeclared integer, such as
            // (ToggleEnabledParametersRobotType)99, falls through every case.
            switch( value )
            {
                case ToggleEnabledParametersRobotType.NonProduction:
                    return "NonProduction";
                case ToggleEnabledParametersRobotType.Attended:
                    return "Attended";
                case ToggleEnabledParametersRobotType.Unattended:
                    return "Unattended";
                case ToggleEnabledParametersRobotType.Studio:
                    return "Studio";
                case ToggleEnabledParametersRobotType.Development:
                    return "Development";
                case ToggleEnabledParametersRobotType.RpaDeveloper:
                    return "RpaDeveloper";
                case ToggleEnabledParametersRobotType.StudioX:
                    return "StudioX";
                case ToggleEnabledParametersRobotType.CitizenDeveloper:
                    return "CitizenDeveloper";
                case ToggleEnabledParametersRobotType.Headless:
                    return "Headless";
                case ToggleEnabledParametersRobotType.StudioPro:
                    return "StudioPro";
                case ToggleEnabledParametersRobotType.RpaDeveloperPro:
                    return "RpaDeveloperPro";
                case ToggleEnabledParametersRobotType.TestAutomation:
                    return "TestAutomation";
                case ToggleEnabledParametersRobotType.AutomationCloud:
                    return "AutomationCloud";
            }
            // Reached only for undeclared values, so the caller gets null instead of a string.
            return null;
        }

        /// <summary>
        /// Returns a nullable so that an unrecognised string can be reported without an exception.
        /// </summary>
        internal static ToggleEnabledParametersRobotType? ParseToggleEnabledParametersRobotType(this string value)
        {
            // Comparison is ordinal and case-sensitive: "Attended" gives Attended, but "attended"
            // or " Attended" matches no case.
            switch( value )
            {
                case "NonProduction":
                    return ToggleEnabledParametersRobotType.NonProduction;
                case "Attended":
                    return ToggleEnabledParametersRobotType.Attended;
                case "Unattended":
                    return ToggleEnabledParametersRobotType.Unattended;
                case "Studio":
                    return ToggleEnabledParametersRobotType.Studio;
                case "Development":
                    return ToggleEnabledParametersRobotType.Development;
                case "RpaDeveloper":
                    return ToggleEnabledParametersRobotType.RpaDeveloper;
                case "StudioX":
                    return ToggleEnabledParametersRobotType.StudioX;
                case "CitizenDeveloper":
                    return ToggleEnabledParametersRobotType.CitizenDeveloper;
                case "Headless":
                    return ToggleEnabledParametersRobotType.Headless;
                case "StudioPro":
                    return ToggleEnabledParametersRobotType.StudioPro;
                case "RpaDeveloperPro":
                    return ToggleEnabledParametersRobotType.RpaDeveloperPro;
                case "TestAutomation":
                    return ToggleEnabledParametersRobotType.TestAutomation;
                case "AutomationCloud":
                    return ToggleEnabledParametersRobotType.AutomationCloud;
            }
            // Unknown, differently cased or null input ends here; a null string is valid in a C#
            // switch and simply matches no case.
            return null;
        }
    }
}
