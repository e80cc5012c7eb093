/*
 * Contract for Exchange mail operations on a caller-supplied ExchangeService: locating folders,
 * listing, moving, deleting and sending messages, creating drafts and saving attachments. Messages
 * travel as System.Net.Mail.MailMessage rather than as Exchange items. Folder-aware calls take an
 * IEmailFolderService plus a shared mailbox name to resolve paths, and the message listing and
 * attachment saving calls accept a CancellationToken so long transfers can be stopped.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Collections.Generic;
using System.Threading;
using MailMessage = System.Net.Mail.MailMessage;

namespace UiPath.Mail
{
    internal interface IExchangeMailService
    {
        Folder GetEmailFolderFromPath(ExchangeService service, IEmailFolderService folderService, string path, string sharedMailbox);

        void DeleteMail(ExchangeService service, MailMessage mailMessage, DeleteMode deleteMode);

        MailMessage MoveMessageToFolder(ExchangeService service, IEmailFolderService folderService, MailMessage mailMessage, string folderPath, string sharedMailbox);


        void SendMail(ExchangeService service, MailMessage mailMessage, Receiver receiver, string name, string from, string user, List<string> attachments, bool SaveCopy, bool IsDraft, bool IsBodyHtml);

        List <MailMessage> GetMessages(ExchangeService service, IEmailFolderService folderService, string fromFolder, string sharedMailbox, int count, bool htmlBody, bool saveAttachments, bool markAsRead, bool unreadMessages, CancellationToken ct);

        void CreateDraft(ExchangeService service, MailMessage mailMessage, Receiver receiver, bool htmlBody, string name, string from, string user);

        IEnumerable<string> SaveAttachments(ExchangeService exchangeService, string folderPath, MailMessage mailMessage, CancellationToken ct);
    }
}
