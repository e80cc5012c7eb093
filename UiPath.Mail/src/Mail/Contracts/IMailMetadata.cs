/*
 * Contract for mail metadata that exposes a readable and writable folder name.
 */
namespace UiPath.Mail.Contracts
{
    internal interface IMailMetadata
    {
        public string FolderName { get; set; }
    }
}
