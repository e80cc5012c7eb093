/*
 * Carries out Exchange mail operations on System.Net.Mail MailMessage objects: drafting, sending,
 * reading, moving, deleting and saving attachments. Messages read from Exchange are turned into
 * MailMessage by ExchangeMailUtil, which stores the Exchange item id in a "Uid" header. Deleting,
 * moving and server-side attachment saving rebind the item from that header, so they need a
 * message carrying it. Folder paths go through GetEmailFolderFromPath, which tries a well-known
 * folder name before a backslash-separated display-name path. Loops over items or attachments
 * collect per-item failures and raise them together as one AggregateException at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Properties;
using System.IO;

namespace UiPath.Mail
{
    internal class ExchangeMailService : IExchangeMailService
    {
        private readonly ExchangeMailUtil _exchangeMailUtil = new ExchangeMailUtil();

        /// <summary>
        /// Builds the draft by hand rather than with ExchangeMailBuilder. A from address of only
        /// whitespace is replaced by user, while a name of only whitespace is kept.
        /// </summary>
        public void CreateDraft(ExchangeService service, MailMessage mailMessage, Receiver receiver, bool htmlBody, string name, string from,
            string user)
        {
            var exchangeMessage = new EmailMessage(service);

            if (string.IsNullOrEmpty(name))
            {
                //Use login user's username as sender name if not specificed
                name = user;
            }

            exchangeMessage.From = string.IsNullOrWhiteSpace(from)
                ? new EmailAddress(name, user)
                : new EmailAddress(name, from);

            foreach (var address in receiver.To.EmptyIfNull())
                exchangeMessage.ToRecipients.Add(new EmailAddress(address));

            foreach (var address in receiver.CC.EmptyIfNull())
                exchangeMessage.CcRecipients.Add(new EmailAddress(address));

            foreach (var address in receiver.BCC.EmptyIfNull())
                exchangeMessage.BccRecipients.Add(new EmailAddress(address));

            var bodyType = htmlBody ? BodyType.HTML : BodyType.Text;
            exchangeMessage.Body = new MessageBody(bodyType, mailMessage.Body);
            exchangeMessage.Subject = mailMessage.Subject;

            // Stream attachments are copied into bytes under their Name; the others are attached
            // from the file path held in their Name.
            if (mailMessage.Attachments != null)
            {
                foreach (var attachment in mailMessage.Attachments)
                {
                    if (attachment.ContentStream != null)
                    {
                        byte[] bytes;
                        using (var ms = new MemoryStream())
                        {
                            attachment.ContentStream.CopyTo(ms);
                            bytes = ms.ToArray();
                        }
                        exchangeMessage.Attachments.AddFileAttachment(attachment.Name, bytes);
                    }
                    else
                        exchangeMessage.Attachments.AddFileAttachment(attachment.Name);
                }
            }

            // Saving to Drafts stores the message on the server without sending it.
            exchangeMessage.Save(WellKnownFolderName.Drafts);
        }

        public void DeleteMail(ExchangeService service, MailMessage mailMessage, DeleteMode deleteMode)
        {
            ItemId itemId;
            try
            {
                // The id comes from the "Uid" header that ExchangeMailUtil writes. Any failure
                // while building it is reported as InvalidMailMsg.
                itemId = new ItemId(mailMessage.Headers["Uid"]);
            }
            catch
            {
                throw new ExchangeException(UiPath_Mail.InvalidMailMsg);
            }

            var message = EmailMessage.Bind(service, itemId);

            if (message != null)
            {
                // deleteMode chooses among the EWS DeleteMode options: hard delete, soft delete,
                // or move to Deleted Items.
                message.Delete(deleteMode);
            }
        }


        /// <summary>
        /// Get the folder from the given path.
        /// </summary>
        /// <param name="path">The path of the folder.
        /// Represents a chain of subfolders separated by a backslash.
        /// Folders can be specified by their display name or as a WellKnownFolderName.</param>
        public Folder GetEmailFolderFromPath(ExchangeService service, IEmailFolderService folderService, string path, string sharedMailbox)
        {
            if (path == null)
                throw new ArgumentNullException(UiPath_Mail.NullFolderPath);

            // FromWellKnownFolderName returns null for anything that is not a single well-known
            // name. For example, "Inbox" binds directly, but "Inbox\Reports" falls through to
            // FromPath.
            var folder = folderService.FromWellKnownFolderName(path, sharedMailbox, service)
                ??
                folderService.FromPath(path, sharedMailbox, service);

            return folder;
        }

        public List<MailMessage> GetMessages(ExchangeService service, IEmailFolderService folderService, string fromFolder,
         string sharedMailbox, int count, bool htmlBody, bool saveAttachments, bool markAsRead, bool unreadMessages,
         CancellationToken cancellationToken)
        {
            var messages = new List<MailMessage>();

            var folder = GetEmailFolderFromPath(service, folderService, fromFolder, sharedMailbox);
            // A count of zero means no limit, so the view asks for up to int.MaxValue items.
            if (count == 0)
                count = int.MaxValue;

            var view = new ItemView(count);
            // The count limits the items found, not the items returned. With count 10 and
            // unreadMessages set, read items among those 10 are skipped, so fewer than 10 may come
            // back.
            var findResults = folder.FindItems(view);

            // Each item is rebound with first-class properties so that its body arrives in the
            // requested HTML or text form.
            var prop = new PropertySet(BasePropertySet.FirstClassProperties)
            {
                RequestedBodyType = (htmlBody ? BodyType.HTML : BodyType.Text)
            };

            var errors = new List<Exception>();
            if (findResults != null)
            {
                foreach (var item in findResults)
                {
                    // Cancellation stops the loop and returns the messages gathered so far, unless
                    // an earlier item failed.
                    if (cancellationToken.IsCancellationRequested)
                        break;

                    try
                    {
                        var exchangeMessage = EmailMessage.Bind(service, item.Id, prop);

                        if (unreadMessages && exchangeMessage.IsRead)
                            continue;

                        if (markAsRead)
                        {
                            exchangeMessage.IsRead = true;
                            // The change is written to the server before conversion, so the
                            // returned IsRead header reads True.
                            exchangeMessage.Update(ConflictResolutionMode.AutoResolve);
                        }

                        if (saveAttachments && exchangeMessage.Attachments.Count > 0)
                        {
                            foreach (var attachment in exchangeMessage.Attachments)
                            {
                                // Loading fetches the attachment content, which the conversion
                                // copies when saveAttachments is set.
                                attachment.Load();
                            }
                        }

                        var message = _exchangeMailUtil.ConvertToMailMessage(exchangeMessage, saveAttachments);
                        messages.Add(message);
                    }
                    catch (Exception ex)
                    {
                        // A failing item is recorded, and the loop moves on to the next one.
                        errors.Add(ex);
                    }
                }
            }

            // Any recorded failure discards all converted messages and throws the failures
            // together.
            if (errors.Count > 0)
                throw new AggregateException(errors);

            return messages;
        }

        public MailMessage MoveMessageToFolder(ExchangeService service, IEmailFolderService folderService, MailMessage mailMessage, string folderPath, string sharedMailbox)
        {
            ItemId itemId;
            try
            {
                itemId = new ItemId(mailMessage.Headers["Uid"]);
            }
            catch
            {
                throw new ExchangeException(UiPath_Mail.InvalidMailMsg);
            }

            // The message is bound before the target folder is resolved, so a bad id fails before
            // any folder lookup.
            var message = EmailMessage.Bind(service, itemId);

            var folder = GetEmailFolderFromPath(service, folderService, folderPath, sharedMailbox);

            // The moved item has a new id, so it is bound again for the "Uid" header. A move
            // across mailboxes returns no item, and the message keeps its old id.
            var moved = message.Move(folder.Id);
            if (moved != null)
                message = EmailMessage.Bind(service, moved.Id);

            return _exchangeMailUtil.ConvertToMailMessage(message);
        }

        public IEnumerable<string> SaveAttachments(ExchangeService exchangeService, string folderPath, MailMessage mailMessage, CancellationToken ct)
        {
            // An empty folderPath means the process's current directory. A missing folder is
            // created, including its parents.
            if (string.IsNullOrEmpty(folderPath))
                folderPath = Directory.GetCurrentDirectory();

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            // used for exceptions
            var errors = new List<Exception>();

            var localFiles = new List<string>();
            //Use MailMessage as input
            if (mailMessage.Attachments.Count > 0)
            {
                foreach (var attachment in mailMessage.Attachments)
                {
                    try
                    {
                        if (ct.IsCancellationRequested)
                            break;

                        var filePath = attachment.Name;
                        if (!string.IsNullOrEmpty(folderPath))
                            filePath = CombineAttachmentPath(folderPath, attachment.Name);
                        // FileMode.Create replaces an existing file, so when two attachments share
                        // a name, the later one is kept.
                        using (var stream = File.Open(filePath, FileMode.Create, FileAccess.Write))
                            attachment.ContentStream.CopyTo(stream);
                        localFiles.Add(filePath);
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }
                }

                if (errors.Count > 0)
                    throw new AggregateException(errors);

                return localFiles;
            }

            // otherwise load the attachments from the server
            else
            {
                errors = new List<Exception>();
                // The item is rebound by the Uid header to reach its server-side attachments.
                var itemId = new ItemId(mailMessage.Headers["Uid"]);
                var message = EmailMessage.Bind(exchangeService, itemId);

                if (message?.Attachments.Count > 0)
                {
                    foreach (var attachment in message.Attachments)
                    {
                        try
                        {
                            if (ct.IsCancellationRequested)
                                break;
                            // Load fetches the content. Attachments that are not FileAttachment,
                            // such as attached items, are loaded but not written, and so are those
                            // with no name or no content.
                            attachment.Load();
                            if (!string.IsNullOrEmpty(folderPath))
                                if (attachment is FileAttachment fileAttachment)
                                {
                                    if (!string.IsNullOrEmpty(fileAttachment.Name) && fileAttachment.Content != null)
                                    {
                                        var filePath = CombineAttachmentPath(folderPath, attachment.Name);
                                        File.WriteAllBytes(filePath, fileAttachment.Content);
                                        localFiles.Add(filePath);
                                    }
                                }
                        }
                        catch (Exception ex)
                        {
                            errors.Add(ex);
                        }
                    }
                }
                if (errors.Count > 0)
                    throw new AggregateException(errors);

                return localFiles;
            }
        }

        /// <summary>
        /// Rejects names that resolve outside folderPath. With folderPath C:\out, "..\x.txt"
        /// resolves to C:\x.txt, which does not start with C:\out\, so it throws IOException. The
        /// separator is appended first so that C:\out2\x.txt is not taken as inside C:\out. The
        /// combined path is returned unresolved.
        /// </summary>
        private static string CombineAttachmentPath(string folderPath, string attachmentName)
        {
            var filePath = Path.Combine(folderPath, attachmentName);
            var basePath = Path.GetFullPath(folderPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(filePath);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException(string.Format("The attachment name '{0}' does not resolve to a file inside '{1}'.", attachmentName, folderPath));
            return filePath;
        }

        public void SendMail(ExchangeService service,
            MailMessage mailMessage, Receiver receiver, string name, string from, string user, List<string> attachments, bool SaveCopy,
            bool IsDraft, bool IsBodyHtml)
        {
            // The builder applies the sender fallbacks and adds the stream attachments from
            // mailMessage before the extra file paths.
            var builder = new ExchangeMailBuilder(service);
            builder.WithFromAddress(from, name, user)
                .WithReceiver(receiver)
                .WithSubject(mailMessage.Subject);

            builder.WithBody(mailMessage.Body, IsBodyHtml)
                .WithAttachments(mailMessage.Attachments)
                .WithAttachments(attachments);

            var exchangeMessage = builder
                .Build();

            // IsDraft wins over SaveCopy: a draft is only saved, never sent. SendAndSaveCopy also
            // keeps a copy in Sent Items, while Send does not.
            if (IsDraft)
                exchangeMessage.Save(WellKnownFolderName.Drafts);
            else if (SaveCopy)
                exchangeMessage.SendAndSaveCopy();
            else
                exchangeMessage.Send();
        }

    }
}
