/*
 * Converts an Exchange EmailMessage into either a System.Net.Mail MailMessage or an
 * ExchangeMailMessage tied to a mail proxy. Both paths fill their builder through the same
 * BuildMessage steps, so the two results carry the same headers, addresses, subject and body. The
 * ExchangeMailMessageBuilder is passed where a MailMessageBuilder is expected. Attachments are
 * copied only on request, and GetMessages loads their content before asking for them.
 */
using System.Net.Mail;
using Microsoft.Exchange.WebServices.Data;
using UiPath.Mail.Exchange;
using UiPath.Mail.Exchange.Models;
using UiPath.Mail.Exchange.Utils;
using UiPath.Mail.ExchangeMail;

namespace UiPath.Mail
{
    internal class ExchangeMailUtil
    {
        public ExchangeMailMessage ConvertToExchangeMailMailMessage(EmailMessage exchangeMessage, ExchangeMailProxy mailProxy,
							   bool saveAttachments = false)
        {
            var builder = new ExchangeMailMessageBuilder(mailProxy);
            BuildMessage(builder, exchangeMessage, saveAttachments);
            return builder.BuildExchangeMailMessage();
        }

        public MailMessage ConvertToMailMessage(EmailMessage exchangeMessage, bool saveAttachments = false)
        {
            var builder = new global::UiPath.Mail.ExchangeMail.MailMessageBuilder();
            BuildMessage(builder, exchangeMessage, saveAttachments);
            return builder.Build();
        }

        private static void BuildMessage(global::UiPath.Mail.ExchangeMail.MailMessageBuilder builder, EmailMessage exchangeMessage,
            bool saveAttachments)
        {
            // The "Uid" header set next holds the Exchange UniqueId that DeleteMail,
            // MoveMessageToFolder and SaveAttachments later read back. The date headers use
            // DateTime.ToString, so their text follows the current culture.
            builder.WithPriority(exchangeMessage.Importance);

            //Headers
            builder.WithHeader("Uid", exchangeMessage.Id.UniqueId)
                .WithHeader("DateCreated", exchangeMessage.DateTimeCreated.ToString())
                .WithHeader("DateReceived", exchangeMessage.DateTimeReceived.ToString())
                .WithHeader("Date", exchangeMessage.DateTimeSent.ToString())
                .WithHeader("IsRead", exchangeMessage.IsRead.ToString());

            //From and Subject
            builder.WithFromAddress(exchangeMessage.From)
                .WithSender(exchangeMessage.Sender)
                .WithSubject(exchangeMessage.Subject);

            //Recipients
            builder.WithToRecipients(exchangeMessage.ToRecipients)
                .WithCCRecipients(exchangeMessage.CcRecipients)
                .WithBccRecipients(exchangeMessage.BccRecipients)
                .WithReplyToRecipients(exchangeMessage.ReplyTo);

            //Body
            builder.WithBody(exchangeMessage.Body);

            //Attachments
            if (saveAttachments)
                builder.WithAttachements(exchangeMessage.Attachments);
        }
    }
}
