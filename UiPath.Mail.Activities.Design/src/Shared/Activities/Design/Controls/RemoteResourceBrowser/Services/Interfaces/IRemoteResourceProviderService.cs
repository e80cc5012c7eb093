using System.Collections.Generic;
using System.Threading;
using SystemTasks = System.Threading.Tasks;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Services.Interfaces
{
    /// <summary>
    /// Interface for remote resources
    /// </summary>
    public interface IRemoteResourceProviderService
    {
        /// <summary>
        /// Gets the default root repository list.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>The default root repositories.</returns>
        SystemTasks.Task<IEnumerable<RemoteLocation>> GetDefaultRootLocations(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the contents of the folder on the remote repository.
        /// </summary>
        /// <param name="locationId">The folder id.</param>
        /// <param name="driveId">The drive id on which the folder reside</param>
        /// <param name="filterValue">The file type filter.</param>
        /// <param name="locationPath">The absolute path to the folder.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>The folder contents.</returns>
        SystemTasks.Task<IEnumerable<RemoteLocation>> GetRemoteLocationItems(string locationId, string driveId = null, string filterValue = null, string locationPath = null, CancellationToken cancellationToken = default);
    }
}
