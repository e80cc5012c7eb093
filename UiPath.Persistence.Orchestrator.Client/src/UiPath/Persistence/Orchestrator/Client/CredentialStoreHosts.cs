/*
 * Wraps the server's credential store host endpoints: list, create, read, update and delete. Each
 * method builds a list of escaped query pairs and hands the route, the query and any body to the
 * shared OrchestratorClient. That client sends the request, applies its credentials and JSON
 * settings, and throws on a status outside 2xx. Routes come from OrchestratorRoutes, and the keyed
 * calls put the key into the route through ByKey.
 */
namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// CredentialStoreHosts operations.
    /// </summary>
    public partial class CredentialStoreHosts : IServiceOperations<OrchestratorClient>, ICredentialStoreHosts
    {
        /// <summary>
        /// Initializes a new instance of the CredentialStoreHosts class.
        /// </summary>
        public CredentialStoreHosts(OrchestratorClient client)
        {
            // A null client fails here rather than at the first request, because every operation
            // below sends through it.
            if (client == null)
            {
                throw new System.ArgumentNullException("client");
            }
            Client = client;
        }

        /// <summary>
        /// Gets a reference to the OrchestratorClient
        /// </summary>
        public OrchestratorClient Client { get; private set; }

        /// <summary>
        /// AddQuery leaves out each option that is null, so a call with no arguments sends no query
        /// string. With top=10 and count=true the URL ends in ?$top=10&amp;$count=true, in the
        /// order the calls below add them.
        /// </summary>
        public Task<HttpOperationResponse<ODataValueOfIEnumerableOfCredentialStoreHostDto>> GetWithHttpMessagesAsync(string expand = default(string), string filter = default(string), string select = default(string), string orderby = default(string), int? top = default(int?), int? skip = default(int?), bool? count = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            OrchestratorClient.AddQuery(query, "$expand", expand);
            OrchestratorClient.AddQuery(query, "$filter", filter);
            OrchestratorClient.AddQuery(query, "$select", select);
            OrchestratorClient.AddQuery(query, "$orderby", orderby);
            OrchestratorClient.AddQuery(query, "$top", top);
            OrchestratorClient.AddQuery(query, "$skip", skip);
            OrchestratorClient.AddQuery(query, "$count", count);
            return Client.SendAsync<ODataValueOfIEnumerableOfCredentialStoreHostDto>(HttpMethod.Get, OrchestratorRoutes.CredentialStoreHosts, query, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<CredentialStoreHostDto>> PostWithHttpMessagesAsync(CredentialStoreHostDto body = default(CredentialStoreHostDto), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate runs only on a body that is given. A null body is sent with no content at
            // all, because SendAsync attaches content only for a non-null body.
            if (body != null)
            {
                body.Validate();
            }
            return Client.SendAsync<CredentialStoreHostDto>(HttpMethod.Post, OrchestratorRoutes.CredentialStoreHosts, null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<CredentialStoreHostDto>> GetByIdWithHttpMessagesAsync(long key, string expand = default(string), string select = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            OrchestratorClient.AddQuery(query, "$expand", expand);
            OrchestratorClient.AddQuery(query, "$select", select);
            return Client.SendAsync<CredentialStoreHostDto>(HttpMethod.Get, ByKey(key), query, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse> PutByIdWithHttpMessagesAsync(long key, CredentialStoreHostDto body = default(CredentialStoreHostDto), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (body != null)
            {
                body.Validate();
            }
            return Client.SendAsync(HttpMethod.Put, ByKey(key), null, body, customHeaders, cancellationToken);
        }

        /// <summary>
        /// forceDelete goes without the $ prefix that the OData options carry. A value of false is
        /// sent as forceDelete=false rather than left out, because only null is skipped.
        /// </summary>
        public Task<HttpOperationResponse> DeleteByIdWithHttpMessagesAsync(long key, bool? forceDelete = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            OrchestratorClient.AddQuery(query, "forceDelete", forceDelete);
            return Client.SendAsync(HttpMethod.Delete, ByKey(key), query, null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The invariant culture keeps the route independent of the thread's culture; key 42 gives
        /// odata/CredentialStoreHosts(42).
        /// </summary>
        private static string ByKey(long key)
        {
            return string.Format(CultureInfo.InvariantCulture, OrchestratorRoutes.CredentialStoreHostByKey, key);
        }
    }
}
