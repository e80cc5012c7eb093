/*
 * Reads organizational settings by key through the service kept in OrganizationalSettingsHelper,
 * returning an empty dictionary whenever that service is missing, of an unexpected type, or
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using UiPath.Mail.Activities.Design.Contracts;
using UiPath.Mail.Activities.Design.Helpers;

namespace UiPath.Mail.Activities.Design.Services
{
    internal class OrganizationalSettingsProxy : IOrganizationalSettingsProxy
    {
        /// <summary>
        /// Blocks until the async lookup ends; running it through Task.Run keeps its continuations
        /// off the caller's synchronization context, such as a UI thread.
        /// </summary>
        public Dictionary<string, object> Get(IEnumerable<string> settingsKeys, CancellationToken ct = default)
            => Task.Run(async () => await this.GetAsync(settingsKeys, ct)).GetAwaiter().GetResult();

        public async Task<Dictionary<string, object>> GetAsync(IEnumerable<string> settingsKeys, CancellationToken ct = default)
        {
            return OrganizationalSettingsHelper.OrganizationalSettingsService != null
                ? await GetInternalAsync(OrganizationalSettingsHelper.OrganizationalSettingsService, settingsKeys, ct)
                : new Dictionary<string, object>();
        }

        private static async Task<Dictionary<string, object>> GetInternalAsync(object service, IEnumerable<string> settingsKeys, CancellationToken ct = default)
        {
            try
            {
                return service is UiPath.Studio.Activities.Api.IOrganizationalSettingsService studioService
                    ? await studioService.GetSettingsAsync(settingsKeys, ct)
                    : new Dictionary<string, object>();
            }
            catch (Exception ex)
            {
                // Every exception, cancellation included, is traced by message only and turned
                // into empty settings, so callers never see a failure.
                Trace.TraceError(ex.Message);
                return new Dictionary<string, object>();
            }
        }
    }
}
