namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// CredentialStoreHosts operations.
    /// </summary>
    public partial interface ICredentialStoreHosts
    {
        /// <summary>
        /// Get Hosts
        /// </summary>
        Task<HttpOperationResponse<ODataValueOfIEnumerableOfCredentialStoreHostDto>> GetWithHttpMessagesAsync(string expand = default(string), string filter = default(string), string select = default(string), string orderby = default(string), int? top = default(int?), int? skip = default(int?), bool? count = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Create Host
        /// </summary>
        Task<HttpOperationResponse<CredentialStoreHostDto>> PostWithHttpMessagesAsync(CredentialStoreHostDto body = default(CredentialStoreHostDto), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get Host By Key
        /// </summary>
        Task<HttpOperationResponse<CredentialStoreHostDto>> GetByIdWithHttpMessagesAsync(long key, string expand = default(string), string select = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update Host
        /// </summary>
        Task<HttpOperationResponse> PutByIdWithHttpMessagesAsync(long key, CredentialStoreHostDto body = default(CredentialStoreHostDto), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Delete Host
        /// </summary>
        Task<HttpOperationResponse> DeleteByIdWithHttpMessagesAsync(long key, bool? forceDelete = default(bool?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
