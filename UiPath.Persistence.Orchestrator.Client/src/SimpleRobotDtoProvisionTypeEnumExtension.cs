using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Converts SimpleRobotDtoProvisionType values to the text "Manual" or "Automatic" and parses
    /// that text back. The nullable overload passes null through and otherwise calls the
    /// non-nullable switch, so Automatic becomes "Automatic" and back.
    /// </summary>
    internal static class SimpleRobotDtoProvisionTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleRobotDtoProvisionType? value)
        {
            // The cast unwraps the nullable so the switch overload is the one called.
            return value == null ? null :  ((SimpleRobotDtoProvisionType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleRobotDtoProvisionType value)
        {
            switch( value )
            {
                case SimpleRobotDtoProvisionType.Manual:
                    return "Manual";
                case SimpleRobotDtoProvisionType.Automatic:
                    return "Automatic";
            }
            // An unlisted value, for example an integer cast to the enum, becomes null.
            return null;
        }

        internal static SimpleRobotDtoProvisionType? ParseSimpleRobotDtoProvisionType(this string value)
        {
            switch(value)
            {
                case "Manual":
                    return SimpleRobotDtoProvisionType.Manual;
                case "Automatic":
                    return SimpleRobotDtoProvisionType.Automatic;
            }
            // Only the exact spellings parse; "manual" or null gives null.
            return null;
        }
    }
}
