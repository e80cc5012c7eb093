/*
 * Declares settings lookup by key, in async and blocking forms, each returning a key-to-value
 * dictionary and taking an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Mail.Activities.Design.Contracts
{
    internal interface IOrganizationalSettingsProxy
    {
        Task<Dictionary<string, object>> GetAsync(IEnumerable<string> settingsKeys, CancellationToken ct = default);
        Dictionary<string, object> Get(IEnumerable<string> settingsKeys, CancellationToken ct = default);
    }
}
