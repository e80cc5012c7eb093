using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Mail.Contracts;

namespace UiPath.Mail.Services
{
    /// <summary>
    /// Remote data read as text from a uri and turned into T by the subclass. With no uri nothing is
    /// downloaded and Parse gets null, so the subclass gives its built-in data.
    /// </summary>
    internal abstract class BaseRemoteDataService<T> : IRemoteDataService<T> where T : class, new()
    {
        private static readonly HttpClient SharedClient = new HttpClient();
        private readonly HttpClient _client;

        protected BaseRemoteDataService() : this(SharedClient)
        {
        }

        protected BaseRemoteDataService(HttpClient client)
        {
            _client = client;
        }

        public async Task<T> GetAsync(string uri = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            string content = null;
            if (uri != null)
            {
                content = await _client.GetStringAsync(uri, cancellationToken).ConfigureAwait(false);
            }
            return Parse(content);
        }

        public T Get(string uri = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetAsync(uri, cancellationToken).GetAwaiter().GetResult();
        }

        protected abstract T Parse(string content);

        /// <summary>
        /// The provider whose data this service reads, e.g. "Microsoft".
        /// </summary>
        protected abstract string GetServiceProvider();
    }
}
