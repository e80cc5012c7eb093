/*
 * Assembles one outgoing Exchange EmailMessage through chained calls. The constructor creates the
 * message for the service, and each With method changes it and returns the same builder. Build
 * hands back that same instance rather than a copy, so later With calls still change a message
 * already returned. SendMail in ExchangeMailService drives it in this order: sender, recipients,
 * subject, body, stream attachments, then file-path attachments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Microsoft.Exchange.WebServices.Data;

namespace UiPath.Mail
{
    internal class ExchangeMailBuilder
    {
        private EmailMessage _emailMessage;

        public ExchangeMailBuilder(ExchangeService service)
        {
            _emailMessage = new EmailMessage(service);
        }

        public ExchangeMailBuilder WithSubject(string subject)
        {
            _emailMessage.Subject = subject;
            return this;
        }

        public ExchangeMailBuilder WithFromAddress(string from, string name, string user)
        {
            if (name.IsNullOrEmpty())
            {
                //Use login user's username as sender name if not specificed
                name = user;
            }

            if (from.IsNullOrEmpty())
            {
                //Use login user's username as sender address if not specificed
                from = user;
            }

            _emailMessage.From = new EmailAddress(name, from);
            return this;
        }

        public ExchangeMailBuilder WithToAddress(List<string> addresses)
        {
            AddRecipients(_emailMessage.ToRecipients, addresses);
            return this;
        }

        public ExchangeMailBuilder WithCCAddress(List<string> addresses)
        {
            AddRecipients(_emailMessage.CcRecipients, addresses);
            return this;
        }

        public ExchangeMailBuilder WithBccAddress(List<string> addresses)
        {
            AddRecipients(_emailMessage.BccRecipients, addresses);
            return this;
        }

        public ExchangeMailBuilder WithReceiver(Receiver receiver)
        {
            // A null list on the receiver adds no recipients.
            WithToAddress(receiver.To);
            WithCCAddress(receiver.CC);
            WithBccAddress(receiver.BCC);

            return this;
        }

        /// <summary>
        /// Each string becomes one EmailAddress with only its address set, and duplicates are added
        /// as given.
        /// </summary>
        private void AddRecipients(EmailAddressCollection emailAddresses, List<string> addresses)
        {
            emailAddresses.AddRange(addresses.EmptyIfNull()
                .Select(a => new EmailAddress(a)));
        }

        public ExchangeMailBuilder WithBody(string body, bool isBodyHTML)
        {
            // isBodyHTML only sets the body type; the text itself is not converted.
            var bodyType = isBodyHTML ? BodyType.HTML : BodyType.Text;
            _emailMessage.Body = new MessageBody(bodyType, body);

            return this;
        }

        /// <summary>
        /// A stream is read from its current position to the end and attached as in-memory content
        /// under the attachment's Name. An attachment without a stream is attached from the file at
        /// the path held in its Name.
        /// </summary>
        public ExchangeMailBuilder WithAttachments(AttachmentCollection attachments)
        {
            if (attachments == null)
                return this;

            foreach (var attachment in attachments)
            {
                if (attachment == null)
                    continue;

                if (attachment.ContentStream != null)
                {
                    //FileName is not saved with ContentStream
                    //thus have to use ms to move content into byte array
                    using (var ms = new MemoryStream())
                    {
                        attachment.ContentStream.CopyTo(ms);
                        _emailMessage.Attachments.AddFileAttachment(attachment.Name, ms.ToArray());
                    }
                }
                else
                    _emailMessage.Attachments.AddFileAttachment(attachment.Name);
            }

            return this;
        }

        /// <summary>
        /// Each string is taken as a path to a file on disk.
        /// </summary>
        public ExchangeMailBuilder WithAttachments(List<string> attachments)
        {
            if (attachments == null)
                return this;
            foreach (var attachment in attachments)
            {
                _emailMessage.Attachments.AddFileAttachment(attachment);
            }

            return this;
        }

        public EmailMessage Build() => _emailMessage;
    }
}
