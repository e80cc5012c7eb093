/*
 * Translates ExtendedFolderDtoProvisionType to and from "Manual" and "Automatic" by switch.
 * ToSerializedValue and ParseExtendedFolderDtoProvisionType are inverses for these two members
 * only, and both report anything else as null.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for ExtendedFolderDtoProvisionType.
    /// </summary>
    internal static class ExtendedFolderDtoProvisionTypeEnumExtension
    {
        internal static string ToSerializedValue(this ExtendedFolderDtoProvisionType? value)
        {
            // Null in gives null out; otherwise the non-nullable overload does the mapping.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this ExtendedFolderDtoProvisionType value)
        {
            switch( value )
            {
                case ExtendedFolderDtoProvisionType.Manual:
                    return "Manual";
                case ExtendedFolderDtoProvisionType.Automatic:
                    return "Automatic";
            }
            return null;
        }

        internal static ExtendedFolderDtoProvisionType?
            ParseExtendedFolderDtoProvisionType(this string value)
        {
            switch( value )
            {
                case "Manual":
                    return ExtendedFolderDtoProvisionType.Manual;
                case "Automatic":
                    return ExtendedFolderDtoProvisionType.Automatic;
            }
            // Unrecognised, differently cased or null text lands here, so a caller must check the
            // result for null.
            return null;
        }
    }
}
