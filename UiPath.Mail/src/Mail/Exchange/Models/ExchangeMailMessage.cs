/*
 * Mail message bound to an Exchange proxy, whose Id is read from its "Uid" header rather than
 * stored separately.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Net.Mail;
using UiPath.Mail.Implementation;

namespace UiPath.Mail.Exchange.Models
{
    internal class ExchangeMailMessage : MailMessageWithService
    {
        public string Id { get => Headers["Uid"]; }

        public ExchangeMailMessage(ExchangeMailProxy mailService) : base(mailService) { }
    }
}
