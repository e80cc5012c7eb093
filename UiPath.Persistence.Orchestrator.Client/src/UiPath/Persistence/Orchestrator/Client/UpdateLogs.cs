/*
 * Sends the two update log queries through the shared OrchestratorClient. Both are GET requests
 * that share one query builder and differ only in their route. Each response body is read as a
 * page of logs with a total count.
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
    /// UpdateLogs operations.
    /// </summary>
    public partial class UpdateLogs : IServiceOperations<OrchestratorClient>, IUpdateLogs
    {
        /// <summary>
        /// Initializes a new instance of the UpdateLogs class.
        /// </summary>
        public UpdateLogs(OrchestratorClient client)
        {
            // A null client fails here, because both queries send through it.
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

        public Task<HttpOperationResponse<PagedResultDtoOfUpdateLogDto>> GetMachineSessionUpdateLogsWithHttpMessagesAsync(System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<PagedResultDtoOfUpdateLogDto>(HttpMethod.Get, OrchestratorRoutes.MachineSessionUpdateLogs, Query(installationId, top, skip), null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<PagedResultDtoOfUpdateLogDto>> GetUserSessionUpdateLogsWithHttpMessagesAsync(System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This sends the same query as the machine session call to the user session route.
            return Client.SendAsync<PagedResultDtoOfUpdateLogDto>(HttpMethod.Get, OrchestratorRoutes.UserSessionUpdateLogs, Query(installationId, top, skip), null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// These names carry no $ prefix, unlike the OData options. A Guid is written in its
        /// hyphenated form, and installationId=null with top=50 and skip=100 gives
        /// top=50&amp;skip=100.
        /// </summary>
        private static List<string> Query(System.Guid? installationId, int? top, int? skip)
        {
            var query = new List<string>();
            OrchestratorClient.AddQuery(query, "installationId", installationId);
            // Zero is sent rather than omitted, because only null values are left out, so skip=0
            // appears in the URL.
            OrchestratorClient.AddQuery(query, "top", top);
            OrchestratorClient.AddQuery(query, "skip", skip);
            return query;
        }
    }
}
