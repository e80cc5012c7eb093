namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Models;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// UserProvision operations.
    /// </summary>
    public partial interface IUserProvision
    {
        /// <summary>
        /// Gets a list of the tenants a user is part of
        /// </summary>
        Task<HttpOperationResponse<IList<TenantLookupDto>>> GetTenantsWithHttpMessagesAsync(string domain = default(string), string identifier = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Provisions the user on the tenant.
        /// </summary>
        Task<HttpOperationResponse> MapLoginWithHttpMessagesAsync(UserProvisionMapLoginRequest body = default(UserProvisionMapLoginRequest), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
