/*
 * Declares a single call that supplies OAuth2 application data.
 */
using UiPath.Mail.Google.Models;

namespace UiPath.Mail.Activities.Design.Contracts
{
    internal interface IGoogleConnectionService
    {
        OAuth2AppData GetOAuth2Data();
    }
}
