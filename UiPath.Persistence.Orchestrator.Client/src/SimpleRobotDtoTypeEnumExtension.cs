using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Maps the six SimpleRobotDtoType members to text spelled exactly like each member name, and
    /// parses that text back. The nullable ToSerializedValue returns null for null and defers to
    /// the non-nullable switch. The parser accepts only those six spellings, so StudioX becomes
    /// "StudioX" and returns to StudioX.
    /// </summary>
    internal static class SimpleRobotDtoTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleRobotDtoType? value)
        {
            // The cast to the non-nullable enum picks the switch overload rather than this method.
            return value == null ? null :  ((SimpleRobotDtoType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleRobotDtoType value)
        {
            switch( value )
            {
                case SimpleRobotDtoType.NonProduction:
                    return "NonProduction";
                case SimpleRobotDtoType.Attended:
                    return "Attended";
                case SimpleRobotDtoType.Unattended:
                    return "Unattended";
                case SimpleRobotDtoType.Studio:
                    return "Studio";
                case SimpleRobotDtoType.Development:
                    return "Development";
                case SimpleRobotDtoType.StudioX:
                    return "StudioX";
            }
            // An integer cast to the enum that matches none of the six cases falls through to here
            // and is serialized as null.
            return null;
        }

        internal static SimpleRobotDtoType? ParseSimpleRobotDtoType(this string value)
        {
            switch(value)
            {
                case "NonProduction":
                    return SimpleRobotDtoType.NonProduction;
                case "Attended":
                    return SimpleRobotDtoType.Attended;
                case "Unattended":
                    return SimpleRobotDtoType.Unattended;
                case "Studio":
                    return SimpleRobotDtoType.Studio;
                case "Development":
                    return SimpleRobotDtoType.Development;
                case "StudioX":
                    return SimpleRobotDtoType.StudioX;
            }
            // Matching is exact and case-sensitive, so "studiox", "Studio X" or null all return
            // null.
            return null;
        }
    }
}
