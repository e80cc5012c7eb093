using System;
using System.ComponentModel;
using System.Threading.Tasks;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.ViewModels.Interfaces
{
    /// <summary>
    /// Repository browser view model interface.
    /// </summary>
    internal interface IRemoteResourceBrowserViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Action called at the end of the selection process
        /// </summary>
        event EventHandler<CompletedEventArgs> Completed;

        /// <summary>
        /// Cancels the remote resource browser.
        /// </summary>
        void Cancel();

        /// <summary>
        /// DialogBase Loaded function.
        /// </summary>
        void Loaded();

        /// <summary>
        /// Gets the selected file location.
        /// </summary>
        /// <returns>The selected file location.</returns>
        RemoteLocation GetSelectedFile();

        /// <summary>
        /// Updates the breadcrumb items.
        /// </summary>
        Task UpdateBreadcrumbItems();

        /// <summary>
        /// Expands or opens the selected location.
        /// </summary>
        Task ExpandOrOpenSelectedLocation();

        /// <summary>
        /// Called when the selected root location changed.
        /// </summary>
        Task OnSelectedRootItemChanged();

        /// <summary>
        /// Called when the file type filter selection changed.
        /// </summary>
        Task OnFileFilterSelectionChanged();
    }
}
