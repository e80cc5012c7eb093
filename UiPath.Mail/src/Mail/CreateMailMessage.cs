/*
 * Builds the System.Net.Mail message in one pass: unmapped headers first, then addresses, subject,
 * body and priority, and finally attachments decoded into memory streams. IsMappedHeader picks the
 * headers to skip, and First, AddAll and ToMailAddress convert mailbox lists. No state is kept
 * between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using MimeKit;

namespace UiPath.Mail
{
    /// <summary>
    /// Turns a MimeKit message into a System.Net.Mail message: addresses, subject, body (HTML when
    /// there is one, else text), attachments (parts marked as attachments and embedded messages, such
    /// as a forwarded original), priority and the remaining headers, so headers such as Uid and
    /// Folder stamped by the IMAP methods survive.
    /// </summary>
    internal static class CreateMailMessage
    {
        public static MailMessage CreateMailMessageFromMimeMessage(MimeMessage mimeMessage)
        {
            var mailMessage = new MailMessage();

            // A field that occurs twice, such as two Received lines, is added under the same name
            // each time, and NameValueCollection joins the values with a comma.
            foreach (var header in mimeMessage.Headers)
            {
                if (!IsMappedHeader(header.Id))
                {
                    mailMessage.Headers.Add(header.Field, header.Value);
                }
            }

            // Only the first mailbox becomes From; an empty list leaves From unset.
            var from = First(mimeMessage.From);
            if (from != null)
            {
                mailMessage.From = from;
            }
            if (mimeMessage.Sender != null)
            {
                mailMessage.Sender = ToMailAddress(mimeMessage.Sender);
            }
            AddAll(mimeMessage.To, mailMessage.To);
            AddAll(mimeMessage.Cc, mailMessage.CC);
            AddAll(mimeMessage.Bcc, mailMessage.Bcc);
            AddAll(mimeMessage.ReplyTo, mailMessage.ReplyToList);

            mailMessage.Subject = mimeMessage.Subject;
            // When both bodies exist, the text body is dropped; with neither, Body is null.
            if (mimeMessage.HtmlBody != null)
            {
                mailMessage.Body = mimeMessage.HtmlBody;
                mailMessage.IsBodyHtml = true;
            }
            else
            {
                mailMessage.Body = mimeMessage.TextBody;
            }

            // Normal and any other importance keep the default Normal priority.
            switch (mimeMessage.Importance)
            {
                case MessageImportance.High:
                    mailMessage.Priority = MailPriority.High;
                    break;
                case MessageImportance.Low:
                    mailMessage.Priority = MailPriority.Low;
                    break;
            }

            // Every embedded message becomes an attachment, even one not marked as an attachment.
            foreach (var entity in mimeMessage.BodyParts.Where(p => p.IsAttachment || p is MessagePart))
            {
                var stream = new MemoryStream();
                string name;
                // With no file name in Content-Disposition, the name comes from the subject:
                // "Invoice" gives "Invoice.eml", and no subject gives "message.eml".
                if (entity is MessagePart messagePart)
                {
                    messagePart.Message.WriteTo(stream);
                    name = entity.ContentDisposition?.FileName ?? (messagePart.Message.Subject ?? "message") + ".eml";
                }
                else
                {
                    var part = (MimePart)entity;
                    // DecodeTo removes the transfer encoding, such as base64, so the stream holds
                    // the raw bytes.
                    part.Content.DecodeTo(stream);
                    name = part.FileName;
                }
                // Rewound so the attachment reads from the start; otherwise it would read nothing.
                stream.Position = 0;
                var attachment = new Attachment(stream, name, entity.ContentType.MimeType);
                attachment.ContentDisposition.FileName = name;
                mailMessage.Attachments.Add(attachment);
            }

            // The memory streams belong to the attachments, and disposing the message disposes
            // them.
            return mailMessage;
        }

        /// <summary>
        /// Headers that the message holds as properties, or that describe the MIME body, are not
        /// copied into the header collection.
        /// </summary>
        private static bool IsMappedHeader(HeaderId id)
        {
            // Importance and Date are not listed, so they are kept as raw headers too.
            switch (id)
            {
                case HeaderId.From:
                case HeaderId.Sender:
                case HeaderId.To:
                case HeaderId.Cc:
                case HeaderId.Bcc:
                case HeaderId.ReplyTo:
                case HeaderId.Subject:
                case HeaderId.MimeVersion:
                case HeaderId.ContentType:
                case HeaderId.ContentTransferEncoding:
                case HeaderId.ContentDisposition:
                case HeaderId.ContentId:
                case HeaderId.ContentDescription:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The loop returns on its first pass, so this is the first mailbox or null.
        /// </summary>
        private static MailAddress First(InternetAddressList list)
        {
            foreach (var mailbox in list.Mailboxes)
            {
                return ToMailAddress(mailbox);
            }
            return null;
        }

        private static void AddAll(InternetAddressList source, MailAddressCollection target)
        {
            foreach (var mailbox in source.Mailboxes)
            {
                target.Add(ToMailAddress(mailbox));
            }
        }

        /// <summary>
        /// An address that MailAddress cannot parse throws here and ends the whole conversion.
        /// </summary>
        private static MailAddress ToMailAddress(MailboxAddress mailbox)
        {
            return new MailAddress(mailbox.Address, mailbox.Name);
        }
    }
}
