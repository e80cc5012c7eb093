namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for UpdatePolicies.
    /// </summary>
    public static class UpdatePoliciesExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='onlyLatestPatchVersions'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<UiPath.Persistence.Orchestrator.Client.Models.UpdatePolicyAvailableVersionsDto> GetAvailableVersionsAsync(this IUpdatePolicies operations, bool? onlyLatestPatchVersions = default(bool?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // A null onlyLatestPatchVersions is forwarded as is, so the server's default
                // decides whether every patch or only the newest of each is listed. No custom
                // headers are added.
                using (var _result = await operations.GetAvailableVersionsWithHttpMessagesAsync(onlyLatestPatchVersions, null, cancellationToken).ConfigureAwait(false))
                {
                    // Disposal of the response wrapper follows the return, so the status and
                    // headers are not kept.
                    return _result.Body;
                }
            }

    }
}
