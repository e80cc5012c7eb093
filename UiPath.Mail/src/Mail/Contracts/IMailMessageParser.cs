/*
 * Contract for asynchronously turning a source message of type T into a MailMessage, with a
 * predicate over attachment filenames and optional cancellation.
 */
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Mail.Contracts
{
    internal interface IMailMessageParser<T>
    {
        Task<MailMessage> Parse(T message, System.Func<string, bool> attachmentFilenameFilter, CancellationToken cancellationToken = default);
    }
}
