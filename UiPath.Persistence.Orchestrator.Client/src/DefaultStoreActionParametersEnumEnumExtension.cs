/*
 * Converts DefaultStoreActionParametersEnum values to and from their wire texts through two
 * hard-coded switches. The two switches must list the same members and texts, so that a value
 * written and parsed back comes out unchanged.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines values for DefaultStoreActionParametersEnum.
    /// </summary>
    internal static class DefaultStoreActionParametersEnumEnumExtension
    {
        internal static string ToSerializedValue(this DefaultStoreActionParametersEnum? value)
        {
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this DefaultStoreActionParametersEnum value)
        {
            switch( value )
            {
                case DefaultStoreActionParametersEnum.AssetCredential:
                    return "AssetCredential";
                case DefaultStoreActionParametersEnum.RobotCredential:
                    return "RobotCredential";
            }
            // Any value without a case, such as an integer cast to the enum, ends here and yields
            // null instead of an exception.
            return null;
        }

        internal static DefaultStoreActionParametersEnum? ParseDefaultStoreActionParametersEnum(this string value)
        {
            switch( value )
            {
                case "AssetCredential":
                    return DefaultStoreActionParametersEnum.AssetCredential;
                case "RobotCredential":
                    return DefaultStoreActionParametersEnum.RobotCredential;
            }
            // Matching is exact and case-sensitive, so "assetcredential" or a null string returns
            // null.
            return null;
        }
    }
}
