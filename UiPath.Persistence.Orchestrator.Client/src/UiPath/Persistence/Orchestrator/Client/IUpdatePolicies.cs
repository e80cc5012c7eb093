/*
 * Declares the single call that reads the versions available to update policies, with an optional
 * flag that is sent only when given.
 */
namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UpdatePolicies operations.
    /// </summary>
    public partial interface IUpdatePolicies
    {
        Task<HttpOperationResponse<UpdatePolicyAvailableVersionsDto>> GetAvailableVersionsWithHttpMessagesAsync(bool? onlyLatestPatchVersions = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
