/*
 * Sends the one update policy query: a GET to the available versions route, whose JSON answer the
 * shared OrchestratorClient reads into the versions DTO.
 */
namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UpdatePolicies operations.
    /// </summary>
    public partial class UpdatePolicies : IServiceOperations<OrchestratorClient>, IUpdatePolicies
    {
        /// <summary>
        /// Initializes a new instance of the UpdatePolicies class.
        /// </summary>
        public UpdatePolicies(OrchestratorClient client)
        {
            // Rejects a null client, which the call below needs in order to send.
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

        public Task<HttpOperationResponse<UpdatePolicyAvailableVersionsDto>> GetAvailableVersionsWithHttpMessagesAsync(bool? onlyLatestPatchVersions = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var query = new List<string>();
            // The flag is sent in lower case as onlyLatestPatchVersions=true or
            // onlyLatestPatchVersions=false. When it is null it is left out, and the URL then has
            // no query string.
            OrchestratorClient.AddQuery(query, "onlyLatestPatchVersions", onlyLatestPatchVersions);
            return Client.SendAsync<UpdatePolicyAvailableVersionsDto>(HttpMethod.Get, OrchestratorRoutes.AvailableVersions, query, null, customHeaders, cancellationToken);
        }
    }
}
