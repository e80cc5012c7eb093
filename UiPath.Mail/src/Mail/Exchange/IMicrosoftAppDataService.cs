using UiPath.Mail.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail.Exchange
{
    /// <summary>
    /// The Microsoft app (application and tenant id) used for Exchange sign-in.
    /// </summary>
    internal interface IMicrosoftAppDataService : IRemoteDataService<OAuth2AppData>
    {
    }
}
