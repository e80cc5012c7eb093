using Microsoft.Rest;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Persistence.Orchestrator.Client;
using UiPath.Persistence.Orchestrator.Client.Models;

namespace UiPath.Persistence.Orchestrator.Client
{
    /// <summary>
    /// Extension methods for UserProvision.
    /// </summary>
    public static class UserProvisionExtensions
    {
            /// <summary>
            /// Gets a list of the tenants a user is part of
            /// </summary>
            /// <remarks>
            /// In one account the user can be part of multiple tenants, this endpoint
            /// returns the tenants for the user by searching by email or domain name.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='domain'>
            /// </param>
            /// <param name='identifier'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<TenantLookupDto>> GetTenantsAsync(this IUserProvision operations, string domain = default(string), string identifier = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Null goes in for custom headers. The response wrapper is disposed when the using
                // block ends, and only the deserialized body is handed back. ConfigureAwait(false)
                // means the continuation does not need the caller's synchronization context.
                using (var _result = await operations.GetTenantsWithHttpMessagesAsync(domain, identifier, null, cancellationToken).ConfigureAwait(false))
                {
                    // The body reference is taken before the wrapper is disposed on leaving the
                    // block.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Provisions the user on the tenant and saves the identity server token to the
            /// user in order to be retrieved later on.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task MapLoginAsync(this IUserProvision operations, UserProvisionMapLoginRequest body = default(UserProvisionMapLoginRequest), CancellationToken cancellationToken = default(CancellationToken))
            {
                (await operations.MapLoginWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false)).Dispose();
            }

    }
}
