/*
 * Wraps the Gmail API client for the mail activities: sending or saving messages, listing message
 * IDs page by page, fetching a full message and turning it into a GmailMessage through a parser,
 * downloading chosen attachments, and mapping label names to IDs. Sending always creates a draft
 * first and then sends it only when needed. Message fetches all go through GetMailMessageAsync,
 * which differs only by the attachment filter passed to the parser. Attachments are fetched one
 * request at a time and added to the message passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Download;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Upload;
using MimeKit;
using UiPath.Mail.Contracts;
using UiPath.Mail.Extensions;
using UiPath.Mail.Google.Gmail.Models;
using UiPath.Mail.Utilities;

namespace UiPath.Mail.Google.Gmail.Extensions
{
	internal static class GmailExtensions
	{
		/// <summary>
		/// Serializes the MailMessage to RFC 822 MIME with MimeKit and uploads it as a new draft;
		/// when isDraft is false, that same draft, taken from the upload's response body, is then
		/// sent.
		/// </summary>
		public static async Task SendEmail(this GmailService client, MailMessage message, string userId,
			Draft draftBody, bool isDraft = false, Action<IUploadProgress> handler = null, CancellationToken cancellationToken = default)
		{
			using (var messageStream = new MemoryStream())
			{
				MimeMessage.CreateFromMailMessage(message).WriteTo(messageStream, default);

				var createDraftRequest = client.Users.Drafts.Create(
					draftBody,
					userId,
					messageStream,
					"message/rfc822");

				if (handler != null)
				{
					createDraftRequest.ProgressChanged += handler;
				}

				IUploadProgress uploadProgress = null;

				try
				{
					// The handler is detached in the finally block so the request keeps no
					// reference to it, even when the upload throws or is cancelled.
					uploadProgress = await createDraftRequest.UploadAsync(cancellationToken);
				}
				finally
				{
					if (handler != null)
					{
						createDraftRequest.ProgressChanged -= handler;
					}
				}

				// A failed upload is reported through the progress result rather than thrown, so
				// it is rethrown here with its original stack trace before any send is attempted.
				if (uploadProgress.Exception != null)
				{
					ExceptionDispatchInfo.Capture(uploadProgress.Exception).Throw();
				}

				if (!isDraft)
				{
					await client
						.Users
						.Drafts
						.Send(createDraftRequest.ResponseBody, userId)
						.ExecuteAsync(cancellationToken);
				}
			}
		}

		/// <summary>
		/// Collects at most maxResults message stubs, following page tokens; e.g. maxResults 120
		/// with pages of 50 takes 50, 50, then min(50, 120 - 100) = 20 and stops. With maxResults 0
		/// one page is still requested, but nothing is kept.
		/// </summary>
		public static async Task<IList<Message>> ListMessagesAsync(this GmailService client, string userId, string[] labelIds,
			string query, long maxResults, CancellationToken cancellationToken = default, long requestMaxResults = 50)
		{
			var emailMetadata = new List<Message>();
			var request = client.Users.Messages.List(userId);
			request.Q = query;
			request.LabelIds = labelIds;
			request.MaxResults = requestMaxResults;

			do
			{
				var response = await request.ExecuteAsync(cancellationToken);

				if (response?.Messages != null)
				{
					emailMetadata.AddRange(response.Messages.Take(Math.Min(response.Messages.Count, (int)maxResults - emailMetadata.Count)));
				}
				// A missing or empty page token means the last page was read, so the loop ends
				// even if fewer than maxResults were found.
				if (string.IsNullOrEmpty(response?.NextPageToken))
				{
					break;
				}
				request.PageToken = response.NextPageToken;

			} while (emailMetadata.Count < maxResults);

			return emailMetadata;
		}

		public static async Task<GmailMessage> GetMailMessageWithNoAttachmentsAsync(this GmailService client, IMailMessageParser<Message> parser,
			string userId, string messageId, CancellationToken cancellationToken = default)
		{
			return await GetMailMessageAsync(client, parser, userId, messageId, (s) => false, cancellationToken);
		}

		public static async Task<GmailMessage> GetMailMessageWithAllAttachmentsAsync(this GmailService client, IMailMessageParser<Message> parser,
			string userId, string messageId, CancellationToken cancellationToken = default)
		{
			return await GetMailMessageAsync(client, parser, userId, messageId, (s) => true, cancellationToken);
		}

		public static async Task<GmailMessage> GetMailMessageWithAttachmentsAsync(this GmailService client, IMailMessageParser<Message> parser,
			string userId, string messageId, Func<string, bool> attachmentFilter, CancellationToken cancellationToken = default)
		{
			return await GetMailMessageAsync(client, parser, userId, messageId, attachmentFilter, cancellationToken);
		}

		/// <summary>
		/// The filter sees the filename with invalid path characters removed, but each attachment
		/// is added under its original filename; matching attachments are downloaded one after
		/// another.
		/// </summary>
		public static async Task RetrieveAttachmentsForMessage(this GmailService client, GmailMessage message,
			Func<string, bool> filter, string userId, CancellationToken cancellationToken = default)
		{
			var filteredAttachments = message.AttachmentMetadata
				.Where(x => filter(PathHelpers.RemoveInvalidCharsFromFilename(x.filename, string.Empty)));

			foreach (var (filename, attachmentId, _) in filteredAttachments)
			{
				var attachmentMessagePart =
					await client.GetAttachmentAsync(message.MessageId, userId, attachmentId, cancellationToken)
						.ConfigureAwait(false);

				message.Attachments.Add(attachmentMessagePart.CreateAttachment(filename));
			}
		}

		/// <summary>
		/// Returns the IDs of existing labels whose names match any requested name, ignoring case,
		/// plus the requested names with no such label, each listed only once.
		/// </summary>
		public static async Task<(IEnumerable<string>, IEnumerable<string>)> GetLabelIdsFromNamesAsync(this GmailService client,
			IEnumerable<string> labelNames, string userId, CancellationToken cancellationToken = default)
		{
			var labelIDsToSend = new List<string>();
			var existingLabels = (await client.Users.Labels.List(userId).ExecuteAsync(cancellationToken)).Labels;

			var labelsNotFound = labelNames.Except(existingLabels.Select(x => x.Name), StringComparer.OrdinalIgnoreCase).ToList();

			var foundLabels = existingLabels.Where(x => labelNames.Any(name => String.Compare(name, x.Name, ignoreCase: true) == 0)).ToList();
			labelIDsToSend = labelIDsToSend.Concat(foundLabels.Select(x => x.Id)).ToList();

			return (labelIDsToSend, labelsNotFound);
		}

		private static async Task<MessagePartBody> GetAttachmentAsync(this GmailService client, string messageId, string userId,
			string attachId, CancellationToken cancellationToken = default)
		{
			return await client.Users.Messages.Attachments.Get(userId, messageId, attachId).ExecuteAsync(cancellationToken);
		}

		private static System.Net.Mail.Attachment CreateAttachment(this MessagePartBody attachPart, string fileName)
		{
			// The attachment's Data string is converted to bytes and wrapped in a MemoryStream
			// that the Attachment then holds.
			return new System.Net.Mail.Attachment(new MemoryStream(attachPart.Data.Base64StringToBase64Url()), fileName);
		}

		private static async Task<GmailMessage> GetMailMessageAsync(this GmailService client, IMailMessageParser<Message> parser,
			string userId, string messageId, Func<string, bool> attachmentFilter, CancellationToken cancellationToken = default)
		{
			var getMessageRequest = client.Users.Messages.Get(userId, messageId);
			// Full format returns the whole payload with its parts and attachment metadata, which
			// the parser needs.
			getMessageRequest.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Full;

			var message = await getMessageRequest.ExecuteAsync(cancellationToken);

			// The cast throws InvalidCastException if the parser returns any other IMailMessage
			// type.
			return (GmailMessage)await parser.Parse(message, attachmentFilter, cancellationToken);
		}
	}
}
