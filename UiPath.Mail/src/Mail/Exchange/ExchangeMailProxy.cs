/*
 * Implements the Exchange Web Services mail backend behind IMailService. Most operations get an
 * ExchangeService from the connection factory, which refreshes the token first, then bind server
 * items by id to read, move, delete, flag, save, reply to, forward or send them. Message listing
 * is a lazy, paged iterator that rebinds each found item with a text body and converts it to an
 * ExchangeMailMessage; the filter objects created here keep this proxy and call back into it.
 * Folder listing gathers matching folders in a deep, paged search, drops hidden,
 * recoverable-deletion and Inbox-listed special folders, and rebuilds the tree from parent ids.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using static Microsoft.Exchange.WebServices.Data.SearchFilter;
using UiPath.Mail.Contracts;
using UiPath.Mail.Exchange.Models;
using UiPath.Mail.Exchange.Utils;
using UiPath.Mail.Extensions;
using UiPath.Mail.Implementation;
using UiPath.Mail.Properties;
using UiPath.Mail.Utilities;
using HtmlBodyHelper = UiPath.Mail.Utilities.HtmlBodyHelper;
using Task = System.Threading.Tasks.Task;

namespace UiPath.Mail.Exchange
{
    internal class ExchangeMailProxy : IMailService
    {
        /// <summary>
        /// Page size shared by the item views used for message paging and by the folder views used
        /// for folder searches; larger result sets are fetched page by page using the returned
        /// offset.
        /// </summary>
        private const int NumberOfItemsPerRequest = 50;

        private readonly IExchangeServiceFactory _exchangeServiceFactory;
        private readonly ExchangeConnection _connectionData;
        private readonly IEmailFolderService _emailFolderService;
        /// <summary>
        /// Turns a bound EmailMessage into the ExchangeMailMessage type that the delete, move,
        /// mark, save, reply and forward methods expect back.
        /// </summary>
        private readonly ExchangeMailUtil _exchangeMailUtil = new ExchangeMailUtil();

        public ExchangeMailProxy(IExchangeServiceFactory exchangeFactory, ExchangeConnection connection, IEmailFolderService emailFolderService)
        {
            _exchangeServiceFactory = exchangeFactory;
            _connectionData = connection;
            _emailFolderService = emailFolderService;
        }

        public IAccountStore Accounts { get; }

        /// <summary>
        /// Matches SaveMail, which writes the message's raw MIME content to the file.
        /// </summary>
        public string SavedMailExtension { get; } = ".eml";

        public string DisplayName => "Exchange";

        /// <summary>
        /// The folder name arrives URI-escaped, so "Inbox%2FReports" becomes "Inbox/Reports" before
        /// it is stored in the filter, which later calls GetSearchFolderMessages on this proxy.
        /// </summary>
        public IQueriableEmailCollection CreateSearchFilter(string account, string folder)
        {
            folder = Uri.UnescapeDataString(folder);
            return new ExchangeSearchFolderFilters(this, account, folder);
        }

        /// <summary>
        /// Same unescaping as CreateSearchFilter, but the filter targets a regular folder path and
        /// goes through GetFolderFilteredMessages.
        /// </summary>
        public IQueriableEmailCollection CreateFolderFilter(string account, string folder)
        {
            folder = Uri.UnescapeDataString(folder);
            return new ExchangeRegularFolderFilters(this, account, folder);
        }

        public IQueriableEmailCollection CreateFilter()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<MailMessage> GetSelectedMessages(string accountName, int? count = null, bool onlyUnread = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Enumerable.Empty<MailMessage>();
        }

        public IEnumerable<MailMessage> GetSelectedFolderMessages(string filter, int? count = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Enumerable.Empty<MailMessage>();
        }

        /// <summary>
        /// Because this is an iterator, no connection or server call happens until the caller first
        /// enumerates. Items come oldest first in pages of 50. With count 120, pages yield 50, 50
        /// and then 20, after which the while condition fails. A null count means no limit, and
        /// count 0 yields nothing. If the filter is not a SearchFilterCollection, the as cast
        /// passes null.
        /// </summary>
        public IEnumerable<MailMessage> GetSearchFolderMessages(string searchFolderName, string account, object filter, int? count = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            var service = GetExchangeService(cancellationToken);
            var searchFilter = filter as SearchFilterCollection;
            if (!count.HasValue)
                count = int.MaxValue;

            var currentIndex = 0;
            var view = new ItemView(NumberOfItemsPerRequest);
            view.OrderBy.Add(ItemSchema.DateTimeReceived, SortDirection.Ascending);
            // The search folder is resolved by name through the folder service before paging
            // starts, so a bad name fails on first enumeration.
            var folder = _emailFolderService.GetSearchFolder(searchFolderName, service);
            FindItemsResults<Item> results;
            do
            {
                results = folder.FindItems(searchFilter, view);
                // FindItems returns only partial item data, so each item is rebound in
                // ExtractMailMessage with first-class properties and the body requested as plain
                // text.
                var options = new PropertySet(BasePropertySet.FirstClassProperties) { RequestedBodyType = BodyType.Text };
                foreach (var item in results)
                {
                    // Cancellation and the count limit stop this page; the outer loop then
                    // fetches no further page.
                    if (cancellationToken.IsCancellationRequested)
                        break;
                    if (currentIndex >= count.Value)
                        break;
                    currentIndex++;
                    yield return ExtractMailMessage(service, item, options);
                }

                // A missing next offset means the server has nothing further, so the loop ends
                // even if MoreAvailable were set.
                if (!results.NextPageOffset.HasValue)
                    break;
                view.Offset = results.NextPageOffset.Value;
            } while (results.MoreAvailable && currentIndex < count.Value && !cancellationToken.IsCancellationRequested);
        }


        /// <summary>
        /// Same paging, ordering, count and cancellation rules as GetSearchFolderMessages. The only
        /// difference is that the folder is resolved from a well-known name or a path through
        /// GetEmailFolderFromPath.
        /// </summary>
        public IEnumerable<MailMessage> GetFolderFilteredMessages(string folderPath, string account, object filter, int? count = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            var service = GetExchangeService(cancellationToken);
            var searchFilter = filter as SearchFilterCollection;
            if (!count.HasValue)
                count = int.MaxValue;

            var currentIndex = 0;
            var view = new ItemView(NumberOfItemsPerRequest);
            view.OrderBy.Add(ItemSchema.DateTimeReceived, SortDirection.Ascending);
            var folder = GetEmailFolderFromPath(service, _emailFolderService, folderPath);
            FindItemsResults<Item> results;
            do
            {
                results = folder.FindItems(searchFilter, view);
                var options = new PropertySet(BasePropertySet.FirstClassProperties) { RequestedBodyType = BodyType.Text };
                foreach (var item in results)
                {
                    if (cancellationToken.IsCancellationRequested)
                        break;
                    if (currentIndex >= count.Value)
                        break;
                    currentIndex++;
                    yield return ExtractMailMessage(service, item, options);
                }

                if (!results.NextPageOffset.HasValue)
                    break;
                view.Offset = results.NextPageOffset.Value;
            } while (results.MoreAvailable && currentIndex < count.Value && !cancellationToken.IsCancellationRequested);
        }

        public bool IsOutlookOpen()
        {
            throw new NotImplementedException();
        }

        public bool HasSearchFolders(string account)
        {
            return true;
        }

        /// <summary>
        /// Regular folders come back as a tree. Search folders, when requested, are wrapped under
        /// one parent entry. Only the top level of the combined list is sorted by Name; child order
        /// stays as GetFolderTree built it.
        /// </summary>
        public IEnumerable<FolderInfo> GetFolderNames(string account, bool includeSearchFolders = true)
        {
            var service = GetExchangeService(CancellationToken.None);

            var folders = GetRegularFolders(service);
            var searchFolders = Enumerable.Empty<FolderInfo>();
            if (includeSearchFolders)
                searchFolders = GetSearchFolders(service);

            return folders.Concat(searchFolders).OrderBy(t => t.Name);
        }

        /// <summary>
        /// Messages that did not come from this backend are returned unchanged. For Exchange
        /// messages, only the attachment list is bound, inline attachments are skipped, and the
        /// filter decides by name before any content is downloaded. Cancellation is checked between
        /// attachments and throws.
        /// </summary>
        public MailMessage LoadOutlookAttachments(MailMessage mailMessage, Func<string, bool> filter,
            CancellationToken cancellationToken)
        {
            if (!(mailMessage is ExchangeMailMessage message))
                return mailMessage;

            foreach (var attachment in EmailMessage.Bind(
                    GetExchangeService(cancellationToken),
                    message.Id,
                    new PropertySet(ItemSchema.Attachments)).Attachments.Where(t => !t.IsInline))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // Attached mail items are loaded as MIME content and added under the attachment
                // Name. An item attachment the filter rejects also fails the FileAttachment test
                // below, so it is skipped.
                if (attachment is ItemAttachment itemAttachment && filter(itemAttachment.Name))
                {
                    itemAttachment.Load(ItemSchema.MimeContent);
                    mailMessage.Attachments.Add(new System.Net.Mail.Attachment(
                        new MemoryStream(itemAttachment.Item.MimeContent.Content),
                        itemAttachment.Name));
                }
                else if (attachment is FileAttachment fileAttachment)
                {
                    // The file name is preferred and Name is the fallback, both for the filter
                    // test and for the added attachment's name.
                    if (!filter(fileAttachment.FileName ?? fileAttachment.Name))
                        continue;

                    fileAttachment.Load();
                    mailMessage.Attachments.Add(new System.Net.Mail.Attachment(
                        new MemoryStream(fileAttachment.Content),
                        fileAttachment.FileName ?? fileAttachment.Name));
                }
            }

            return mailMessage;
        }


        /// <summary>
        /// Non-Exchange messages are ignored. The destination is resolved as a well-known folder
        /// name first and a path second, and a missing folder raises ExchangeException with the
        /// requested name.
        /// </summary>
        public void MoveMailMessage(MailMessage mailMessage, string folderName)
        {
            if (!(mailMessage is ExchangeMailMessage message))
                return;

            var service = GetExchangeService(CancellationToken.None);
            var destinationFolder = GetEmailFolderFromPath(service, _emailFolderService, folderName);
            if (destinationFolder == null)
                throw new ExchangeException(string.Format(UiPath_Mail.CouldNotFindFolder, folderName));

            EmailMessage.Bind(service, message.Id).Move(destinationFolder.Id);
        }

        public void DeleteMailMessage(MailMessage mailMessage)
        {
            if (!(mailMessage is ExchangeMailMessage message))
                return;

            // MoveToDeletedItems moves the item into the Deleted Items folder, so it is not
            // removed from the mailbox outright.
            EmailMessage.Bind(GetExchangeService(CancellationToken.None), message.Id)
                .Delete(DeleteMode.MoveToDeletedItems);
        }

        public void MarkAsRead(MailMessage mailMessage, bool isRead)
        {
            var service = GetExchangeService(CancellationToken.None);

            if (!(mailMessage is ExchangeMailMessage message))
                return;

            var mail = EmailMessage.Bind(service, message.Id);
            // Skipping Update when the flag already matches avoids a write round trip to the
            // server.
            if (mail.IsRead == isRead)
                return;

            mail.IsRead = isRead;
            mail.Update(ConflictResolutionMode.AutoResolve);
        }

        public void SaveMail(MailMessage mailMessage, string filePath)
        {
            var service = GetExchangeService(CancellationToken.None);
            // Only the MIME content property is requested. FileMode.Create overwrites any existing
            // file at filePath with the raw message bytes.
            var exchangeMessage = mailMessage.TryGetMailMessageWithService<ExchangeMailMessage>();
            var mimeContent = EmailMessage
                .Bind(service, exchangeMessage.Id, new PropertySet(ItemSchema.MimeContent)).MimeContent;
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                fileStream.Write(mimeContent.Content, 0, mimeContent.Content.Length);
            }
        }

        public void ArchiveMessage(MailMessage mailMessage)
        {
            if (!(mailMessage is ExchangeMailMessage message))
                return;

            var service = GetExchangeService(CancellationToken.None);

            Folder archiveFolder = null;
            // Binding the archive root throws when the mailbox has no archive. In that case the
            // deep search below looks under the message root for a folder named "Archive" with
            // class IPF.Note and takes the first match.
            try
            {
                archiveFolder = Folder.Bind(service, WellKnownFolderName.ArchiveMsgFolderRoot);
            }
            catch (Exception)
            {
                var filters = new SearchFilterCollection(LogicalOperator.And)
                {
                    new IsEqualTo(FolderSchema.FolderClass, "IPF.Note"),
                    new IsEqualTo(FolderSchema.DisplayName, "Archive"),
                };

                archiveFolder = ExtractFolders(service, WellKnownFolderName.MsgFolderRoot, filters).FirstOrDefault();
            }

            // Reached when the archive root is unavailable and no folder matches the fallback
            // search.
            if (archiveFolder == null)
                throw new ExchangeException(UiPath_Mail.ExchangeApplicationCard_CannotFindArchiveFolderException);

            EmailMessage.Bind(service, message.Id).Move(archiveFolder.Id);
        }

        /// <summary>
        /// Document bodies are rejected up front. Attendee strings are split on ';' through
        /// GetAttendees, attachments are added from file paths, and the appointment is saved, which
        /// also sends invitations unless SaveWithoutSending is set.
        /// </summary>
        public void SendCalendarInvite(string accountDisplayName, SendOutlookAppointmentRequest newAppointmentRequest)
        {
            if (newAppointmentRequest.BodyIsDocument)
                throw new MailException(UiPath_Mail.Exchange_DocumentBodyUnsupportedExceptionMessage);

            var service = GetExchangeService(CancellationToken.None);
            var appointment = new Appointment(service);

            foreach (var attendee in GetAttendees(newAppointmentRequest.RequiredAttendees))
                appointment.RequiredAttendees.Add(attendee);

            foreach (var attendee in GetAttendees(newAppointmentRequest.OptionalAttendees))
                appointment.OptionalAttendees.Add(attendee);

            appointment.Location = newAppointmentRequest.Location;
            appointment.Body = newAppointmentRequest.Body;
            appointment.Subject = newAppointmentRequest.Subject;
            appointment.Start = newAppointmentRequest.Start;

            foreach (var attachment in newAppointmentRequest.Files)
                appointment.Attachments.AddFileAttachment(attachment);

            // All-day events leave End unset. Otherwise End is Start plus Duration, for example
            // 10:00 plus 30 minutes gives 10:30.
            if (newAppointmentRequest.AllDayEvent)
                appointment.IsAllDayEvent = true;
            else
                appointment.End = newAppointmentRequest.Start.Add(newAppointmentRequest.Duration);

            appointment.LegacyFreeBusyStatus = newAppointmentRequest.BusyStatus;
            // The cast drops fractional minutes, so a 90-second reminder becomes 1 minute.
            appointment.ReminderMinutesBeforeStart = (int)newAppointmentRequest.ReminderBeforeStart.TotalMinutes;

            AppointmentHelpers.SetRecurrence(appointment, newAppointmentRequest);

            appointment.Save(
                newAppointmentRequest.SaveWithoutSending ? SendInvitationsMode.SendToNone : SendInvitationsMode.SendOnlyToAll);
        }

        public Task ForwardMail(ForwardMailRequest request)
        {
            if (request.BodyIsDocument)
                throw new MailException(UiPath_Mail.Exchange_DocumentBodyUnsupportedExceptionMessage);

            var service = GetExchangeService(CancellationToken.None);
            var message = request.MailMessage.TryGetMailMessageWithService<ExchangeMailMessage>();
            var emailMessage = EmailMessage.Bind(service, message.Id);
            if (emailMessage == null)
                return Task.CompletedTask;

            // The forward is first saved as a draft so that the returned EmailMessage can take a
            // subject, recipients and attachments. The encoded request body is placed before the
            // quoted original.
            var forwardMail = emailMessage.CreateForward();
            forwardMail.BodyPrefix = HtmlBodyHelper.HtmlEncode(request.Body);
            var forwardedMessage = forwardMail.Save();
            // A null or empty NewSubject falls back to the resource format applied to the original
            // subject.
            forwardedMessage.Subject = string.IsNullOrEmpty(request.NewSubject)
                ? string.Format(UiPath_Mail.ExchangeForwardFormat, emailMessage.Subject)
                : request.NewSubject;

            if (!request.To.IsNullOrEmpty())
                forwardedMessage.ToRecipients.AddRange(request.To, ';');

            if (!request.Cc.IsNullOrEmpty())
                forwardedMessage.CcRecipients.AddRange(request.Cc, ';');

            if (!request.Bcc.IsNullOrEmpty())
                forwardedMessage.BccRecipients.AddRange(request.Bcc, ';');

            if (!request.OnBehalfOf.IsNullOrEmpty())
                forwardedMessage.From = new EmailAddress(request.OnBehalfOf);

            foreach (var attachment in request.Files)
                forwardedMessage.Attachments.AddFileAttachment(attachment);

            // AlwaysOverwrite pushes every change made to the saved draft, and only after that is
            // it sent when IsDraft is false. Otherwise it stays in Drafts.
            forwardedMessage.Update(ConflictResolutionMode.AlwaysOverwrite);

            if (!request.IsDraft)
                forwardedMessage.SendAndSaveCopy();

            return Task.CompletedTask;
        }

        public Task ReplyToMail(ReplyToMailRequest request, bool replyToAll, CancellationToken cancellationToken)
        {
            if (request.BodyIsDocument)
                throw new MailException(UiPath_Mail.Exchange_DocumentBodyUnsupportedExceptionMessage);

            var service = GetExchangeService(cancellationToken);
            var message = request.MailMessage.TryGetMailMessageWithService<ExchangeMailMessage>();
            var emailMessage = EmailMessage.Bind(service, message.Id);
            if (emailMessage == null)
                return Task.CompletedTask;

            // Works like ForwardMail, but the reply already carries the original sender, or all
            // recipients when replyToAll is true. Those recipients are loaded after saving so the
            // additional addresses are merged with them through AddUniquesInRange.
            var replyMail = emailMessage.CreateReply(replyToAll);
            replyMail.BodyPrefix = HtmlBodyHelper.HtmlEncode(request.Body);
            var replyMessage = replyMail.Save();
            replyMessage.Load(new PropertySet
            {
                EmailMessageSchema.ToRecipients,
                EmailMessageSchema.CcRecipients
            });

            // Only a null NewSubject falls back to the reply format. An empty string is applied as
            // the subject, which differs from ForwardMail.
            replyMessage.Subject = request.NewSubject ??
                                   string.Format(UiPath_Mail.ExchangeReplyFormat, emailMessage.Subject);

            if (!request.AdditionalTo.IsNullOrEmpty())
                replyMessage.ToRecipients.AddUniquesInRange(request.AdditionalTo, ';');

            if (!request.AdditionalCc.IsNullOrEmpty())
                replyMessage.CcRecipients.AddUniquesInRange(request.AdditionalCc, ';');

            if (!request.Bcc.IsNullOrEmpty())
                replyMessage.BccRecipients.AddUniquesInRange(request.Bcc, ';');

            foreach (var attachment in request.Files)
                replyMessage.Attachments.AddFileAttachment(attachment);

            replyMessage.Update(ConflictResolutionMode.AlwaysOverwrite);

            if (!request.IsDraft)
                replyMessage.SendAndSaveCopy();

            return Task.CompletedTask;
        }

        /// <summary>
        /// All work runs on the thread pool, so validation and server errors surface through the
        /// returned Task rather than being thrown from this call.
        /// </summary>
        public Task SendMail(SendMailRequest request)
        {
            return Task.Run(() =>
            {
                if (request.BodyIsDocument)
                    throw new MailException(UiPath_Mail.Exchange_DocumentBodyUnsupportedExceptionMessage);

                var service = GetExchangeService(CancellationToken.None);
                var mailMessage = new EmailMessage(service);

                mailMessage.ToRecipients.AddRange(request.To, ';');

                // The recipient check follows parsing, so a To string that yields no address, such
                // as only separators, is rejected as well as a blank one.
                if (string.IsNullOrWhiteSpace(request.To) || mailMessage.ToRecipients.Count == 0)
                    throw new MailException(UiPath_Mail.SendMail_To_IsRequired_Exception);

                if (!request.Cc.IsNullOrEmpty())
                    mailMessage.CcRecipients.AddRange(request.Cc, ';');

                if (!request.Bcc.IsNullOrEmpty())
                    mailMessage.BccRecipients.AddRange(request.Bcc, ';');

                mailMessage.Subject = request.Subject;
                mailMessage.Body = HtmlBodyHelper.HtmlEncode(request.Body);
                foreach (var file in request.Files)
                    mailMessage.Attachments.AddFileAttachment(file);

                // Only service response errors are traced and rewrapped as MailException carrying
                // the server message; other exceptions propagate unchanged.
                try
                {
                    if (!request.IsDraft)
                        mailMessage.SendAndSaveCopy();
                    else
                        mailMessage.Save();
                }
                catch (ServiceResponseException ex)
                {
                    Trace.TraceError(ex.Message);
                    throw new MailException(ex.Message);
                }
            });
        }

        public void SyncAndWait()
        {
        }

        /// <summary>
        /// Blocks on a thread-pool task that awaits the factory, which refreshes the token before
        /// connecting. Running it through Task.Run keeps the await off any caller synchronization
        /// context. The token only stops the task if it is cancelled before the task starts.
        /// </summary>
        private ExchangeService GetExchangeService(CancellationToken cancellationToken)
        {
            return Task.Run(async () => 
                await _exchangeServiceFactory.RefreshTokenAndConnect(_connectionData), 
                    cancellationToken)
                       .ConfigureAwait(false).GetAwaiter().GetResult();
        }

        private Folder GetEmailFolderFromPath(ExchangeService service, IEmailFolderService folderService, string path,
            string sharedMailbox = null)
        {
            if (path == null)
                throw new ArgumentNullException(UiPath_Mail.NullFolderPath);

            // The well-known folder name lookup is tried first, and the path lookup is used only
            // when that returns null.
            return folderService.FromWellKnownFolderName(path, sharedMailbox, service) ?? folderService.FromPath(path, sharedMailbox, service);
        }

        /// <summary>
        /// Logs the failure message to Trace and rethrows the same exception, so callers still see
        /// the original type and stack.
        /// </summary>
        private ExchangeMailMessage ExtractMailMessage(ExchangeService exchangeService, Item item, PropertySet options)
        {
            ExchangeMailMessage mailMessage;
            try
            {
                var exchangeEmailMessage = EmailMessage.Bind(exchangeService, item.Id, options);
                mailMessage = _exchangeMailUtil.ConvertToExchangeMailMailMessage(exchangeEmailMessage, this);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                throw;
            }
            return mailMessage;
        }

        /// <summary>
        /// Recursively picks the folders whose parent equals parentId. For example, with root R, A
        /// under R and B under A, it returns [A with child B]. Folders whose parent chain never
        /// reaches the starting id are left out. Each level rescans the whole list.
        /// </summary>
        private List<FolderInfo.MailFolder> GetFolderTree(List<Folder> folders, FolderId parentId)
        {
            return (from x in folders.Where(t => t.ParentFolderId.Equals(parentId))
                    select new FolderInfo.MailFolder(x.DisplayName, GetFolderTree(folders, x.Id))).ToList();
        }

        /// <summary>
        /// The filter keeps IPF.Note folders whose hidden tag is false and excludes folders where
        /// the 0x361F boolean property is true.
        /// </summary>
        private IEnumerable<FolderInfo> GetSearchFolders(ExchangeService exchangeService)
        {
            Folder.Bind(exchangeService, WellKnownFolderName.SearchFolders);

            var filter = new SearchFilterCollection(LogicalOperator.And)
            {
                new IsEqualTo(FolderSchema.FolderClass, "IPF.Note"),
                new IsEqualTo(new ExtendedPropertyDefinition(PropTags.PrHiddenTag, MapiPropertyType.Boolean), false),
                new Not(new IsEqualTo(new ExtendedPropertyDefinition(0x361F, MapiPropertyType.Boolean), true))
            };

            var folders = ExtractSearchFolders(exchangeService, WellKnownFolderName.SearchFolders, filter).ToList();
            // When at least one search folder is found, all of them are returned as children of a
            // single named parent entry; otherwise the result is empty.
            return folders.Select(t =>
                    new FolderInfo.SearchFolder(t.DisplayName))
                .ToList()
                .Any()
                    ? new[] { new FolderInfo.SearchFoldersParent(UiPath_Mail.Exchange_SearchFolder_DisplayName, 
                            folders.Select(t => 
                                new FolderInfo.SearchFolder(t.DisplayName)).ToList()) }
                    : Enumerable.Empty<FolderInfo>();
        }

        /// <summary>
        /// Keeps non-hidden IPF.Note folders, excludes those whose direct parent is the
        /// recoverable-deletions folder, and builds the tree from the message root's id.
        /// </summary>
        private List<FolderInfo.MailFolder> GetRegularFolders(ExchangeService exchangeService)
        {
            var rootFolder = Folder.Bind(exchangeService, WellKnownFolderName.MsgFolderRoot);
            var excludedParentFolder = Folder.Bind(exchangeService, WellKnownFolderName.RecoverableItemsDeletions);
            var filters = new SearchFilterCollection(LogicalOperator.And)
            {
                new IsEqualTo(FolderSchema.FolderClass, "IPF.Note"),
                new IsEqualTo(new ExtendedPropertyDefinition(PropTags.PrHiddenTag, MapiPropertyType.Boolean), false),
                new IsNotEqualTo(FolderSchema.ParentFolderId, excludedParentFolder.Id.UniqueId)
            };

            var folders = ExtractFolders(exchangeService, WellKnownFolderName.MsgFolderRoot, filters);
            return GetFolderTree(folders, rootFolder.Id);
        }

        /// <summary>
        /// Pages through a deep folder search, requesting only ids, names, parent ids, the archive
        /// tag and the extended property named by PropTags.PrEntryTag.
        /// </summary>
        private static List<Folder> ExtractFolders(ExchangeService exchangeService, WellKnownFolderName parent, SearchFilterCollection filter)
        {
            var parentFolderIdEntryIdProperty = new ExtendedPropertyDefinition(PropTags.PrEntryTag, MapiPropertyType.Binary);
            var view = new FolderView(NumberOfItemsPerRequest)
            {
                Traversal = FolderTraversal.Deep,
                PropertySet = new PropertySet(BasePropertySet.IdOnly,
                    FolderSchema.DisplayName, FolderSchema.ParentFolderId, FolderSchema.ArchiveTag,
                    parentFolderIdEntryIdProperty)
            };

            var specialFolders = GetSpecialFoldersEntries(exchangeService);
            var listFolders = new List<Folder>();

            FindFoldersResults results;
            do
            {
                results = exchangeService.FindFolders(parent, filter, view);
                // That extended property is the only one requested, so index 0 holds it. Folders
                // without it are skipped, and folders whose hex entry id appears in the Inbox
                // special-entry set are dropped.
                listFolders.AddRange(from d in results.Folders
                                     where d.ExtendedProperties?.Count > 0
                                           && !specialFolders.Contains(GetEntryIdAsString(d.ExtendedProperties[0].Value as byte[]))
                                     select d);

                if (!results.NextPageOffset.HasValue)
                    break;
                view.Offset = results.NextPageOffset.Value;
            } while (results.MoreAvailable);

            return listFolders;
        }

        /// <summary>
        /// Same deep paged search as ExtractFolders, but without special-folder exclusion. It keeps
        /// only folders that return the property named by PropTags.PrExtendedFolderFlagsTag.
        /// </summary>
        private static List<Folder> ExtractSearchFolders(ExchangeService exchangeService, WellKnownFolderName parent, SearchFilterCollection filter)
        {
            var parentFolderIdEntryIdProperty = new ExtendedPropertyDefinition(PropTags.PrExtendedFolderFlagsTag, MapiPropertyType.Binary);
            var view = new FolderView(NumberOfItemsPerRequest)
            {
                Traversal = FolderTraversal.Deep,
                PropertySet = new PropertySet(BasePropertySet.IdOnly,
                    FolderSchema.DisplayName, FolderSchema.ParentFolderId, FolderSchema.ArchiveTag,
                    parentFolderIdEntryIdProperty)
            };
            var listFolders = new List<Folder>();

            FindFoldersResults results;
            do
            {
                results = exchangeService.FindFolders(parent, filter, view);
                listFolders.AddRange(from d in results.Folders where d.ExtendedProperties?.Count > 0 select d);

                if (!results.NextPageOffset.HasValue)
                    break;
                view.Offset = results.NextPageOffset.Value;
            } while (results.MoreAvailable);

            return listFolders;
        }

        /// <summary>
        /// Reads a binary-array property from the Inbox and collects the hex form of its first four
        /// entries. If the property is missing, has another shape or has fewer than four entries,
        /// the set is empty and ExtractFolders excludes nothing.
        /// </summary>
        private static HashSet<string> GetSpecialFoldersEntries(ExchangeService exchangeService)
        {
            var specialFoldersEntryIdProperty = new ExtendedPropertyDefinition(PropTags.PrAdditionalRenEntryIds, MapiPropertyType.BinaryArray);
            var inboxFolder = Folder.Bind(exchangeService, WellKnownFolderName.Inbox,
                new PropertySet(specialFoldersEntryIdProperty));
            var entries = new HashSet<string>();
            if (inboxFolder.ExtendedProperties.Count != 1 
                || !(inboxFolder.ExtendedProperties[0].Value is byte[][] specialFolderEntries) 
                || specialFolderEntries.Length < 4) 
                return entries;

            entries.Add(GetEntryIdAsString(specialFolderEntries[0]));
            entries.Add(GetEntryIdAsString(specialFolderEntries[1]));
            entries.Add(GetEntryIdAsString(specialFolderEntries[2]));
            entries.Add(GetEntryIdAsString(specialFolderEntries[3]));

            return entries;
        }

        private static string GetEntryIdAsString(byte[] value)
        {
            // BitConverter gives uppercase hex pairs joined by dashes, for example bytes 0A FF
            // become "0A-FF". Removing the dashes gives "0AFF", so ids compare as plain strings.
            return BitConverter.ToString(value).Replace("-", string.Empty);
        }

        private static IEnumerable<string> GetAttendees(string attendees)
        {
            if (string.IsNullOrEmpty(attendees))
                return Enumerable.Empty<string>();

            return attendees.Split(new[] { ';' }).Where(t => !string.IsNullOrEmpty(t));
        }

        internal EmailMessage GetMailItemById(string id)
            => EmailMessage.Bind(GetExchangeService(CancellationToken.None), id);

        /// <summary>
        /// Matches the subject exactly within the resolved folder and returns the earliest-received
        /// match from the first page. It returns null when nothing matches or the first item is not
        /// an EmailMessage.
        /// </summary>
        internal EmailMessage GetMailItemBySubject(string messageSubject, string folderName)
        {
            var exchangeService = GetExchangeService(CancellationToken.None);
            var destFolder = GetEmailFolderFromPath(exchangeService, _emailFolderService, folderName);
            var filter = new IsEqualTo(ItemSchema.Subject, messageSubject);
            var view = new ItemView(NumberOfItemsPerRequest);
            view.OrderBy.Add(ItemSchema.DateTimeReceived, SortDirection.Ascending);
            return destFolder.FindItems(filter, view).FirstOrDefault() as EmailMessage;
        }

        internal MailMessage GetMailMessageBySubject(string messageSubject, string folderName)
        {
            var exchangeService = GetExchangeService(CancellationToken.None);
            var emailMessage = GetMailItemBySubject(messageSubject, folderName);
            var options = new PropertySet(BasePropertySet.FirstClassProperties) { RequestedBodyType = BodyType.Text };
            // The found item is rebound with a text body and converted to an ExchangeMailMessage;
            // null passes through when no item matched.
            return emailMessage == null ? null : ExtractMailMessage(exchangeService, emailMessage, options);
        }
    }
}
