using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Converts SimpleRobotDtoCredentialType values to the text "Default" or "SmartCard" and parses
    /// that text back. The nullable overload maps null to null and defers to the non-nullable
    /// switch, so SmartCard becomes "SmartCard" and parses back to SmartCard.
    /// </summary>
    internal static class SimpleRobotDtoCredentialTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleRobotDtoCredentialType? value)
        {
            // The cast makes the call bind to the non-nullable overload rather than this one.
            return value == null ? null :  ((SimpleRobotDtoCredentialType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleRobotDtoCredentialType value)
        {
            switch( value )
            {
                case SimpleRobotDtoCredentialType.Default:
                    return "Default";
                case SimpleRobotDtoCredentialType.SmartCard:
                    return "SmartCard";
            }
            // A value matching neither case, such as an integer cast to the enum, serializes as
            // null.
            return null;
        }

        internal static SimpleRobotDtoCredentialType? ParseSimpleRobotDtoCredentialType(this string value)
        {
            switch(value)
            {
                case "Default":
                    return SimpleRobotDtoCredentialType.Default;
                case "SmartCard":
                    return SimpleRobotDtoCredentialType.SmartCard;
            }
            // Text is matched exactly, so "smartcard" or null returns null.
            return null;
        }
    }
}
