/*
 * Finds an Exchange folder for a mail path, either in the user's own mailbox or in a shared
 * mailbox named by address. A path that parses as a WellKnownFolderName is bound directly. Any
 * other path is split on backslashes and walked one display name at a time, starting from the
 * message folder root, or from the search folders root for GetSearchFolder. Each step lists the
 * current folder's direct children page by page until a name matches, so every segment costs at
 * least one server call.
 */
using System;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Properties;

namespace UiPath.Mail
{
    internal class EmailFolderService : IEmailFolderService
    {
        // Resolves the path as a WellKnownFolderName; returns null if it is not one
        public Folder FromWellKnownFolderName(string path, string sharedMailBox, ExchangeService exchangeService)
        {
            try
            {
                // The name is parsed case-insensitively, so "inbox" matches Inbox. Numeric text
                // such as "2024" is a folder name, not an enum value. Any bind failure, for
                // example no access to the shared mailbox, is wrapped as an ExchangeException.
                if (!int.TryParse(path, out _) && Enum.TryParse(path, true, out WellKnownFolderName result))
                {
                    if (string.IsNullOrWhiteSpace(sharedMailBox))
                    {
                        // Only the id is requested, which is enough to list items in the folder or
                        // use its Id as a move target.
                        return Folder.Bind(exchangeService, new FolderId(result), new PropertySet(BasePropertySet.IdOnly));
                    }

                    var mailboxName = new Mailbox(sharedMailBox);
                    return Folder.Bind(exchangeService, new FolderId(result, mailboxName), new PropertySet(BasePropertySet.IdOnly));
                }
            }
            catch (System.Exception ex)
            {
                throw new ExchangeException(ex);
            }

            // Reached when the text is numeric or is not a well-known name; the null tells
            // GetEmailFolderFromPath to fall back to FromPath.
            return null;
        }

        public Folder FromPath(string path, string sharedMailBox, ExchangeService service)
        {
            // Empty entries are dropped, so "\Inbox\\Reports\" gives ["Inbox", "Reports"], and a
            // path of only backslashes throws.
            var subFolders = path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (subFolders.Length == 0)
                throw new ArgumentException(UiPath_Mail.ExchangeGetEmails_FolderNotSpecified);

            var startingRootFolder = GetStartingRootFolder(sharedMailBox, service);

            // Each segment is looked up among the children of the folder found for the previous
            // one. For "Inbox\Reports", "Inbox" is matched by display name under the root, then
            // "Reports" under that folder.
            return subFolders.Aggregate(startingRootFolder, (current, subFolderName) => GetMatchingSubFolder(current, subFolderName));
        }

        public Folder GetSearchFolder(string path, ExchangeService service)
        {
            var subFolders = path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (subFolders.Length == 0)
                throw new ArgumentException(UiPath_Mail.ExchangeGetEmails_FolderNotSpecified);

            // Starts at the own mailbox's search folders root, since no shared mailbox is taken
            // here. Unlike the IdOnly binds above, it loads the default property set.
            var startingRootFolder = Folder.Bind(service, WellKnownFolderName.SearchFolders);

            return subFolders.Aggregate(startingRootFolder, (current, subFolderName) => GetMatchingSubFolder(current, subFolderName));
        }


        // the message folder root of the own or the shared mailbox
        private static Folder GetStartingRootFolder(string sharedMailBox, ExchangeService service)
        {
            if (sharedMailBox.IsNullOrWhiteSpace())
            {
                return Folder.Bind(service, WellKnownFolderName.MsgFolderRoot, new PropertySet(BasePropertySet.IdOnly));
            }
            var mailboxName = new Mailbox(sharedMailBox);
            return Folder.Bind(service, new FolderId(WellKnownFolderName.MsgFolderRoot, mailboxName), new PropertySet(BasePropertySet.IdOnly));
        }

        private static Folder GetMatchingSubFolder(Folder currentFolder, string targetSubFolderName, int pageOffSet = 0)
        {
            // Pages hold 50 children, and Shallow lists only direct children. With 120 children
            // and the target at position 110, the calls run at offsets 0, 50 and 100.
            var folderView = new FolderView(50, pageOffSet)
            {
                Traversal = FolderTraversal.Shallow
            };

            var findFolderResult = currentFolder.FindFolders(folderView);

            // If folder match name, return folder
            var matchingFolder = findFolderResult.FirstOrDefault(x => string.Equals(targetSubFolderName, x.DisplayName, StringComparison.InvariantCultureIgnoreCase));

            // else continue calling get next page view
            if (matchingFolder != null)
                return matchingFolder;

            // NextPageOffset is set while more children remain; the recursion goes one level
            // deeper per page of 50.
            if (findFolderResult.NextPageOffset.HasValue)
                return GetMatchingSubFolder(currentFolder, targetSubFolderName, findFolderResult.NextPageOffset.Value);

            // Thrown once every page has been checked without a case-insensitive display-name
            // match.
            throw new ExchangeException(string.Format(UiPath_Mail.FolderNotFound_WithFolderName, targetSubFolderName));
        }
    }
}
