// Stand-in for the designer host's API (the host program's own SDK, which no registry serves).
// It holds only the members that the project's files use.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Studio.Activities.Api
{
    public interface IWorkflowDesignApi
    {
        IWindowOperationsService WindowOperations { get; }

        IOrganizationalSettingsService OrganizationalSettings { get; }
    }

    public interface IWindowOperationsService
    {
        void DisableMainWindow();
        void EnableMainWindow();
        void MinimizeMainWindow();
        void RestoreMainWindow();
    }

    /// <summary>The settings an administrator set for the whole organization, read by key.</summary>
    public interface IOrganizationalSettingsService
    {
        Task<Dictionary<string, object>> GetSettingsAsync(IEnumerable<string> keys, CancellationToken cancellationToken = default);
    }
}

namespace UiPath.Api
{
    /// <summary>Tells whether the host has a feature, by the feature's name.</summary>
    public interface IHasFeature
    {
        bool HasFeature(string feature);
    }
}
