/*
 * Declares Google account operations: adding an account asynchronously within a millisecond
 * timeout, listing accounts, getting a default, and reading or writing the account on a model
 * item.
 */
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using UiPath.Mail.Google.Models;

namespace UiPath.Mail.Activities.Design.Contracts
{
    internal interface IGoogleSetupService
    {
        Task<GoogleAccount> AddNewAccountAsync(int timeoutMs);
        List<GoogleAccount> GetAccounts(GoogleAccount currentAccount);
        GoogleAccount GetDefaultAccount();

        GoogleAccount GetAccount(ModelItem modelItem);
        void SetAccount(GoogleAccount account, ModelItem modelItem);
    }
}
