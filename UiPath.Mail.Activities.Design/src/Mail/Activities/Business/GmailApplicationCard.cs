using System.Activities;

namespace UiPath.Mail.Activities.Business
{
    /// <summary>
    /// The Gmail card activity as its designer sees it: the chosen account's OAuth client, address
    /// and display name. Its run-time part is not in this repository.
    /// </summary>
    public class GmailApplicationCard : Activity
    {
        public InArgument<string> ClientId { get; set; }

        public InArgument<string> ClientSecret { get; set; }

        public InArgument<string> EmailAddress { get; set; }

        public string Account { get; set; }
    }
}
