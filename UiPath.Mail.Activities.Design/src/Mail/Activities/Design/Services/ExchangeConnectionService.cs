/*
 * Works out which Microsoft application and tenant to use when an Exchange account is added.
 * Organization settings are read first, under three keys built from a prefix the caller gives, and
 * when they yield a connection no dialog is shown. Otherwise the add-account dialog is shown, and
 * the user's choice between the default application and a custom one decides the result. A null
 * result means the dialog was cancelled or no usable choice was made.
 */
using System.Collections.Generic;
using System.Linq;
using UiPath.Mail.Activities.Design.Business;
using UiPath.Mail.Activities.Design.Contracts;
using UiPath.Mail.Exchange;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;
using UiPath.Shared.Authentication.Microsoft.Services;

namespace UiPath.Mail.Activities.Design.Services
{
    internal class ExchangeConnectionService : IExchangeConnectionService
    {
        private readonly IMSalAccountsRepository _accountsRepository;
        private readonly IMicrosoftAppDataService _appDataService;
        private readonly IOrganizationalSettingsProxy _settingsService;
        private readonly IDialogPresentationService _dialogService;
        private readonly string ApplicationId;
        private readonly string TenantId;
        private readonly string UseUiPathDefault;

        /// <summary>
        /// Public entry point that builds the concrete repository, app-data, settings and dialog
        /// services; the internal constructor takes them as interfaces instead.
        /// </summary>
        public ExchangeConnectionService(string settingsPrefix)
            : this(
                new MSalAccountsRepository(AuthenticationConstants.AccountsFilename),
                new MicrosoftAppDataService(),
                new OrganizationalSettingsProxy(),
                new CenteredDialogPresentationService(),
                settingsPrefix)
        {
        }

        internal ExchangeConnectionService(
            IMSalAccountsRepository accountsRepository,
            IMicrosoftAppDataService appDataService,
            IOrganizationalSettingsProxy settingsService,
            IDialogPresentationService dialogService,
            string settingsPrefix)
        {
            _accountsRepository = accountsRepository;
            _appDataService = appDataService;
            _settingsService = settingsService;
            _dialogService = dialogService;

            // These hold setting keys, not values: with prefix "Mail" they become
            // "Mail.ApplicationId", "Mail.TenantId" and "Mail.UseUiPathDefault".
            ApplicationId = settingsPrefix + ".ApplicationId";
            TenantId = settingsPrefix + ".TenantId";
            UseUiPathDefault = settingsPrefix + ".UseUiPathDefault";
        }

        public ExchangeConnectionSettings GetExchangeData()
        {
            // All three keys are requested in one call, and TryGetConnectionFromOrgSettings
            // decides which of them wins.
            var orgSettingsConnection = _settingsService.Get(new List<string>() { UseUiPathDefault, ApplicationId, TenantId });
            if (TryGetConnectionFromOrgSettings(orgSettingsConnection, out var connectionSettings))
            {
                return connectionSettings;
            }

            var viewModel = new AddExchangeAccountViewModel(_accountsRepository);
            var dialog = new AddExchangeAccountDialog(viewModel);
            var dialogResult = _dialogService.ShowDialog(dialog);

            // Any result other than true, such as a cancel, falls through and returns null.
            if (dialogResult == true)
            {
                switch (viewModel.AuthenticationType)
                {
                    case MicrosoftAuthenticationType.DefaultOAuth2Application:
                        // With the default application both ids come from the app data service,
                        // unlike the org-settings path, which takes the tenant from settings.
                        var appData = _appDataService.Get();
                        return new ExchangeConnectionSettings()
                        {
                            ApplicationId = appData.ApplicationId,
                            TenantId = appData.TenantId,
                            IsUiPathApplication = true
                        };
                    // A custom application uses the ids entered in the dialog and leaves
                    // IsUiPathApplication false.
                    case MicrosoftAuthenticationType.CustomOAuth2Application:
                        return new ExchangeConnectionSettings()
                        {
                            ApplicationId = viewModel.ApplicationId,
                            TenantId = viewModel.TenantId
                        };
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// An application id string takes priority over the UseUiPathDefault flag: settings with
        /// ApplicationId "a" and UseUiPathDefault true give a custom connection for "a". Values of
        /// the wrong type are ignored, as if the key were absent.
        /// </summary>
        private bool TryGetConnectionFromOrgSettings(Dictionary<string, object> settings, out ExchangeConnectionSettings connection)
        {
            connection = null;
            // A null or empty dictionary means there are no org settings, so the caller falls back
            // to the dialog.
            if (settings?.Keys.Any() != true)
            {
                return false;
            }

            string tenantId = null;
            if (settings.TryGetValue(TenantId, out var tenantIdObj) && tenantIdObj is string tenantIdString)
            {
                tenantId = tenantIdString;
            }

            if (settings.TryGetValue(ApplicationId, out var applicationIdObj) && applicationIdObj is string appIdString)
            {
                connection = new ExchangeConnectionSettings() { ApplicationId = appIdString, TenantId = tenantId };
                return true;
            }

            // The flag must be a boxed bool set to true; a string such as "true" does not count.
            if (settings.TryGetValue(UseUiPathDefault, out var defaultUiPathObj) &&
                defaultUiPathObj is bool defaultUiPath && defaultUiPath)
            {
                var appData = _appDataService.Get();
                connection = new ExchangeConnectionSettings()
                {
                    ApplicationId = appData.ApplicationId,
                    TenantId = tenantId,
                    IsUiPathApplication = true,
                };
                return true;
            }

            // A tenant id alone, or a false flag, is not enough to skip the dialog.
            return false;
        }
    }
}
