/*
 * Sends mail over SMTP and reads, moves and searches mail over POP3 and IMAP, converting between
 * System.Net.Mail.MailMessage and MimeKit's MimeMessage. Each public method builds its own client
 * through MailServiceFactory inside a using block, passing server, port, credentials, a socket
 * option and a timeout, so no connection state is shared between calls. Sending fills in a
 * MailMessage, or a new forward that embeds the original, converts it to MIME and hands it to a
 * private overload that decides whether to authenticate. The IMAP read and search methods stamp
 * each returned message with Uid and Folder headers, and MoveIMAPMailToFolder reads those headers
 * back to find the message on the server.
 */
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading;
using MimeKit;
using UiPath.Mail.Properties;
using NetworkCredential = System.Net.NetworkCredential;

namespace UiPath.Mail
{
    public static class MailServiceMethods
    {
        #region Send Methods

        /// <summary>
        /// Sends an SMTP email to one or several recipients according to parameters
        /// </summary>
        /// <param name="body">Content of the mail</param>
        /// <param name="userSettings">Credentials</param>
        /// <param name="receiver">Recipient Email</param>
        /// <param name="serverSettings">SMTP Server and Port and timeout</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public static void SendSMTPMail(
            MailMessage mailMessage,
            UserSettings userSettings,
            Receiver receiver,
            ServerSettings serverSettings,
            SecureSocketEncryption SecureConnection,
            List<string> attachments,
            CancellationToken cancellationToken, bool isNewMessage, string body)
        {
            // Keeps the caller's message, because in forward mode the local variable is replaced
            // and the original is embedded whole further down.
            MailMessage originalMessage = mailMessage;

            // isNewMessage false means forward mode: a new message carries the given body, and the
            // subject is taken from the original.
            if (!isNewMessage)
            {
                mailMessage = new MailMessage();
                mailMessage.Body = body;
                // The check ignores case, so "fw: report" is kept as it is while "Report" becomes
                // "FW: Report".
                if (!originalMessage.Subject.StartsWith("FW:", StringComparison.OrdinalIgnoreCase))
                {
                    mailMessage.Subject = "FW: " + originalMessage.Subject;
                }
                else
                {
                    mailMessage.Subject = originalMessage.Subject;
                }
            }
            // The sender address is From when it has non-whitespace text, else Email; Name is the
            // display name in both cases.
            mailMessage.From = new MailAddress(string.IsNullOrWhiteSpace(userSettings.From) ? userSettings.Email : userSettings.From, userSettings.Name);

            // To, CC and BCC are iterated without a null check, so each must be a collection,
            // though any of them may be empty.
            foreach (var to in receiver.To)
            {
                mailMessage.To.Add(to);
            }

            foreach (var cc in receiver.CC)
            {
                mailMessage.CC.Add(cc);
            }

            foreach (var bcc in receiver.BCC)
            {
                mailMessage.Bcc.Add(bcc);
            }

            // A null list means no attachments; each entry is a file name handed to the Attachment
            // constructor.
            if (attachments != null)
            {
                foreach (var attachment in attachments)
                {
                    mailMessage.Attachments.Add(new Attachment(attachment));
                }
            }

            // The MimeMessage created here is replaced at once by the converted message on the
            // next statement.
            MimeMessage mimemessage = new MimeMessage();
            // first we create a mimemessage with the body and subject, etc and attachments
            mimemessage = MimeMessage.CreateFromMailMessage(mailMessage);

            // In forward mode the converted original becomes a message/rfc822 part placed after
            // the new body inside a multipart/mixed, so the recipient gets the new text followed
            // by the full original with its headers.
            if (!isNewMessage)
            {
                // then we add to the original message, the .eml HTML format (with headers) to not loose it
                var forwardMessage = MimeMessage.CreateFromMailMessage(originalMessage);
                var embedded = new MessagePart { Message = forwardMessage };
                var forward = new Multipart("mixed") { mimemessage.Body, embedded };

                // then we replace the current body of the original message with the attachments and resulted body
                mimemessage.Body = forward;
            }


            // ContentDisposition name property has a newline character at the end with MailKit 1.23 (causing mails to be dropped serverside)
            // Use -name=filename filename instead of -name="filename"
            foreach (MimePart a in mimemessage.Attachments)
            {
                // The filename parameter uses RFC 2047 encoded words, so a non-ASCII file name is
                // written as an encoded word rather than split into RFC 2231 continuations.
                var param = new Parameter("filename", a.FileName);
                param.EncodingMethod = ParameterEncodingMethod.Rfc2047;
                a.ContentDisposition.Parameters.Add(param);
            }
            // With no credentials the send is tried anonymously first; only if the server answers
            // with ServiceNotAuthenticatedException is it repeated with authenticateFirst set,
            // using the same settings.
            if (userSettings.Email.IsNullOrEmpty() && userSettings.Password.IsNullOrEmpty())
            {
                try
                {
                    SendSMTPMail(mimemessage, userSettings, serverSettings, SecureConnection, cancellationToken, false);
                }
                catch (ServiceNotAuthenticatedException)
                {
                    System.Diagnostics.Trace.TraceInformation("Send SMTP email was tried without authentication and failed. Will be retried with authentication");
                    SendSMTPMail(mimemessage, userSettings, serverSettings, SecureConnection, cancellationToken, true);
                }
            }
            else
            {
                // With credentials present the overload authenticates whenever the server
                // advertises authentication.
                SendSMTPMail(mimemessage, userSettings, serverSettings, SecureConnection, cancellationToken, true);
            }

            // The forward's own message holds the attachments' file streams.
            if (!isNewMessage)
            {
                // Only the locally built forward message is disposed; the caller's message is left
                // to the caller.
                mailMessage.Dispose();
            }
        }

        /// <summary>
        /// Opens one SMTP client per call, optionally authenticates and sends; the client is
        /// disposed when the using block ends, even when Send throws.
        /// </summary>
        private static void SendSMTPMail(
            MimeMessage mimemessage,
            UserSettings userSettings,
            ServerSettings serverSettings,
            SecureSocketEncryption SecureConnection,
            CancellationToken cancellationToken,
            bool authenticateFirst)
        {
            // The socket option is found by parsing the SecureSocketEncryption member name as a
            // SecureSocketOptions name, so both enums must share member names or Enum.Parse throws
            // ArgumentException.
            using (var client = MailServiceFactory.CreateSmtpClient(
                serverSettings.Server,
                serverSettings.Port.Value,
                userSettings.Email,
                userSettings.Password,
                (MailKit.Security.SecureSocketOptions)
                Enum.Parse(typeof(MailKit.Security.SecureSocketOptions), SecureConnection.ToString()),
                cancellationToken,
                serverSettings.Timeout.Value))
            {
                // Authentication needs both the server's advertised capability and
                // authenticateFirst; otherwise the message is sent without logging in.
                if (client.Capabilities.HasFlag(SmtpCapabilities.Authentication) && authenticateFirst)
                {
                    client.Authenticate(new NetworkCredential(userSettings.Email, userSettings.Password));
                }

                client.Send(mimemessage);
            }
        }
        #endregion

        #region Receive Methods

        /// <summary>
        /// Returns POP3 Messages according to parameters
        /// </summary>
        /// <param name="serverSettings">Pop3 server, port and timeout</param>
        /// <param name="userSettings">Credentials</param>
        /// <returns></returns>
        public static List<MailMessage> GetPOP3Messages(
            UserSettings userSettings,
            ServerSettings serverSettings,
            int top,
            SecureSocketEncryption SecureConnection,
            bool deleteMessages,
            CancellationToken cancellationToken)
        {
            List<MailMessage> messages = new List<MailMessage>();
            using (var client = MailServiceFactory.CreatePop3Client(
                serverSettings.Server,
                serverSettings.Port.Value,
                userSettings.Email,
                userSettings.Password,
                (MailKit.Security.SecureSocketOptions)
                Enum.Parse(typeof(MailKit.Security.SecureSocketOptions), SecureConnection.ToString()),
                cancellationToken,
                serverSettings.Timeout.Value))
            {
                try
                {
                    // top limits the fetch to the highest indexes. For example Count 10 and top 3
                    // give begin 7, so messages 9, 8 and 7 are read; top of zero or less, or Count
                    // not above top, reads every message.
                    int begin = 0;
                    if (top > 0 && client.Count > top)
                    {
                        begin = client.Count - top;
                    }

                    // The loop runs from the highest index down, so the returned list holds the
                    // newest messages first.
                    for (int i = client.Count - 1; i >= begin; i--)
                    {
                        // Any exception while fetching, converting or deleting one message is
                        // swallowed, so that message is missing from the result and the loop goes
                        // on with the next.
                        try
                        {
                            // Cancellation ends the loop quietly and returns the messages gathered
                            // so far instead of throwing.
                            if (cancellationToken.IsCancellationRequested)
                            {
                                break;
                            }

                            MailMessage message = CreateMailMessage.CreateMailMessageFromMimeMessage(client.GetMessage(i, cancellationToken));
                            messages.Add(message);
                            // A POP3 delete only marks the message; the server removes it when the
                            // session ends with QUIT, which Disconnect(true) sends.
                            if (deleteMessages)
                            {
                                client.DeleteMessage(i, cancellationToken);
                            }
                        }
                        catch { }
                    }
                }
                finally
                {
                    // Runs even when an exception escapes, so the QUIT that commits deletions is
                    // always attempted.
                    client.Disconnect(true);
                }
            }
            return messages;
        }

        /// <summary>
        /// Returns IMAP Messages according to parameters
        /// </summary>
        /// <param name="serverSettings">IMAP server, port and timeout</param>
        /// <param name="userSettings">Credentials</param>
        /// <returns></returns>
        public static List<MailMessage> GetIMAPMessages(
            UserSettings userSettings,
            ServerSettings serverSettings,
            int top,
            String mailfolder,
            SecureSocketEncryption SecureConnection,
            bool deleteMessages,
            bool onlyUnreadMessages, bool markAsRead,
            CancellationToken cancellationToken)
        {
            using (var client = MailServiceFactory.CreateImapClient(
                serverSettings.Server,
                serverSettings.Port.Value,
                userSettings.Email,
                userSettings.Password,
                (MailKit.Security.SecureSocketOptions)
                Enum.Parse(typeof(MailKit.Security.SecureSocketOptions), SecureConnection.ToString()),
                cancellationToken,
                serverSettings.Timeout.Value))
            {
                List<MailMessage> messages = new List<MailMessage>();
                // Inbox is the default folder; a non-null mailfolder replaces it by full name.
                MailKit.IMailFolder folder = client.Inbox;
                try
                {
                    if (mailfolder != null)
                    {
                        try
                        {
                            folder = client.GetFolder(mailfolder, cancellationToken);
                        }
                        catch (FolderNotFoundException e)
                        {
                            // A missing folder surfaces as ArgumentException with the localized
                            // InexistentFolder text, keeping the server error as the inner
                            // exception.
                            throw new ArgumentException(UiPath_Mail.InexistentFolder, e);
                        }
                    }
                    if (folder == null)
                    {
                        throw new ArgumentException(UiPath_Mail.InexistentFolder);
                    }
                    // Read-write access is required because the loop may set the Seen and Deleted
                    // flags.
                    folder.Open(MailKit.FolderAccess.ReadWrite, cancellationToken);
                    IList<UniqueId> uids = null;
                    // Only unread messages are matched when requested, otherwise every message in
                    // the folder.
                    if (onlyUnreadMessages)
                    {
                        uids = folder.Search(SearchQuery.NotSeen,cancellationToken);
                    }
                    else
                    {
                        uids = folder.Search(SearchQuery.All, cancellationToken);
                    }
                    // Same window as the POP3 reader, applied to the search result. For example 5
                    // UIDs with top 2 give begin 3, so uids[4] and uids[3] are fetched.
                    int begin = 0;
                    if (top > 0 && uids.Count() > top)
                    {
                        begin = uids.Count() - top;
                    }
                    for (int i = uids.Count() - 1; i >= begin; i--)
                    {
                        // Errors for a single message are swallowed and that message is skipped,
                        // including its flag changes.
                        try
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                break;
                            }

                            MimeMessage mm = folder.GetMessage(uids[i], cancellationToken);
                            // The UID and the folder's full name are written into headers so
                            // MoveIMAPMailToFolder can find this message again later.
                            mm.Headers[NonLocalizableResources.UidHeader] = uids[i].Id.ToString();
                            mm.Headers[NonLocalizableResources.FolderHeader] = folder.FullName;

                            MailMessage message = CreateMailMessage.CreateMailMessageFromMimeMessage(mm);
                            messages.Add(message);

                            // Seen and Deleted are set one after another, so a message can be both
                            // marked read and flagged for removal.
                            if (markAsRead)
                            {
                                folder.SetFlags(uids[i], MailKit.MessageFlags.Seen, true, cancellationToken);
                            }
                            if (deleteMessages)
                            {
                                folder.SetFlags(uids[i], MailKit.MessageFlags.Deleted, true, cancellationToken);
                            }
                        }
                        catch { }
                    }
                }
                finally
                {
                    if (folder.IsOpen)
                    {
                        // With deleteMessages the close expunges, so messages flagged Deleted are
                        // removed permanently here, even if an exception cut the loop short.
                        // Without it, flags set by other clients are left alone.
                        folder.Close(deleteMessages, cancellationToken);
                    }
                    // Disconnect runs after the folder is closed, so expunging happens before the
                    // session ends.
                    client.Disconnect(true, cancellationToken);
                }

                return messages;
            }
        }

        #endregion

        #region Move Messages
        /// <summary>
        /// Moves an IMAP mail to a Folder
        /// </summary>
        public static void MoveIMAPMailToFolder(
            UserSettings userSettings,
            ServerSettings serverSettings,
            string mailfolder,
            string fromFolder,
            MailMessage mailMessage,
            SecureSocketEncryption SecureConnection,
            CancellationToken cancellationToken)
        {
            // The timeout here is a fixed 30000 rather than the value from serverSettings.
            using (var client = MailServiceFactory.CreateImapClient(
                serverSettings.Server,
                serverSettings.Port.Value,
                userSettings.Email,
                userSettings.Password,
                (MailKit.Security.SecureSocketOptions)
                Enum.Parse(typeof(MailKit.Security.SecureSocketOptions), SecureConnection.ToString()),
                cancellationToken,
                30000))
            {
                // Without an explicit source folder, the Folder header written by the IMAP read
                // and search methods is used.
                if (fromFolder == null)
                {
                    fromFolder = mailMessage.Headers[NonLocalizableResources.FolderHeader];
                }
                if (fromFolder == null)
                {
                    throw new ArgumentNullException(nameof(fromFolder), UiPath_Mail.SourceFolderNotSet);
                }
                // The UID comes only from the Uid header; a missing header makes uint.Parse throw
                // ArgumentNullException and a non-numeric one FormatException.
                UniqueId uid = new UniqueId(uint.Parse(mailMessage.Headers[NonLocalizableResources.UidHeader]));

                MailKit.IMailFolder source = client.GetFolder(fromFolder, cancellationToken);
                MailKit.IMailFolder destination = client.GetFolder(mailfolder, cancellationToken);
                try
                {
                    // The source must be open read-write for MoveTo; the destination is only
                    // referred to and is never opened.
                    source.Open(MailKit.FolderAccess.ReadWrite, cancellationToken);
                    source.MoveTo(uid, destination, cancellationToken);
                }
                finally
                {
                    if (source.IsOpen)
                    {
                        // Closing with true expunges the source, which permanently removes every
                        // message there flagged Deleted, not just the one moved.
                        source.Close(true, cancellationToken);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns IMAP Messages matching the search parameters
        /// </summary>
        /// <param name="serverSettings">IMAP server, port and timeout</param>
        /// <param name="userSettings">Credentials</param>
        /// <returns></returns>
        public static List<MailMessage> SearchIMAPMailMessages(
            UserSettings userSettings,
            ServerSettings serverSettings,
            string mailfolder,
            string texttosearch,
            DateTime deliveredafter, DateTime deliveredbefore, DateTime deliveredon,
            SearchSettings searchSettings)
        {
            List<MailMessage> messages = new List<MailMessage>();
            // This search takes no cancellation token and always uses SecureSocketOptions.Auto,
            // whatever the caller's encryption setting.
            using (var client = MailServiceFactory.CreateImapClient(
                serverSettings.Server,
                serverSettings.Port.Value,
                userSettings.Email,
                userSettings.Password,
                MailKit.Security.SecureSocketOptions.Auto,
                CancellationToken.None,
                serverSettings.Timeout.Value))
            {
                MailKit.IMailFolder folder = client.Inbox;
                try
                {
                    if (mailfolder != null)
                    {
                        try
                        {
                            // Unlike GetIMAPMessages, a missing folder here is not an error: it is
                            // set to null and the search falls back to Inbox.
                            folder = client.GetFolder(mailfolder);
                        }
                        catch (FolderNotFoundException)
                        {
                            folder = null;
                        }
                    }
                    if (folder == null)
                    {
                        folder = client.Inbox;
                    }

                    folder.Open(MailKit.FolderAccess.ReadWrite);
                    IList<UniqueId> uids = null;

                    // Every selected flag criterion is ANDed in. For example OnlyUnreadMessages
                    // with Flagged gives NOT SEEN AND FLAGGED, while Seen with NotAnswered gives
                    // SEEN AND NOT ANSWERED.
                    SearchQuery sq = null;

                    if (searchSettings.OnlyUnreadMessages)
                    {
                        sq = sq != null ? sq.And(SearchQuery.NotSeen) : SearchQuery.NotSeen;
                    }

                    if (searchSettings.Seen)
                    {
                        sq = sq != null ? sq.And(SearchQuery.Seen) : SearchQuery.Seen;
                    }

                    if (searchSettings.Answered)
                    {
                        sq = sq != null ? sq.And(SearchQuery.Answered) : SearchQuery.Answered;
                    }

                    if (searchSettings.NotAnswered)
                    {
                        sq = sq != null ? sq.And(SearchQuery.NotAnswered) : SearchQuery.NotAnswered;
                    }

                    if (searchSettings.Flagged)
                    {
                        sq = sq != null ? sq.And(SearchQuery.Flagged) : SearchQuery.Flagged;
                    }

                    if (searchSettings.NotFlagged)
                    {
                        sq = sq != null ? sq.And(SearchQuery.NotFlagged) : SearchQuery.NotFlagged;
                    }

                    if (searchSettings.Recent)
                    {
                        sq = sq != null ? sq.And(SearchQuery.Recent) : SearchQuery.Recent;
                    }

                    if (searchSettings.NotRecent)
                    {
                        sq = sq != null ? sq.And(SearchQuery.NotRecent) : SearchQuery.NotRecent;
                    }
                    // When no flag is selected the base query matches every message.
                    if (sq == null)
                    {
                        sq = SearchQuery.All;
                    }

                    // The text criteria are ORed with each other and used only when texttosearch
                    // has non-whitespace text. For example BodyContains and FromContains with
                    // "invoice" match a body or a sender containing it.
                    SearchQuery sq2 = null;

                    if (!string.IsNullOrWhiteSpace(texttosearch))
                    {
                        if (searchSettings.BodyContains)
                        {
                            if (sq2 == null)
                            {
                                sq2 = SearchQuery.BodyContains(texttosearch);
                            }
                            else
                            {
                                sq2 = sq2.Or(SearchQuery.BodyContains(texttosearch));
                            }
                        }

                        if (searchSettings.FromContains)
                        {
                            if (sq2 == null)
                            {
                                sq2 = SearchQuery.FromContains(texttosearch);
                            }
                            else
                            {
                                sq2 = sq2.Or(SearchQuery.FromContains(texttosearch));
                            }
                        }

                        if (searchSettings.ToContains)
                        {
                            if (sq2 == null)
                            {
                                sq2 = SearchQuery.ToContains(texttosearch);
                            }
                            else
                            {
                                sq2 = sq2.Or(SearchQuery.ToContains(texttosearch));
                            }
                        }

                        if (searchSettings.CcContains)
                        {
                            if (sq2 == null)
                            {
                                sq2 = SearchQuery.CcContains(texttosearch);
                            }
                            else
                            {
                                sq2 = sq2.Or(SearchQuery.CcContains(texttosearch));
                            }
                        }

                        if (searchSettings.BccContains)
                        {
                            if (sq2 == null)
                            {
                                sq2 = SearchQuery.BccContains(texttosearch);
                            }
                            else
                            {
                                sq2 = sq2.Or(SearchQuery.BccContains(texttosearch));
                            }
                        }
                    }

                    if (sq2 != null)
                    {
                        // The combined query is flag criteria AND (any text match).
                        sq = sq.And(sq2);
                    }

                    // A year of 1900 or earlier counts as "not set", so default(DateTime) disables
                    // a date. The set dates are ANDed together. For example, after Jan 5 with
                    // before Jan 10 matches the days in between. Before is ignored unless it is
                    // later than after.
                    SearchQuery sq3 = null;

                    if (deliveredafter.Year > 1900)
                    {
                        if (sq3 == null)
                        {
                            sq3 = SearchQuery.DeliveredAfter(deliveredafter);
                        }
                        else
                        {
                            sq3 = sq3.And(SearchQuery.DeliveredAfter(deliveredafter));
                        }
                    }

                    // The comparison against deliveredafter also holds when deliveredafter is
                    // unset, since any date after 1900 is later than the default value.
                    if (deliveredbefore.Year > 1900 && deliveredbefore > deliveredafter)
                    {
                        if (sq3 == null)
                        {
                            sq3 = SearchQuery.DeliveredBefore(deliveredbefore);
                        }
                        else
                        {
                            sq3 = sq3.And(SearchQuery.DeliveredBefore(deliveredbefore));
                        }
                    }

                    // DeliveredOn is ANDed with the other dates, so pairing it with a range that
                    // excludes that day matches nothing.
                    if (deliveredon.Year > 1900)
                    {
                        if (sq3 == null)
                        {
                            sq3 = SearchQuery.DeliveredOn(deliveredon);
                        }
                        else
                        {
                            sq3 = sq3.And(SearchQuery.DeliveredOn(deliveredon));
                        }
                    }

                    if (sq3 != null)
                    {
                        // The final query is flags AND text AND dates.
                        sq = sq.And(sq3);
                    }

                    uids = folder.Search(sq);
                    int begin = 0;
                    // Top null returns every match. Top 0 with 4 matches gives begin 4, so the
                    // loop never runs and the result is empty.
                    if (searchSettings.Top != null)
                    {
                        if (uids.Count > searchSettings.Top)
                        {
                            begin = uids.Count - searchSettings.Top.Value;
                        }
                    }
                    // This loop has no per-message catch, so one failing fetch aborts the search;
                    // the finally block still disconnects.
                    for (int i = uids.Count - 1; i >= begin; i--)
                    {
                        MimeMessage mm = folder.GetMessage(uids[i]);
                        mm.Headers[NonLocalizableResources.UidHeader] = uids[i].Id.ToString();
                        mm.Headers[NonLocalizableResources.FolderHeader] = folder.FullName;

                        MailMessage message = CreateMailMessage.CreateMailMessageFromMimeMessage(mm);
                        messages.Add(message);
                    }
                }
                finally
                {
                    // The folder is not closed explicitly; disconnecting ends the session without
                    // an expunge.
                    client.Disconnect(true);
                }
            }
            return messages;
        }
    }
}
