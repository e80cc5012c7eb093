/*
 * Converts CredentialStoreHostResourceType values to their wire strings and back by exact name
 * matching in switch statements, with null returned for any value or string outside the five
 * handled kinds.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    internal static class CredentialStoreHostResourceTypeEnumExtension
    {
        internal static string ToSerializedValue(this CredentialStoreHostResourceType? value)
        {
            // A null nullable gives null instead of throwing; a value is passed on to the
            // non-nullable overload below.
            return value == null ? null : value.Value.ToSerializedValue();
        }

        internal static string ToSerializedValue(this CredentialStoreHostResourceType value)
        {
            switch (value)
            {
                case CredentialStoreHostResourceType.AssetCredential:
                    return "AssetCredential";
                case CredentialStoreHostResourceType.RobotCredential:
                    return "RobotCredential";
                case CredentialStoreHostResourceType.BucketCredential:
                    return "BucketCredential";
                case CredentialStoreHostResourceType.Secrets:
                    return "Secrets";
                case CredentialStoreHostResourceType.CredentialStore:
                    return "CredentialStore";
            }
            // Reached when the value matches none of the five cases, such as an integer cast to
            // the enum, so the caller gets null rather than an exception.
            return null;
        }

        internal static CredentialStoreHostResourceType? ParseCredentialStoreHostResourceType(this string value)
        {
            // A C# string switch is ordinal and case-sensitive, so "Secrets" parses while
            // "secrets" or " Secrets" return null; a null input also matches no case and returns
            // null.
            switch (value)
            {
                case "AssetCredential":
                    return CredentialStoreHostResourceType.AssetCredential;
                case "RobotCredential":
                    return CredentialStoreHostResourceType.RobotCredential;
                case "BucketCredential":
                    return CredentialStoreHostResourceType.BucketCredential;
                case "Secrets":
                    return CredentialStoreHostResourceType.Secrets;
                case "CredentialStore":
                    return CredentialStoreHostResourceType.CredentialStore;
            }
            return null;
        }
    }
}
