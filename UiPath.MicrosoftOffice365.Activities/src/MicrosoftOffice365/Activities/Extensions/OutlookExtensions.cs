/*
 * Reads, moves, forwards, sends and drafts Outlook mail through the Graph SDK, either for the
 * signed-in user or for a mailbox named by address. Each method that takes an address picks the
 * account the same way: a blank address means Me, otherwise Users[address]. GetMailAsync lists one
 * page of messages, may fetch each one in full through RequestBuilder, filters and marks them by
 * read state, and wraps them in Office365Message. CreateMailMessage builds a Message from plain
 * strings and local file paths, which SendMailMessageAsync or SaveMailMessageAsDraftAsync can then
 * submit. Folder lookups match display names exactly, and only within the first 100 folders the
 * service returns.
 */
using System;
using System.Collections.Generic;
using Microsoft.Graph;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UiPath.MicrosoftOffice365.Models;
using File = System.IO.File;
using System.Net.Http;
using UiPath.MicrosoftOffice365.Activities.Utils;
using System.Diagnostics;
using UiPath.MicrosoftOffice365.Activities.Commands.Requests;
using UiPath.MicrosoftOffice365.Activities.Properties;

namespace UiPath.MicrosoftOffice365.Activities.Extensions
{
    public static class OutlookExtensions
    {
        /// <summary>
        /// Only the first page of the listing is read. top sets that page's size through $top, and
        /// query is passed as the search option.
        /// </summary>
        public static async Task<Office365Message[]> GetMailAsync(this GraphServiceClient graphClient,
            bool getAsHTML, string query, int? top, bool onlyUnreadMessages, bool markAsRead, string address, string mailFolder, CancellationToken cancellationToken)
        {
            List<Option> openingOptions = new List<Option>();

            if (!string.IsNullOrEmpty(query))
            {
                openingOptions.Add(new QueryOption("search", query));
            }

            if (top.HasValue)
            {
                openingOptions.Add(new QueryOption("$top", top.Value.ToString()));
            }

            IUserRequestBuilder account = string.IsNullOrWhiteSpace(address) ? graphClient.Me : graphClient.Users[address];

            string mailFolderId = null;

            if (!string.IsNullOrEmpty(mailFolder))
            {
                // The name comparison is exact and case-sensitive, so "inbox" does not match a
                // folder shown as "Inbox". A folder beyond the first 100 returned is reported as
                // an invalid name.
                var mailFolderList = await account.MailFolders.Request().Top(100).GetAsync(cancellationToken).ConfigureAwait(false);
                var folder = mailFolderList.FirstOrDefault(x => x.DisplayName == mailFolder);

                if (folder == null)
                {
                    throw new Office365Exception(Resources.OutlookExtensionsGetMailAsyncInvalidFolderName);
                }

                mailFolderId = folder.Id;
            }

            IMailFolderMessagesCollectionPage messages = null;

            if (mailFolderId == null)
            {
                 messages = await account.Messages.Request(openingOptions).GetAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                // Newest-first ordering is requested only when listing a named folder. The
                // whole-mailbox listing keeps the service's default order.
                openingOptions.Add(new QueryOption("$orderBy", "ReceivedDateTime DESC"));

                messages = await account.MailFolders[mailFolderId].Messages.Request(openingOptions).GetAsync(cancellationToken).ConfigureAwait(false);
            }

            
            // The same option list is reused for every full fetch in the loop below.
            var fullMessageOptions = new List<Option>
            {
                new QueryOption("$expand", "attachments"),

                //It is necessary to retrieve the mail response as a raw stream
                //to preserve the 'UnknownFields' for each attachment since
                //a bug in the Graph SDK library yet discards these values
                new HeaderOption("Accept", "application/json;odata.metadata=none;IEEE754Compatible=true;q=1.0")
            };
            
            var result = new List<Office365Message>();

            // Only the most recent not-found error is kept. It is rethrown at the end only when
            // nothing was returned.
            ServiceException lastException = null;

            // Only CurrentPage is enumerated, so any further pages of the listing are never
            // requested.
            using (var messageEnumerator = messages.CurrentPage.GetEnumerator())
            {
                while (messageEnumerator.MoveNext())
                {
                    var message = messageEnumerator.Current;
                    // A full fetch is needed for HTML bodies and attachments, and it also
                    // refreshes IsRead before the unread filter. If the message is no longer found,
                    // the listed message is kept and used as it is; any other failure, cancellation
                    // included, stops the read.
                    if (getAsHTML || onlyUnreadMessages)
                    {
                        try
                        {
                            var requestBuilder = new RequestBuilder(graphClient, account, message.Id);

                            message = await requestBuilder.ExecuteRequest<Message>(fullMessageOptions, cancellationToken, HttpMethod.Get)
                                .ConfigureAwait(false);
                        }
                        catch (ServiceException se) when (se.Error.Code.Contains("ErrorItemNotFound"))
                        {
                            //Remember the last service exception we got here
                            lastException = se;
                            Debug.WriteLine(se);
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine("ERROR: " + ex.Message);
                            throw;
                        }

                        // If a full fetch yields null, that message is dropped rather than falling
                        // back to the listed copy.
                        if(message == null)
                        {
                            continue;
                        }
                    }


                    // A missing IsRead counts as false. Such a message is treated as unread: it
                    // passes this filter and is marked read below.
                    if (onlyUnreadMessages && message.IsRead.GetValueOrDefault())
                    {
                        continue;
                    }

                    // Each message is marked read as soon as it is accepted. If a later fetch
                    // throws, the earlier messages stay marked even though no result is returned.
                    if (markAsRead && !message.IsRead.GetValueOrDefault())
                    {
                        await account.Messages[message.Id].Request().UpdateAsync(new Message { IsRead = true }, cancellationToken).ConfigureAwait(false);
                    }

                    result.Add(new Office365Message(message));
                }
            }

            // Example: onlyUnreadMessages is true and two listed messages are both already read
            // and both not found on full fetch. Each one keeps its listed copy, both are skipped
            // as read, the result is empty, and the last not-found error is thrown.
            if (result.Count == 0 && lastException != null)
            {
                throw lastException;
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns true whenever no exception escapes, including when the message was not found.
        /// </summary>
        public static async Task<bool> MoveMailAsync(this GraphServiceClient graphClient, Office365Message message, string address, string mailFolder, CancellationToken cancellationToken)
        {
            IUserRequestBuilder account = string.IsNullOrWhiteSpace(address) ? graphClient.Me : graphClient.Users[address];

            var mailFolderList = await account.MailFolders.Request().Top(100).GetAsync(cancellationToken);

            // The default is applied after the folder list is fetched, so an empty name is matched
            // against the display name "Inbox".
            if (string.IsNullOrEmpty(mailFolder))
            {
                mailFolder = "Inbox";
            }
            var folder = mailFolderList.FirstOrDefault(x => x.DisplayName == mailFolder);

            if (folder == null)
            {
                throw new Office365Exception(Resources.OutlookExtensionsGetMailAsyncInvalidFolderName);
            }

             try
            {
                // The move addresses the message by its MessageId, and the target folder by the Id
                // found above.
                await account.Messages[message.MessageId].Move(folder.Id).Request().PostAsync(cancellationToken);
            }
            catch (ServiceException se) when (se.Error.Code.Contains("ErrorItemNotFound"))
            {
                //It means that the message has been already moved - nothing to do
            }
            return true;
        }

        /// <summary>
        /// Creates the message in the mailbox's Messages collection without sending it.
        /// </summary>
        public static async Task SaveMailMessageAsDraftAsync(this GraphServiceClient graphClient, Message message, string address, CancellationToken cancellationToken)
        {
            IUserRequestBuilder account = string.IsNullOrWhiteSpace(address) ? graphClient.Me : graphClient.Users[address];

            await account.Messages.Request().AddAsync(message, cancellationToken);
        }

        public static async Task SendMailMessageAsync(this GraphServiceClient graphClient, Message message, string address, CancellationToken cancellationToken)
        {
            IUserRequestBuilder account = string.IsNullOrWhiteSpace(address) ? graphClient.Me : graphClient.Users[address];

            // The true argument asks Graph to keep a copy in Sent Items.
            await account.SendMail(message, true).Request().PostAsync(cancellationToken);
        }

        public static async Task ForwardMessageAsync(this GraphServiceClient graphClient,
            string[] toRecipients,
            string body,
            Office365Message forwardMessage,
            string address,
            CancellationToken cancellationToken)
        {
            IUserRequestBuilder account = string.IsNullOrWhiteSpace(address) ? graphClient.Me : graphClient.Users[address];

            var mailMessage = forwardMessage.GetOriginalMessage();

            // Unlike CreateMailMessage, this method needs toRecipients to be non-null; each entry
            // becomes one recipient with only an address.
            List<Recipient> toRecipientsList = toRecipients.Select(toRecipient => new Recipient
            {
                EmailAddress = new EmailAddress
                {
                    Address = toRecipient
                }
            }).ToList();

            // The forward uses the Id of the Graph message obtained from forwardMessage. A null
            // body is sent as an empty string.
            await account.Messages[mailMessage.Id].Forward(body ?? "", toRecipientsList).Request().PostAsync(cancellationToken);

        }

        /// <summary>
        /// Generates a Microsoft.Graph message
        /// </summary>
        /// <param name="graphClient">Microsoft Graph client.</param>
        /// <param name="toRecipients">The recepients recipients.</param>
        /// <param name="subject">The subject of the e-mail.</param>
        /// <param name="body">The body of the e-mail.</param>
        /// <param name="ccRecipients">The recepients receiving a copy of the e-mail.</param>
        /// <param name="bccRecipients">The recepients receiving a blind copy of the e-mail.</param>
        /// <param name="fromRecipient">Office365 address sending the message.</param>
        /// <param name="isBodyHtml"> True if the message is an HTML fromat</param>
        /// <param name="isDraft" > True if the message is a draft to be saved</param>
        /// <returns></returns>
        public static Message CreateMailMessage(this GraphServiceClient graphClient,
            string[] toRecipients,
            string subject,
            string body,
            string[] attachments,
            string[] ccRecipients,
            string[] bccRecipients,
            string fromRecipient,
            bool isBodyHtml,
            bool isDraft)
        {

            // The message is built only in memory; nothing is sent or saved here.
            Message mailMessage = new Message
            {
                Subject = ValidateSubjectString(subject),
                Body = new ItemBody()
                {
                    Content = body,
                    ContentType = isBodyHtml ? BodyType.Html : BodyType.Text
                },
                IsDraft = isDraft
            };

            AddRecipients(mailMessage, toRecipients, ccRecipients, bccRecipients, fromRecipient);

            // Each path is read fully into memory at build time, so a missing or unreadable file
            // makes this method throw. The attachment name is the file name only, e.g.
            // C:\docs\a.pdf becomes a.pdf. The ODataType marks each entry as a file attachment for
            // Graph.
            if (attachments != null)
            {
                mailMessage.Attachments = new MessageAttachmentsCollectionPage();

                foreach (var attachment in attachments)
                {
                    mailMessage.Attachments.Add(new FileAttachment
                    {
                        ODataType = "#microsoft.graph.fileAttachment",
                        Name = Path.GetFileName(attachment),
                        ContentBytes = File.ReadAllBytes(attachment)
                    });
                }
            }

            return mailMessage;
        }

        /// <summary>
        /// A null array leaves that recipient field unset, while an empty array sets an empty list.
        /// A non-null fromRecipient sets the sender address.
        /// </summary>
        private static void AddRecipients(Message mailMessage,
                    string[] toRecipients,
                    string[] ccRecipients,
                    string[] bccRecipients,
                    string fromRecipient)
        {
            if (toRecipients != null)
            {
                List<Recipient> toRecipientsList = toRecipients.Select(toRecipient => new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = toRecipient
                    }
                }).ToList();

                mailMessage.ToRecipients = toRecipientsList;
            }

            if (ccRecipients != null)
            {
                List<Recipient> ccRecipientsList = ccRecipients.Select(ccRecipient => new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = ccRecipient
                    }
                }).ToList();

                mailMessage.CcRecipients = ccRecipientsList;
            }

            if (bccRecipients != null)
            {
                List<Recipient> bccRecipientsList = bccRecipients.Select(bccRecipient => new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = bccRecipient
                    }
                }).ToList();

                mailMessage.BccRecipients = bccRecipientsList;
            }

            if (fromRecipient != null)
            {
                mailMessage.From = new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = fromRecipient
                    }
                };
            }
        }

        // tests indicate that newlines and carriage returns will cause a 400 - bad request
        private static string ValidateSubjectString(string subject)
        {
            // A null subject is returned unchanged and left to the service.
            if (subject == null)
            {
                return subject;
            }
            // CR and LF are each replaced separately, so "A\r\nB" becomes "A  B" with two spaces.
            return subject.Replace('\n', ' ').Replace('\r', ' ');
        }

        /// <summary>
        /// Replaces message.Attachments with the first page of attachments fetched by the message's
        /// Id.
        /// </summary>
        private static async Task getFileAttachments(this IUserRequestBuilder account, Message message, CancellationToken cancellationToken)
        {
            message.Attachments = await account.Messages[message.Id].Attachments.Request().GetAsync(cancellationToken);
        }
    }
}
