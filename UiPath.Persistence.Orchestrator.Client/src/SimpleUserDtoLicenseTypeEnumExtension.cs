/*
 * Maps the six SimpleUserDtoLicenseType members to text identical to their names and parses that
 * text back. The nullable overload turns null into null and hands real values to the non-nullable
 * switch. The spellings match SimpleRobotDtoType, but the two enums stay separate types with their
 * own converters, so Attended here becomes "Attended" and returns only to
 * SimpleUserDtoLicenseType.Attended.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class SimpleUserDtoLicenseTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleUserDtoLicenseType? value)
        {
            // Casting selects the non-nullable overload, which holds the actual mapping.
            return value == null ? null :  ((SimpleUserDtoLicenseType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleUserDtoLicenseType value)
        {
            switch( value )
            {
                case SimpleUserDtoLicenseType.NonProduction:
                    return "NonProduction";
                case SimpleUserDtoLicenseType.Attended:
                    return "Attended";
                case SimpleUserDtoLicenseType.Unattended:
                    return "Unattended";
                case SimpleUserDtoLicenseType.Studio:
                    return "Studio";
                case SimpleUserDtoLicenseType.Development:
                    return "Development";
                case SimpleUserDtoLicenseType.StudioX:
                    return "StudioX";
            }
            // A value outside the six cases, such as an unlisted integer cast to the enum, becomes
            // null instead of throwing.
            return null;
        }

        internal static SimpleUserDtoLicenseType? ParseSimpleUserDtoLicenseType(this string value)
        {
            switch(value)
            {
                case "NonProduction":
                    return SimpleUserDtoLicenseType.NonProduction;
                case "Attended":
                    return SimpleUserDtoLicenseType.Attended;
                case "Unattended":
                    return SimpleUserDtoLicenseType.Unattended;
                case "Studio":
                    return SimpleUserDtoLicenseType.Studio;
                case "Development":
                    return SimpleUserDtoLicenseType.Development;
                case "StudioX":
                    return SimpleUserDtoLicenseType.StudioX;
            }
            // Text is compared exactly, so "nonproduction" or null returns null, the same as a
            // missing value.
            return null;
        }
    }
}
