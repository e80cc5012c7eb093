/*
 * Maps ExtendedFolderDtoPermissionModel to and from the texts "InheritFromTenant" and
 * "FineGrained" with paired switches. The nullable overload lets an absent value pass through as
 * null without reaching the switch.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for ExtendedFolderDtoPermissionModel.
    /// </summary>
    internal static class ExtendedFolderDtoPermissionModelEnumExtension
    {
        internal static string ToSerializedValue(this ExtendedFolderDtoPermissionModel? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this ExtendedFolderDtoPermissionModel value)
        {
            switch( value )
            {
                case ExtendedFolderDtoPermissionModel.InheritFromTenant:
                    return "InheritFromTenant";
                case ExtendedFolderDtoPermissionModel.FineGrained:
                    return "FineGrained";
            }
            // Values with no case, for example (ExtendedFolderDtoPermissionModel)7, fall through
            // to here and produce null.
            return null;
        }

        internal static ExtendedFolderDtoPermissionModel?
            ParseExtendedFolderDtoPermissionModel(this string value)
        {
            switch( value )
            {
                case "InheritFromTenant":
                    return ExtendedFolderDtoPermissionModel.InheritFromTenant;
                case "FineGrained":
                    return ExtendedFolderDtoPermissionModel.FineGrained;
            }
            // Text must match a case exactly: "FineGrained" parses, while "fineGrained" or null
            // returns null rather than throwing.
            return null;
        }
    }
}
