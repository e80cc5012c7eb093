/*
 * Contract for resolving Exchange folders by path, by well-known folder name, or as a search
 * folder, optionally within a shared mailbox.
 */
using Microsoft.Exchange.WebServices.Data;

namespace UiPath.Mail
{
    internal interface IEmailFolderService
    {
        Folder FromPath(string path, string sharedMailBox, ExchangeService exchangeService);
        Folder FromWellKnownFolderName(string path, string sharedMailBox, ExchangeService exchangeService);

        Folder GetSearchFolder(string path, ExchangeService service);
    }
}
