/*
 * Converts SimpleUserDtoProvisionType values to the text "Manual" or "Automatic" and parses that
 * text back. The nullable overload maps null to null and delegates to the non-nullable switch, so
 * Manual becomes "Manual" and back.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using Newtonsoft.Json.Linq;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class SimpleUserDtoProvisionTypeEnumExtension
    {
        internal static string ToSerializedValue(this SimpleUserDtoProvisionType? value)
        {
            // The cast unwraps the nullable so the call resolves to the switch overload.
            return value == null ? null :  ((SimpleUserDtoProvisionType)value).ToSerializedValue();
        }

        internal static string ToSerializedValue(this SimpleUserDtoProvisionType value)
        {
            switch( value )
            {
                case SimpleUserDtoProvisionType.Manual:
                    return "Manual";
                case SimpleUserDtoProvisionType.Automatic:
                    return "Automatic";
            }
            // A value other than the two members yields null, not an exception.
            return null;
        }

        internal static SimpleUserDtoProvisionType? ParseSimpleUserDtoProvisionType(this string value)
        {
            switch(value)
            {
                case "Manual":
                    return SimpleUserDtoProvisionType.Manual;
                case "Automatic":
                    return SimpleUserDtoProvisionType.Automatic;
            }
            // Parsing is case-sensitive; "automatic" or null returns null.
            return null;
        }
    }
}
