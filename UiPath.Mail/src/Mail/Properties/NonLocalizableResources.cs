/*
 * Header names that tie an IMAP message to its UID and folder.
 */
namespace UiPath.Mail.Properties
{
    public static class NonLocalizableResources
    {
        public const string UidHeader = "Uid";
        public const string FolderHeader = "Folder";
    }
}
