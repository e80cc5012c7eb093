namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for UpdateLogs.
    /// </summary>
    public static class UpdateLogsExtensions
    {
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='installationId'>
            /// </param>
            /// <param name='top'>
            /// </param>
            /// <param name='skip'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<UiPath.Persistence.Orchestrator.Client.Models.PagedResultDtoOfUpdateLogDto> GetMachineSessionUpdateLogsAsync(this IUpdateLogs operations, System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Passing null for the custom headers sends only the default headers.
                // ConfigureAwait(false) avoids resuming on the caller's synchronization context,
                // so a caller that blocks on the task cannot deadlock here.
                using (var _result = await operations.GetMachineSessionUpdateLogsWithHttpMessagesAsync(installationId, top, skip, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body is returned before the using block disposes the response wrapper,
                    // which releases the underlying HTTP request and response. Only the
                    // deserialized body reaches the caller, so status code and headers are lost.
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='installationId'>
            /// </param>
            /// <param name='top'>
            /// </param>
            /// <param name='skip'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<UiPath.Persistence.Orchestrator.Client.Models.PagedResultDtoOfUpdateLogDto> GetUserSessionUpdateLogsAsync(this IUpdateLogs operations, System.Guid? installationId = default(System.Guid?), int? top = default(int?), int? skip = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Same call shape as the machine session variant. Null installationId, top and
                // skip are passed through unchanged, leaving paging and filtering to the server.
                using (var _result = await operations.GetUserSessionUpdateLogsWithHttpMessagesAsync(installationId, top, skip, null, cancellationToken).ConfigureAwait(false))
                {
                    // The response wrapper is disposed on leaving this block, so only the already
                    // deserialized body may be used afterwards.
                    return _result.Body;
                }
            }

    }
}
