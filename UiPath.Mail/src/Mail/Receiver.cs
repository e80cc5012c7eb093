using System.Collections.Generic;

namespace UiPath.Mail
{
    /// <summary>
    /// Recipient addresses of a mail to send.
    /// </summary>
    public class Receiver
    {
        public List<string> To { get; set; } = new List<string>();
        public List<string> CC { get; set; } = new List<string>();
        public List<string> BCC { get; set; } = new List<string>();
    }
}
