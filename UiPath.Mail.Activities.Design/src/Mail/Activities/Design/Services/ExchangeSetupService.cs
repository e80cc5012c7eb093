/*
 * Backs the designer's Exchange account picker: it adds an account, lists stored accounts for the
 * dropdown, and moves an account between the picker and an activity's properties.
 * AddNewAccountAsync asks the connection service for application data, signs the user in, then
 * stores and returns the new account. GetAccount and SetAccount use the same properties,
 * ApplicationId, EmailAddress, TenantId and Account, so a value written by one is read back by the
 * other.
 */
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UiPath.Mail.Activities.Business;
using UiPath.Mail.Activities.Design.Business;
using UiPath.Mail.Activities.Design.Contracts;
using UiPath.Shared.Activities.Services;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail.Activities.Design.Services
{
    internal class ExchangeSetupService : IExchangeSetupService
    {
        private readonly IOAuthLogon _authLogonService;
        private readonly IExchangeConnectionService _connectionService;
        private readonly IMSalAccountsRepository _accountsRepository;

        public ExchangeSetupService(IOAuthLogon authLogonService, IExchangeConnectionService connectionService, IMSalAccountsRepository accountsRepository)
        {
            _authLogonService = authLogonService;
            _connectionService = connectionService;
            _accountsRepository = accountsRepository;
        }

        public async Task<MSalAccount> AddNewAccountAsync()
        {
            var exchangeData = _connectionService.GetExchangeData();

            if (exchangeData != null)
            {
                // Signs in with delegated permissions for the chosen application and tenant; the
                // returned string becomes the account's login.
                var login = await _authLogonService.AuthenticateAsync(new OAuthDataOptions()
                {
                    OAuthAppData = new OAuth2AppData() { ApplicationId = exchangeData.ApplicationId, TenantId = exchangeData.TenantId },
                    Mode = Shared.Authentication.Microsoft.Enums.AuthenticationType.Delegate,
                });

                // A null or empty login counts as a failed sign-in, and nothing is stored.
                if (!string.IsNullOrEmpty(login))
                {
                    // Accounts on the default application store empty application and tenant ids,
                    // so only custom applications keep theirs.
                    var account = new MSalAccount(
                        exchangeData.IsUiPathApplication ? string.Empty : exchangeData.ApplicationId,
                        login,
                        exchangeData.IsUiPathApplication ? string.Empty : exchangeData.TenantId);

                    _accountsRepository.AddAccount(account);

                    return account;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the dropdown list: stored accounts sorted by name, then a separator and the
        /// add-account item. With stored accounts b and a and no current account, the result is
        /// [please-select, a, b, separator, add].
        /// </summary>
        public List<MSalAccount> GetAccounts(MSalAccount currentAccount)
        {
            var accounts = _accountsRepository.AllAccounts.OrderBy(t => t.Name).ToList();
            
            if (currentAccount == null || currentAccount.Equals(MSalAccount.PleaseSelectAccount))
            {
                accounts.Insert(0, MSalAccount.PleaseSelectAccount);                
                currentAccount = MSalAccount.PleaseSelectAccount;
            }

            accounts.Add(ExchangeAccountsTemplateSelector.SeparatorItem);
            accounts.Add(ExchangeAccountsTemplateSelector.AddExchangeAccountItem);

            // A current account that is not in the repository, such as one read from an activity,
            // is appended last so it can still be shown; Contains relies on MSalAccount equality.
            if (!accounts.Contains(currentAccount))
            {
                accounts.Add(currentAccount);                
            }

            return accounts;
        }

        public MSalAccount GetDefaultAccount() => MSalAccount.PleaseSelectAccount;

        public MSalAccount GetAccount(ModelItem modelItem)
        {
            // Only literal argument values are read; an argument set by any other expression
            // yields null for that field.
            if (modelItem.GetCurrentValue() is ExchangeApplicationCard activity)
            {
                var appId = (activity.ApplicationId?.Expression as System.Activities.Expressions.Literal<string>)?.Value;
                var emailAddress = (activity.EmailAddress?.Expression as System.Activities.Expressions.Literal<string>)?.Value;
                var tenantId = (activity.TenantId?.Expression as System.Activities.Expressions.Literal<string>)?.Value;

                var account = modelItem?.Properties["Account"]?.ComputedValue as string;
                var accountEmail = (activity.EmailAddress?.Expression as System.Activities.Expressions.Literal<string>)?.Value;

                // Without a stored account name or a literal email address, no account is
                // returned.
                if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(accountEmail))
                {
                    return null;
                }

                return new MSalAccount(appId, emailAddress, account, tenantId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes each id as a literal argument and the name as a plain value; any property the
        /// model item lacks is skipped.
        /// </summary>
        public void SetAccount(MSalAccount account, ModelItem modelItem)
        {
            modelItem?.Properties["ApplicationId"]?.SetValue(ArgumentFactoryHelper.CreateLiteralWithReflection(account.ApplicationId));
            modelItem?.Properties["EmailAddress"]?.SetValue(ArgumentFactoryHelper.CreateLiteralWithReflection(account.EmailAddress));
            modelItem?.Properties["TenantId"]?.SetValue(ArgumentFactoryHelper.CreateLiteralWithReflection(account.TenantId));
            modelItem?.Properties["Account"]?.SetValue(account.Name);
        }
    }
}
