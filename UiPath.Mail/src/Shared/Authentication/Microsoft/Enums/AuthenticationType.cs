/*
 * Sign-in methods for Microsoft authentication, each shown under a localized display name found by
 * resource key; Delegate is labelled with the interactive key.
 */
using UiPath.Mail.Localization;

namespace UiPath.Shared.Authentication.Microsoft.Enums
{
    public enum AuthenticationType
    {
        [LocalizedDisplayName("AuthenticationType_UsernameAndPassword")]
        UserNameAndPassword,
        [LocalizedDisplayName("AuthenticationType_Interactive")]
        Delegate,
        [LocalizedDisplayName("AuthenticationType_WindowsIntegrated")]
        WindowsIntegrated
    }
}
