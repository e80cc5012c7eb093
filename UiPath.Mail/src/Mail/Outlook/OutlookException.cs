using System;

namespace UiPath.Mail.Outlook
{
    /// <summary>
    /// A failed mail client call, with the readable message for its context.
    /// </summary>
    internal class OutlookException : Exception
    {
        public OutlookException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
