/*
 * Runs the built filter against a search folder through the mail service, passing the folder,
 * account, query and limit.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using UiPath.Mail.Contracts;

namespace UiPath.Mail.Exchange
{
    internal class ExchangeSearchFolderFilters : ExchangeBaseFilters
    {
        public ExchangeSearchFolderFilters(IMailService mailService, string selectedAccount, string folderName) : 
            base(mailService, selectedAccount, folderName)
        {
        }

        /// <summary>
        /// The query is built fresh each time enumeration starts, and the call cannot be cancelled.
        /// </summary>
        public override IEnumerator<MailMessage> GetEnumerator()
        {
            return _mailService.GetSearchFolderMessages(_folderName, _selectedAccount, GetFilterQuery(), _mailNumberLimit, CancellationToken.None).GetEnumerator();
        }
    }
}
