/*
 * Contract for managing Microsoft accounts: adding one asynchronously, listing accounts relative
 * to a current one, picking a default, and reading or writing the account stored on a designer
 * ModelItem.
 */
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Mail.Activities.Design.Contracts
{
    internal interface IExchangeSetupService
    {
        Task<MSalAccount> AddNewAccountAsync();

        List<MSalAccount> GetAccounts(MSalAccount currentAccount);

        MSalAccount GetDefaultAccount();

        MSalAccount GetAccount(ModelItem modelItem);

        void SetAccount(MSalAccount account, ModelItem modelItem);
    }
}
