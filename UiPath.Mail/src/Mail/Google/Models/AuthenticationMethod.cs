/*
 * Selects how Google sign-in happens: interactive OAuth2 or a service account.
 */
namespace UiPath.Mail.Google.Models
{
    internal enum AuthenticationMethod
    {
        OAuth2Interactive,
        ServiceAccount
    }
}
