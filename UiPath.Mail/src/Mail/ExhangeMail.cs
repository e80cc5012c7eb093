/*
 * Converts between Exchange Web Services items and System.Net.Mail messages, and acts on mailbox
 * items: it builds a MailMessage from an EmailMessage, resolves a folder path, deletes or moves a
 * message, and sends or drafts a new one. The "Uid" header links these methods: the conversion
 * stores the item's unique id there, and the delete and move methods read it back to bind the same
 * server item. Moving resolves the target through the folder lookup and then converts the moved
 * item. Sending reads only subject, body and attachments from the MailMessage; sender and
 * recipients come from the other arguments.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using UiPath.Mail.Properties;
using System;
using Attachment = Microsoft.Exchange.WebServices.Data.Attachment;
using MAttchment = System.Net.Mail.Attachment;

namespace UiPath.Mail
{
    public class ExhangeMail
    {
        /// <summary>
        /// Priority and body failures are only traced. Header, address and attachment failures are
        /// rethrown as ExchangeException. Attachments are loaded only when saveAttachments is true.
        /// </summary>
        public static MailMessage CreateMailMessageFromEmailMessage(EmailMessage emailMessage,
            bool saveAttachments = false)
        {
            var mm = new MailMessage();

            // Normal stays when importance is Normal, or when reading Importance throws, because
            // that failure is only traced.
            mm.Priority = MailPriority.Normal;
            try
            {
                if (emailMessage.Importance == Importance.High)
                {
                    mm.Priority = MailPriority.High;
                }
                if (emailMessage.Importance == Importance.Low)
                {
                    mm.Priority = MailPriority.Low;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning(ex.ToString());
            }

            try
            {
                // The unique id is kept so DeleteMail and MoveMessageToFolder can rebuild an
                // ItemId from this header and bind the same server item.
                mm.Headers.Add("Uid", emailMessage.Id.UniqueId);
                // The dates and the read flag are stored as strings in the current culture's
                // default format, so readers of these headers must parse them the same way.
                mm.Headers["DateCreated"] = emailMessage.DateTimeCreated.ToString();
                mm.Headers["DateRecieved"] = emailMessage.DateTimeReceived.ToString();
                mm.Headers["Date"] = emailMessage.DateTimeSent.ToString();
                mm.Headers["IsRead"] = emailMessage.IsRead.ToString();

                //Sender
                mm.From = new MailAddress(emailMessage.From.Address, emailMessage.From.Name);

                //Subject.
                mm.Subject = emailMessage.Subject;

                // Sender may be null and is skipped; From is dereferenced directly, so a missing
                // From throws and ends up in the ExchangeException below.
                if (emailMessage.Sender != null)
                {
                    mm.Sender = new MailAddress(emailMessage.Sender.Address, emailMessage.Sender.Name);
                }

                // An address that MailAddress rejects aborts the whole conversion through the
                // catch below.
                foreach (var item in emailMessage.ToRecipients)
                {
                    mm.To.Add(new MailAddress(item.Address, item.Name));
                }

                foreach (var item in emailMessage.CcRecipients)
                {
                    mm.CC.Add(new MailAddress(item.Address, item.Name));
                }

                foreach (var item in emailMessage.BccRecipients)
                {
                    mm.Bcc.Add(new MailAddress(item.Address, item.Name));
                }

                foreach (var item in emailMessage.ReplyTo)
                {
                    mm.ReplyToList.Add(new MailAddress(item.Address, item.Name));
                }
            }
            catch (Exception ex)
            {
                throw new ExchangeException(ex);
            }
            //body
            try
            {
                // Any body type other than HTML leaves the message as plain text.
                mm.IsBodyHtml = emailMessage.Body.BodyType == BodyType.HTML;
                mm.Body = emailMessage.Body.Text;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning(ex.ToString());
            }

            //attachments
            try
            {
                if (emailMessage.Attachments.Count > 0 & saveAttachments)
                {
                    foreach (var mailAttachment in emailMessage.Attachments)
                    {
                        // A failure on one attachment is traced and the loop moves on, so the
                        // result may hold only some attachments; only errors from the collection
                        // itself reach the outer catch.
                        try
                        {
                            System.Net.Mail.Attachment att = null;
                            string attachmentName = null;
                            if (mailAttachment is FileAttachment)
                            {
                                var attachment = mailAttachment as FileAttachment;
                                // An attachment with an empty name or no content after loading is
                                // skipped without a trace.
                                attachment.Load();

                                if (!String.IsNullOrEmpty(attachment.Name) && attachment.Content != null)
                                {
                                    att = new MAttchment(new MemoryStream(attachment.Content), attachment.Name,
                                        attachment.ContentType);
                                    attachmentName = attachment.Name;
                                }
                            }
                            if (mailAttachment is ItemAttachment)
                            {
                                var attachment = mailAttachment as ItemAttachment;
                                // Only the MIME content of the attached item is requested, and it
                                // is attached as a message file, so an item named "Report" becomes
                                // "Report.eml".
                                attachment.Load(new PropertySet(ItemSchema.MimeContent));
                                if (!String.IsNullOrEmpty(attachment.Name) && attachment.Item.MimeContent != null)
                                {

                                    var stream = new MemoryStream(attachment.Item.MimeContent.Content);
                                    attachmentName = attachment.Name + ".eml";
                                    att = new MAttchment(stream, attachmentName, attachment.ContentType);

                                }
                            }

                            // att stays null when neither branch produced content, for example for
                            // an attachment of another type.
                            if (att != null)
                            {
                                att.Name = attachmentName;
                                mm.Attachments.Add(att);
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceWarning(ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ExchangeException(ex);
            }
            return mm;
        }

        public static Folder GetEmailFolderFromPath(string path, string sharedMailbox, ExchangeService service)
        {
            if (path == null) throw new ArgumentNullException(UiPath_Mail.NullFolderPath);

            WellKnownFolderName wellKnownFolderName;
            // Only this direct bind is wrapped in ExchangeException; errors from binding the root
            // or from the searches below surface unwrapped.
            try
            {
                // Numeric text such as "2024" is a folder name, not an enum value.
                if (!int.TryParse(path, out _) && Enum.TryParse(path, true, out wellKnownFolderName))
                {
                    // A blank shared mailbox means the service's own mailbox; the enum match
                    // ignores case, so "inbox" binds the Inbox.
                    if (string.IsNullOrWhiteSpace(sharedMailbox))
                        return Folder.Bind(service, new FolderId(wellKnownFolderName), new PropertySet(BasePropertySet.FirstClassProperties));
                    else
                    {
                        Mailbox mailbox = new Mailbox(sharedMailbox);
                        return Folder.Bind(service, new FolderId(wellKnownFolderName, mailbox), new PropertySet(BasePropertySet.FirstClassProperties));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ExchangeException(ex);
            }
            Folder folder = null;
            // A path such as "Projects\Archive" is looked up as "Projects", then "Archive" under
            // the folder found for it; since the whole string must parse as a well-known name,
            // "Inbox\Sub" is searched by display name from the root.
            string[] folderPath = path.Split(new char[] { '\\' });
            Folder currentFolder = null;
            if (string.IsNullOrWhiteSpace(sharedMailbox))
                currentFolder = Folder.Bind(service, new FolderId(WellKnownFolderName.MsgFolderRoot), new PropertySet(BasePropertySet.FirstClassProperties));
            else
            {
                Mailbox mailbox = new Mailbox(sharedMailbox);
                currentFolder = Folder.Bind(service, new FolderId(WellKnownFolderName.MsgFolderRoot, mailbox), new PropertySet(BasePropertySet.FirstClassProperties));
            }

            // Deep traversal matches descendants at any depth, not only direct children. Each
            // search returns at most 50 folders per page, and the pages are read until a match.
            FolderView view = new FolderView(50);
            view.Traversal = FolderTraversal.Deep;
            // Each segment resets the match and the page offset; a segment that is not found stops
            // the walk with folder null, which leads to FolderNotFound.
            for (int index = 0; index < folderPath.Length; ++index)
            {
                folder = null;
                view.Offset = 0;
                FindFoldersResults results;
                do
                {
                    results = currentFolder.FindFolders(view);
                    foreach (Folder subfolder in results.Folders)
                    {
                        // Names match ignoring case under the invariant culture, and the first
                        // match in server order wins.
                        if (string.Equals(subfolder.DisplayName, folderPath[index], StringComparison.InvariantCultureIgnoreCase))
                        {
                            var subfoldeId = subfolder.Id;
                            currentFolder = subfolder;
                            folder = currentFolder;
                            // This break leaves only the foreach; the check below then leaves the
                            // paging loop.
                            break;
                        }
                    }
                    // Paging stops on a match or when the server reports no next offset; otherwise
                    // the next page starts at that offset.
                    if (folder != null || !results.NextPageOffset.HasValue) break;
                    view.Offset = results.NextPageOffset.Value;
                } while (results.MoreAvailable);
                if (folder == null) break;
            }
            if (folder == null) throw new ExchangeException(UiPath_Mail.FolderNotFound);
            return folder;
        }

        public static void DeleteMail(MailMessage mailMessage, DeleteMode deleteMode, ExchangeService service)
        {
            ItemId itemid;
            try
            {
                // Any failure building the id from the Uid header is reported as an invalid
                // message, while bind and delete errors pass through unchanged.
                itemid = new ItemId(mailMessage.Headers["Uid"]);
            }
            catch
            {
                throw new ExchangeException(UiPath_Mail.InvalidMailMsg);
            }

            var email = EmailMessage.Bind(service, itemid);

            if (email != null)
            {
                // deleteMode chooses between moving to Deleted Items, a soft delete and a hard
                // delete.
                email.Delete(deleteMode);
            }
        }

        public static MailMessage MoveMessageToFolder(MailMessage mailMessage, string folderPath, string sharedMailbox,
          ExchangeService service)
        {
            ItemId itemid;
            try
            {
                itemid = new ItemId(mailMessage.Headers["Uid"]);
            }
            catch
            {
                throw new ExchangeException(UiPath_Mail.InvalidMailMsg);
            }

            // The item is bound before the folder is resolved, so a bad id fails before any folder
            // search.
            var email = EmailMessage.Bind(service, itemid);
            var folder = GetEmailFolderFromPath(folderPath, sharedMailbox, service);
            // The moved item has a new id; a move across mailboxes returns no item.
            var moved = email.Move(folder.Id);
            if (moved != null)
                email = EmailMessage.Bind(service, moved.Id);
            // The result has no attachments, since saveAttachments keeps its default; with no
            // moved item it describes the item as bound before the move.
            return CreateMailMessageFromEmailMessage(email);
        }

        public static void SendExchangeMail(MailMessage mailMessage, Receiver receiver, string name, string from, string user,
               List<string> attachments, bool SaveCopy, bool IsDraft, bool IsBodyHtml, ExchangeService service)
        {
            var email = new EmailMessage(service);

            // With no display name the user string also serves as the name; a blank from sends as
            // the user, so user must hold an address.
            if (String.IsNullOrEmpty(name))
            {
                name = user;
            }

            var senderEmailAddress = string.IsNullOrWhiteSpace(from) ?
                                        new EmailAddress(name, user) :
                                        new EmailAddress(name, from);

            email.From = senderEmailAddress;

            // Null recipient lists count as empty, and each entry becomes an address with no
            // display name.
            foreach (string item in receiver.To.EmptyIfNull())
                email.ToRecipients.Add(new EmailAddress(item));

            foreach (string item in receiver.CC.EmptyIfNull())
                email.CcRecipients.Add(new EmailAddress(item));

            foreach (string item in receiver.BCC.EmptyIfNull())
                email.BccRecipients.Add(new EmailAddress(item));

            email.Subject = mailMessage.Subject;

            // The body type follows the IsBodyHtml argument, not the MailMessage's own flag.
            BodyType bodyType = IsBodyHtml ? BodyType.HTML : BodyType.Text;

            email.Body = new MessageBody(bodyType, mailMessage.Body);

            if (mailMessage.Attachments != null)
            {
                foreach (var attach in mailMessage.Attachments)
                {
                    // A stream-backed attachment is copied from its current position to the end
                    // into bytes; one without a stream is added with its Name used as a file path.
                    if (attach.ContentStream != null)
                    {
                        byte[] attachBytes;
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            attach.ContentStream.CopyTo(memoryStream);
                            attachBytes = memoryStream.ToArray();
                        }
                        email.Attachments.AddFileAttachment(attach.Name, attachBytes);
                    }

                    else
                        email.Attachments.AddFileAttachment(attach.Name);
                }
            }

            // These entries are file paths, added after the MailMessage's own attachments.
            if (attachments != null)
            {
                foreach (var filepath in attachments)
                    email.Attachments.AddFileAttachment(filepath);
            }
            // IsDraft wins over SaveCopy: a draft is saved to Drafts and not sent; otherwise
            // SendAndSaveCopy keeps a copy in Sent Items and Send keeps none.
            if (IsDraft)
            {
                email.Save(WellKnownFolderName.Drafts);
            }
            else if (SaveCopy)
            {
                email.SendAndSaveCopy();
            }
            else
            {
                email.Send();
            }
        }
    }
}
