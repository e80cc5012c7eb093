/*
 * Supplies the Google account list for a GmailApplicationCard and moves the chosen account in and
 * out of the card. A new account is added in three steps: get the OAuth2 application choice,
 * authenticate under a freshly generated storage key, then read back what the store holds under
 * that key. The card keeps the account in literal arguments and in its Account property.
 */
namespace UiPath.Mail.Activities.Design.Services
{
    using System.Activities.Expressions;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using UiPath.Mail.Activities.Business;
    using UiPath.Mail.Activities.Design.Business;
    using UiPath.Mail.Activities.Design.Contracts;
    using UiPath.Mail.Contracts;
    using UiPath.Mail.Google.Contracts;
    using UiPath.Mail.Google.Models;
    using UiPath.Mail.Google.Utilities.Store;

    internal class GoogleSetupService : IGoogleSetupService
    {
        private readonly IGoogleOAuth2Service _authService;
        private readonly IGoogleConnectionService _connectionService;
        private readonly IAccountStore<GoogleAccount> _accountStore;

        public GoogleSetupService(
            IGoogleOAuth2Service authService,
            IGoogleConnectionService connectionService,
            IAccountStore<GoogleAccount> accountsStore)
        {
            _authService = authService;
            _connectionService = connectionService;
            _accountStore = accountsStore;
        }

        public async Task<GoogleAccount> AddNewAccountAsync(int timeoutMs)
        {
            var oAuth2AppData = _connectionService.GetOAuth2Data();

            // Null means the dialog was cancelled or gave an unknown type, so nothing is
            // authenticated.
            if (oAuth2AppData == null)
            {
                return null;
            }

            // The same key serves as the authentication user id and then as the store lookup key,
            // which ties the stored result to this call.
            var storageKey = AccountKeyGenerator.GenerateStorageKey();
            await _authService.AuthenticateAsync(
                new OAuth2ConnectionData
                {
                    OAuth2AppData = oAuth2AppData,
                    UserId = storageKey
                },
                default,
                timeoutMs);
            return await this._accountStore.GetAsync(storageKey);
        }

        public List<GoogleAccount> GetAccounts(GoogleAccount currentAccount)
        {
            // Example: the store holds B and A and the current account is null, so the list
            // becomes placeholder, A, B, separator, add item.
            var existingAccounts = this._accountStore.OrderBy(t => t.DisplayName).ToList();

            if (currentAccount == null || currentAccount.Equals(GoogleAccount.PleaseSelectAccount))
            {
                existingAccounts.Insert(0, GoogleAccount.PleaseSelectAccount);
                currentAccount = GoogleAccount.PleaseSelectAccount;
            }

            existingAccounts.Add(GmailAccountsTemplateSelector.SeparatorItem);
            existingAccounts.Add(GmailAccountsTemplateSelector.AddGmailAccountItem);

            // Contains uses Equals, so a current account absent from the store is appended after
            // the add item; the placeholder inserted above is already present and is not added
            // twice.
            if(!existingAccounts.Contains(currentAccount))
            {
                existingAccounts.Add(currentAccount);
            }
            
            return existingAccounts;
        }

        public GoogleAccount GetDefaultAccount()
        {
            return GoogleAccount.PleaseSelectAccount;
        }

        public GoogleAccount GetAccount(System.Activities.Presentation.Model.ModelItem modelItem)
        {
            if (modelItem.GetCurrentValue() is GmailApplicationCard card)
            {
                // Only literal string arguments are read; an argument holding any other expression
                // gives null here.
                var clientId = (card.ClientId?.Expression as Literal<string>)?.Value;
                var clientSecret = (card.ClientSecret?.Expression as Literal<string>)?.Value;
                var displayName = modelItem?.Properties["Account"]?.ComputedValue as string;
                var emailAddress = (card.EmailAddress?.Expression as Literal<string>)?.Value;

                // Client id and secret may be null, but display name and email address are both
                // required.
                if (string.IsNullOrEmpty(displayName) || string.IsNullOrEmpty(emailAddress))
                {
                    return null;
                }

                return new GoogleAccount(displayName, emailAddress, clientId, clientSecret);
            }

            return null;
        }

        public void SetAccount(GoogleAccount account, System.Activities.Presentation.Model.ModelItem modelItem)
        {
            // Each value is stored as a literal, the form GetAccount reads back; with a null
            // modelItem the whole chain, argument included, is skipped.
            modelItem?.Properties[nameof(GmailApplicationCard.ClientId)]?.SetValue(UiPath.Shared.Activities.Services.ArgumentFactoryHelper.CreateLiteralWithReflection(account.ClientId));
            modelItem?.Properties[nameof(GmailApplicationCard.ClientSecret)]?.SetValue(UiPath.Shared.Activities.Services.ArgumentFactoryHelper.CreateLiteralWithReflection(account.ClientSecret));
            modelItem?.Properties[nameof(GmailApplicationCard.EmailAddress)]?.SetValue(UiPath.Shared.Activities.Services.ArgumentFactoryHelper.CreateLiteralWithReflection(account.EmailAddress));
            modelItem?.Properties["Account"]?.SetValue(account.DisplayName);
        }
    }
}
