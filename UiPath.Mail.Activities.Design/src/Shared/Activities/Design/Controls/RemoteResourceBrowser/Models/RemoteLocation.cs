/*
 * Describes one entry in the remote browser, either a file or a folder. The first constructor
 * serves listed items: its tooltip is the name, and when no icon is given the icon is picked from
 * the folder flag. The second constructor builds a folder-only entry with just an id, a name and
 * an icon, leaving the MIME type, tooltip and date unset. Drive, parent and path values are set
 * afterwards by the code that uses the entry.
 */
using System;
using UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models
{
    public class RemoteLocation : IRemoteLocation
    {
        public RemoteLocation(
            string id,
            string name,
            string mimeType,
            bool isFolder,
            DateTime? dateModified,
            string icon = null)
        {
            this.Id = id;
            this.Name = name;
            this.MimeType = mimeType;
            this.Tooltip = name;

            this.IsFolder = isFolder;
            this.Icon = icon ?? (isFolder ? "DriveFolderIcon" : "CommonDriveFileIcon");

            this.DateModified = dateModified;
        }

        public RemoteLocation(string id, string name, string icon)
        {
            this.Id = id;
            this.Name = name;
            this.IsFolder = true;
            this.Icon = icon;
        }

        public string Id { get; }

        public string DriveId { get; set; }

        public string Kind { get; set; }

        public string Name { get; }

        public string MimeType { get; }

        public string Icon { get; set; }

        public string Tooltip { get; }

        public bool HasParent { get; set; }

        public string ParentId { get; set; }

        public bool IsFolder { get; }

        public string Path { get; set; }

        public DateTime? DateModified { get; }
    }
}
