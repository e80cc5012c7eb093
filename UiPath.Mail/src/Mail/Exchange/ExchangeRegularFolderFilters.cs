/*
 * Runs the built filter against a regular folder by passing the folder, account, query and limit
 * to the mail service's folder search.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using UiPath.Mail.Contracts;

namespace UiPath.Mail.Exchange
{
    internal class ExchangeRegularFolderFilters :ExchangeBaseFilters
    {
        public ExchangeRegularFolderFilters(IMailService mailService, string selectedAccount, string folderName)
            : base(mailService, selectedAccount, folderName)
        {
        }

        /// <summary>
        /// Each enumeration rebuilds the query and calls the service again, with no way to cancel.
        /// </summary>
        public override IEnumerator<MailMessage> GetEnumerator()
        {
            return _mailService.GetFolderFilteredMessages(_folderName, _selectedAccount, GetFilterQuery(), _mailNumberLimit, CancellationToken.None).GetEnumerator();
        }
    }
}
