using System;
using System.Net;
using System.Threading;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace UiPath.Mail
{
    /// <summary>
    /// Opens MailKit clients. The SMTP client is only connected, because sending decides itself
    /// whether to log in; POP3 and IMAP clients are connected and logged in. A client whose connect
    /// or login fails is disposed before the error is passed on.
    /// </summary>
    internal static class MailServiceFactory
    {
        public static SmtpClient CreateSmtpClient(string server, int port, string email, string password, SecureSocketOptions options, CancellationToken cancellationToken, int timeout)
        {
            return Open(new SmtpClient(), server, port, null, null, options, cancellationToken, timeout);
        }

        public static Pop3Client CreatePop3Client(string server, int port, string email, string password, SecureSocketOptions options, CancellationToken cancellationToken, int timeout)
        {
            return Open(new Pop3Client(), server, port, email, password, options, cancellationToken, timeout);
        }

        public static ImapClient CreateImapClient(string server, int port, string email, string password, SecureSocketOptions options, CancellationToken cancellationToken, int timeout)
        {
            return Open(new ImapClient(), server, port, email, password, options, cancellationToken, timeout);
        }

        private static T Open<T>(T client, string server, int port, string email, string password, SecureSocketOptions options, CancellationToken cancellationToken, int timeout)
            where T : IMailService
        {
            try
            {
                client.Timeout = timeout;
                client.Connect(server, port, options, cancellationToken);
                if (email != null)
                {
                    client.Authenticate(new NetworkCredential(email, password), cancellationToken);
                }
                return client;
            }
            catch
            {
                client.Dispose();
                throw;
            }
        }
    }
}
