/*
 * Builds and sends Outlook mail items through the Office interop API. A draft item is created in a
 * named store's Drafts folder, or, failing that, in a shared mailbox's Drafts folder. The caller
 * then fills in subject, recipients and attachments with the setters and passes the item to
 * SendMailItem, which picks the sending account before it sends. COM folders and item collections
 * are wrapped in DisposeWithReleaseComObject scopes, and the store is released in GetDraftFolder.
 * The create methods return null instead of throwing when no usable folder is found.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using Microsoft.Office.Interop.Outlook;
using UiPath.Mail.Extensions;
using UiPath.Mail.Outlook;
using StringExtensions = UiPath.Mail.Extensions.StringExtensions;

namespace UiPath.Mail
{
    internal static class SendMailHelpers
    {
        /// <summary>
        /// Returns null when the account is blank or when no store with that display name has a
        /// Drafts folder.
        /// </summary>
        public static MailItem CreateMessageInDraftFolder(string account, Application outlookApp)
        {
            if (!string.IsNullOrWhiteSpace(account))
            {
                using (GetDraftFolder(outlookApp, account).DisposeWithReleaseComObject(out var sharedMailBoxFolder))
                {
                    if (sharedMailBoxFolder != null)
                    {
                        using (sharedMailBoxFolder.Items.DisposeWithReleaseComObject(out var mailBoxItems))
                        {
                            return (MailItem)mailBoxItems.Add();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Treats account as a recipient that can be resolved to a shared mailbox; any failure
        /// while finding its Drafts folder gives null.
        /// </summary>
        public static MailItem CreateMessageInSharedDraftFolder(string account, Application outlookApp)
        {
            if (!string.IsNullOrWhiteSpace(account))
            {
                using (GetSharedDefaultDraftsFolder(outlookApp, account).DisposeWithReleaseComObject(out var sharedMailBoxFolder))
                {
                    if (sharedMailBoxFolder != null)
                    {
                        using (sharedMailBoxFolder.Items.DisposeWithReleaseComObject(out var mailBoxItems))
                        {
                            return (MailItem)mailBoxItems.Add();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The store display name is tried first; the account display name is tried as a shared
        /// mailbox only when that gives null, so the result can still be null.
        /// </summary>
        internal static MailItem CreateMessageInDraftFolder(AccountWithStore account, Application outlookApp) =>
            CreateMessageInDraftFolder(account.StoreDisplayName, outlookApp) ?? CreateMessageInSharedDraftFolder(account.AccountDisplayName, outlookApp);

        internal static MailItem CreateMailItem(Application outlookApp) => outlookApp.CreateItem(OlItemType.olMailItem) as MailItem;

        internal static void SetSubject(MailMessage mailMessage, MailItem mailItem) => mailItem.Subject = mailMessage.Subject;

        internal static void SetRecipients(string to, string cc, string bcc, string replyTo, MailItem mailItem)
        {
            mailItem.To = to;
            mailItem.CC = cc;
            mailItem.BCC = bcc;

            // Reply-to addresses are split on ';' and added one by one; if any part is invalid the
            // whole value is rejected with MailException before anything is added.
            if (!replyTo.IsNullOrWhiteSpace()) {
                if (!Extensions.AddressHelper.TrySplitMailAddresses(replyTo, out MailAddressCollection addresses, ';')) {
                    throw new MailException(string.Format(Properties.UiPath_Mail.Exception_InvalidMailAddress, replyTo));
                }

                foreach (var mailAddress in addresses) {
                    mailItem.ReplyRecipients.Add(mailAddress.ToString());
                }
            }

            // ResolveAll runs after To, CC, BCC and reply-to are all set, so every recipient is
            // checked against the address book at once.
            mailItem.Recipients.ResolveAll();
        }

        /// <summary>
        /// File paths are attached directly; in-memory MailMessage attachments have to pass through
        /// a temporary file, because Outlook attaches from a path.
        /// </summary>
        internal static void SetAttachments(MailMessage mailMessage, IEnumerable<string> attachments, MailItem mailItem)
        {
            foreach (string attachment in attachments)
            {
                mailItem.Attachments.Add(attachment, Type.Missing, Type.Missing, Type.Missing);
            }

            foreach (System.Net.Mail.Attachment attachment in mailMessage.Attachments)
            {
                string tempFile = null;

                try
                {
                    // Path.GetFileName keeps only the name part of attachment.Name, so the temp
                    // file always lands directly in the temp folder.
                    tempFile = Path.GetFileName(attachment.Name);
                    tempFile = Path.Combine(Path.GetTempPath(), tempFile);

                    using (FileStream fileStream = File.Open(tempFile, FileMode.Create, FileAccess.Write))
                    {
                        // The stream is rewound before copying and again in finally, so the
                        // MailMessage attachment can be read once more later.
                        attachment.ContentStream.Position = 0;
                        attachment.ContentStream.CopyTo(fileStream);
                    }

                    mailItem.Attachments.Add(tempFile, Type.Missing, Type.Missing, Type.Missing);
                }
                catch (SystemException ex)
                {
                    Trace.TraceError(ex.Message);
                    throw;
                }
                finally
                {
                    attachment.ContentStream.Position = 0;

                    // The temp file is deleted after each attachment is added, so two attachments
                    // with the same name do not clash.
                    if (!string.IsNullOrWhiteSpace(tempFile) && File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                }
            }
        }

        internal static void SendMailItem(string account, Application outlookApp, MailItem mailItem)
        {
            // With a blank account the item is sent from Outlook's default account; otherwise the
            // account is matched by name, ignoring case.
            if (!string.IsNullOrWhiteSpace(account))
            {
                try
                {
                    mailItem.SendUsingAccount = mailItem.Session.Accounts.GetAccountIgnoreCase(account);
                }
                catch (System.Exception ex)
                {
                    // Any failure to set the account is rethrown as ArgumentException naming the
                    // account, with the cause kept as its inner exception.
                    throw new ArgumentException(Properties.UiPath_Mail.AccountNotFound + account, ex);
                }
            }

            mailItem.Send();
        }

        private static MAPIFolder GetSharedDefaultDraftsFolder(Application outlookApp, string account)
        {
            try
            {
                var nameSpace = outlookApp.GetNamespace("MAPI");
                var shareBoxRecipient = nameSpace.CreateRecipient(account);
                shareBoxRecipient.Resolve();
                // An unresolved recipient throws here, and the catch below turns that into null,
                // like every other failure in this method.
                if (!shareBoxRecipient.Resolved)
                {
                    throw new System.Exception(Properties.UiPath_Mail.CouldNotLogin);
                }

                return nameSpace.GetSharedDefaultFolder(shareBoxRecipient, OlDefaultFolders.olFolderDrafts);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the store by display name and returns its Drafts folder; errors are traced and
        /// give null, and the store's COM reference is released in every case.
        /// </summary>
        private static MAPIFolder GetDraftFolder(Application outlookApp, string storeDisplayName)
        {
            Microsoft.Office.Interop.Outlook.Account propertyAccount = null;
            Microsoft.Office.Interop.Outlook.Store store = null;
            try
            {
                store = outlookApp.GetStore(storeDisplayName);
                if (store != null)
                {
                    return store.GetDraftFolder();
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            finally
            {
                propertyAccount.ReleaseCom();
                store.ReleaseCom();
            }

            return null;
        }
    }
}
