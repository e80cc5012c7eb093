using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Converts SimpleRobotDtoHostingType values to the text "Standard" or "Floating" and parses
    /// that text back. The nullable overload returns null for null and otherwise uses the
    /// non-nullable switch. The two directions are exact inverses.
    /// </summary>
    internal static class SimpleRobotDtoHostingTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleRobotDtoHostingType? value)
        {
            // Without the cast, overload resolution would pick this nullable method again instead
            // of the switch.
            return value == null ? null :  ((SimpleRobotDtoHostingType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleRobotDtoHostingType value)
        {
            switch( value )
            {
                case SimpleRobotDtoHostingType.Standard:
                    return "Standard";
                case SimpleRobotDtoHostingType.Floating:
                    return "Floating";
            }
            // Anything other than the two listed members yields null rather than throwing.
            return null;
        }

        internal static SimpleRobotDtoHostingType? ParseSimpleRobotDtoHostingType(this string value)
        {
            switch(value)
            {
                case "Standard":
                    return SimpleRobotDtoHostingType.Standard;
                case "Floating":
                    return SimpleRobotDtoHostingType.Floating;
            }
            // Case matters: "floating" is not recognised and returns null.
            return null;
        }
    }
}
