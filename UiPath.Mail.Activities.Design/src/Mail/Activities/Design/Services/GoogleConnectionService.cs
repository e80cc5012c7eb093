/*
 * Decides which OAuth2 application a new Google account signs in with. Organizational settings are
 * read first, under three keys built from a prefix. If they choose the default application or give
 * both a client id and a secret, no dialog appears. Otherwise the user picks in
 * AddGoogleAccountDialog, and a cancel or an unknown choice gives null. An OAuth2AppData with no
 * client id or secret stands for the default application.
 */
namespace UiPath.Mail.Activities.Design.Services
{
    using System.Collections.Generic;
    using System.Linq;

    using Contracts;

    using UiPath.Mail.Activities.Design.Business;
    using UiPath.Mail.Contracts;
    using UiPath.Mail.Google.Models;

    internal class GoogleConnectionService : IGoogleConnectionService
    {
        private readonly IAccountStore<GoogleAccount> _store;
        private readonly IOrganizationalSettingsProxy _settingsService;
        private readonly IDialogPresentationService _dialogService;
        private readonly string ClientId;
        private readonly string ClientSecret;
        private readonly string UseUiPathDefault;

        public GoogleConnectionService(
            IAccountStore<GoogleAccount> store,
            IOrganizationalSettingsProxy settingsService,
            IDialogPresentationService dialogService,
            string settingsPrefix)
        {
            _store = store;
            _settingsService = settingsService;
            _dialogService = dialogService;
            // With prefix P, the keys are P.ClientId, P.ClientSecret and P.UseUiPathDefault.
            ClientId = settingsPrefix + ".ClientId";
            ClientSecret = settingsPrefix + ".ClientSecret";
            UseUiPathDefault = settingsPrefix + ".UseUiPathDefault";
        }

        public OAuth2AppData GetOAuth2Data()
        {
            var settings = _settingsService.Get(new List<string> { UseUiPathDefault, ClientId, ClientSecret });

            if (TryGetOAuthDataFromOrgSettings(settings, out OAuth2AppData oAuth2AppData))
            {
                return oAuth2AppData;
            }

            var addGoogleAccountViewModel = new AddGoogleAccountViewModel(_store);
            var dialog = new AddGoogleAccountDialog(addGoogleAccountViewModel);
            var result = _dialogService.ShowDialog(dialog);
            if (result == true)
            {
                switch (addGoogleAccountViewModel.AuthenticationType)
                {
                    // This is the same empty data that the UseUiPathDefault setting yields.
                    case GoogleAuthenticationType.DefaultOAuth2Application:
                        return new OAuth2AppData();

                    case GoogleAuthenticationType.CustomOAuth2Application:
                        return new OAuth2AppData
                        {
                            ClientId = addGoogleAccountViewModel.ClientId,
                            ClientSecret = addGoogleAccountViewModel.ClientSecret,
                        };
                    default:
                        return null;
                }
            }

            return null;
        }

        private bool TryGetOAuthDataFromOrgSettings(Dictionary<string, object> settings, out OAuth2AppData oAuth2AppData)
        {
            oAuth2AppData = null;
            // Null or empty settings fall through to the dialog; the proxy returns empty settings
            // when the service is missing or fails.
            if (settings?.Keys?.Any() != true)
            {
                return false;
            }

            // Checked first so the default application wins even when a client id and secret are
            // also set; "is true" matches only a boxed bool true, not a string such as "true".
            if (settings.TryGetValue(UseUiPathDefault, out var useUiPathDefault)
                && useUiPathDefault is true)
            {
                oAuth2AppData = new OAuth2AppData();
                return true;
            }

            // Both values must be strings; a client id without a secret, or any non-string value,
            // is ignored and the dialog is shown.
            if (settings.TryGetValue(ClientId, out var clientId) &&
                clientId is string strClientId &&
                settings.TryGetValue(ClientSecret, out var clientSecret) &&
                clientSecret is string strClientSecret)
            {
                oAuth2AppData = new OAuth2AppData
                {
                    ClientId = strClientId,
                    ClientSecret = strClientSecret
                };
                return true;
            }

            return false;
        }
    }
}
