/*
 * Async key-value store contract with typed get, store and delete, per-type key listing, and
 * clearing everything.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UiPath.Mail.Google.Contracts
{
    internal interface IStorage
    {
        Task<IEnumerable<string>> ListAsync<T>();
        Task ClearAsync();

        Task DeleteAsync<T>(string key);

        Task<T> GetAsync<T>(string key);

        Task StoreAsync<T>(string key, T value);
    }
}
