/*
 * Declares the two update log queries, one for machine sessions and one for user sessions. Each
 * returns a single page of logs together with the total count across all pages.
 */
namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UpdateLogs operations.
    /// </summary>
    public partial interface IUpdateLogs
    {
        /// <summary>
        /// installationId, top and skip are all optional, and each is sent only when it is given.
        /// The two methods take the same parameters and differ only in their route.
        /// </summary>
        Task<HttpOperationResponse<PagedResultDtoOfUpdateLogDto>> GetMachineSessionUpdateLogsWithHttpMessagesAsync(System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<PagedResultDtoOfUpdateLogDto>> GetUserSessionUpdateLogsWithHttpMessagesAsync(System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
