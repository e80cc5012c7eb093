using System;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces
{
    /// <summary>
    /// Folder and file shared base interface
    /// </summary>
    public interface IRemoteLocation
    {
        /// <summary>
        /// Gets the Id of the the location.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the Id of the the drive.
        /// </summary>
        string DriveId { get; }

        /// <summary>
        /// Gets the kind of the location.
        /// </summary>
        string Kind { get; }

        /// <summary>
        /// Gets the name of the folder or file.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the mime type of the folder or file.
        /// </summary>
        string MimeType { get; }

        /// <summary>
        /// Gets the icon of the folder or file.
        /// </summary>
        string Icon { get; }

        /// <summary>
        /// Gets the tooltip of the folder or file.
        /// </summary>
        string Tooltip { get; }

        /// <summary>
        /// Gets a value indicating whether the location has a navigable parent location.
        /// </summary>
        bool HasParent { get; }

        /// <summary>
        /// Gets a value indicating whether the location has is a folder or file.
        /// </summary>
        bool IsFolder { get; }

        /// <summary>
        /// Gets the date the folder or file was last modified.
        /// </summary>
        DateTime? DateModified { get; }
    }
}
