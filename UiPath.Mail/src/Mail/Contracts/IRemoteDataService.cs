/*
 * Contract that fetches an object of type T from an optional URI, in async and blocking forms that
 * both accept a cancellation token.
 */
using System.Threading.Tasks;

namespace UiPath.Mail.Contracts
{
    internal interface IRemoteDataService<T> where T : class, new()
    {
        Task<T> GetAsync(string uri = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        T Get(string uri = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }
}
