/*
 * Holds the overlay's loading and no-results texts; when either is null, the view model uses its
 * own default text.
 */
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models
{
    public class LoadingOverlayMessage : ILoadingOverlayMessage
    {
        public LoadingOverlayMessage(string loading, string noResultsFound)
        {
            Loading = loading;
            NoResultsFound = noResultsFound;
        }

        public string Loading { get; set; }

        public string NoResultsFound { get; set; }
    }
}
