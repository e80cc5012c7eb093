namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces
{
    /// <summary>
    /// Loading overlay message interface.
    /// </summary>
    public interface ILoadingOverlayMessage
    {
        /// <summary>
        /// Gets the loading state value.
        /// </summary>
        string Loading { get; }

        /// <summary>
        /// Gets the no results found state value.
        /// </summary>
        string NoResultsFound { get; }
    }
}
