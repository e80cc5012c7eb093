/*
 * Contracts for a store of accounts: a name-only view with a default name, and a typed view adding
 * enumeration plus async lookup, add and delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UiPath.Mail.Contracts
{
    internal interface IAccountStore
    {
        string GetDefaultAccountName();

        IEnumerable<string> GetAllAccountNames();
    }

    internal interface IAccountStore<T>: IAccountStore, IEnumerable<T> where T : IAccount
    {
        Task<T> GetAsync(string key);

        Task AddAccountAsync(T account);

        Task DeleteAccountAsync(T account);
    }
}
