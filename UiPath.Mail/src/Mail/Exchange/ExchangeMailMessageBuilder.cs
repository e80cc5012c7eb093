/*
 * Builds Exchange mail: the constructor seeds the inherited _mailMessage with an
 * ExchangeMailMessage tied to the proxy, and BuildExchangeMailMessage returns it under that type.
 */
using System.Net.Mail;
using UiPath.Mail.Exchange.Models;
using UiPath.Mail.ExchangeMail;

namespace UiPath.Mail.Exchange
{
    internal class ExchangeMailMessageBuilder : MailMessageBuilder
    {
        public ExchangeMailMessageBuilder(ExchangeMailProxy exchangeProxy)
        {
            _mailMessage = new ExchangeMailMessage(exchangeProxy);
        }

        public ExchangeMailMessage BuildExchangeMailMessage() 
        {
            return _mailMessage as ExchangeMailMessage ;
        }
    }
}
