namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for CredentialStoreHosts.
    /// </summary>
    public static class CredentialStoreHostsExtensions
    {
        /// <summary>
        /// Get Hosts
        /// </summary>
        /// <remarks>
        /// [OData 4.0 Speficification for System Query Options](https://docs.oasis-open.org/odata/odata/v4.0/os/part2-url-conventions/odata-v4.0-os-part2-url-conventions.html##_Toc372793745)
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='expand'>
        /// Allows to get related entities of the requested resource.
        /// </param>
        /// <param name='filter'>
        /// Restricts the set of items returned.
        /// </param>
        /// <param name='select'>
        /// Restricts the set of properties returned for an entity.
        /// </param>
        /// <param name='orderby'>
        /// Defines an order for the return list of items.
        /// </param>
        /// <param name='top'>
        /// Restricts the number of items returned.
        /// </param>
        /// <param name='skip'>
        /// Excludes a certain number of items.
        /// </param>
        /// <param name='count'>
        /// Indicates whether the total count of items within a collection are returned in the
        /// result.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<ODataValueOfIEnumerableOfCredentialStoreHostDto> GetAsync(this ICredentialStoreHosts operations, string expand = default, string filter = default, string select = default, string orderby = default, int? top = default, int? skip = default, bool? count = default, CancellationToken cancellationToken = default)
        {
            // Every query option is optional; a null one is passed on as null to
            // GetWithHttpMessagesAsync, which builds the request. The result is wrapped in using
            // so the HTTP response is released as soon as the body has been read.
            using (var _result = await operations.GetWithHttpMessagesAsync(expand, filter, select, orderby, top, skip, count, customHeaders: null, cancellationToken).ConfigureAwait(false))
            {
                // Only the deserialized body is returned, so callers never see status codes or
                // response headers. Use GetWithHttpMessagesAsync directly when those are needed.
                return _result.Body;
            }
        }

        /// <summary>
        /// Create Host
        /// </summary>
        /// <remarks>
        /// [OData 4.0 Specification for Complex literal](https://docs.oasis-open.org/odata/odata/v4.0/errata03/os/complete/part2-url-conventions/odata-v4.0-errata03-os-part2-url-conventions-complete.html#_Toc453752389)
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='body'>
        /// New Host
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<CredentialStoreHostDto> PostAsync(this ICredentialStoreHosts operations, CredentialStoreHostDto body = default, CancellationToken cancellationToken = default)
        {
            // A null body is allowed by the signature and is handed on unchanged; any check on it
            // happens in PostWithHttpMessagesAsync or on the server, not here. Custom headers are
            // always null in these convenience calls.
            using (var _result = await operations.PostWithHttpMessagesAsync(body, customHeaders: null, cancellationToken).ConfigureAwait(false))
            {
                // The returned host is read from the response body before the using block disposes
                // the response, so the object stays usable after disposal.
                return _result.Body;
            }
        }

        /// <summary>
        /// Get Host By Key
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='key'>
        /// </param>
        /// <param name='expand'>
        /// Allows to get related entities of the requested resource.
        /// </param>
        /// <param name='select'>
        /// Restricts the set of properties returned for an entity.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<CredentialStoreHostDto> GetByIdAsync(this ICredentialStoreHosts operations, long key, string expand = default, string select = default, CancellationToken cancellationToken = default)
        {
            // The key is a long value type and is always sent. The expand and select options only
            // shape the single returned entity, and either may be null.
            using (var _result = await operations.GetByIdWithHttpMessagesAsync(key, expand, select, customHeaders: null, cancellationToken).ConfigureAwait(false))
            {
                // The body is taken before the response is released, just as in GetAsync and
                // PostAsync.
                return _result.Body;
            }
        }

        /// <summary>
        /// Update Host
        /// </summary>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='key'>
        /// </param>
        /// <param name='body'>
        /// Updated Host
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task PutByIdAsync(this ICredentialStoreHosts operations, long key, CredentialStoreHostDto body = default, CancellationToken cancellationToken = default)
        {
            (await operations.PutByIdWithHttpMessagesAsync(key, body, null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

        /// <summary>
        /// Delete Host
        /// </summary>
        /// <remarks>
        /// Delete that IS referenced by Sessions or ExternalObject will fail
        /// </remarks>
        /// <param name='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='key'>
        /// </param>
        /// <param name='forceDelete'>
        /// Force the delete operation even if the host is referenced by sessions or external
        /// objects. Any sessions or external objects that use the host will specify NULL instead.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task DeleteByIdAsync(this ICredentialStoreHosts operations, long key, bool? forceDelete = default, CancellationToken cancellationToken = default)
        {
            (await operations.DeleteByIdWithHttpMessagesAsync(key, forceDelete, null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

    }
}
