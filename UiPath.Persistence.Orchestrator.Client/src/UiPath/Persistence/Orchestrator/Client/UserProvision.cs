namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UserProvision operations.
    /// </summary>
    public partial class UserProvision : IServiceOperations<OrchestratorClient>, IUserProvision
    {
        /// <summary>
        /// Initializes a new instance of the UserProvision class.
        /// </summary>
        public UserProvision(OrchestratorClient client)
        {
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

        public Task<HttpOperationResponse<IList<TenantLookupDto>>> GetTenantsWithHttpMessagesAsync(string domain = default(string), string identifier = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            OrchestratorClient.AddQuery(query, "domain", domain);
            OrchestratorClient.AddQuery(query, "identifier", identifier);
            return Client.SendAsync<IList<TenantLookupDto>>(HttpMethod.Get, OrchestratorRoutes.Tenants, query, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse> MapLoginWithHttpMessagesAsync(UserProvisionMapLoginRequest body = default(UserProvisionMapLoginRequest), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync(HttpMethod.Post, OrchestratorRoutes.MapLogin, null, body, customHeaders, cancellationToken);
        }
    }
}
