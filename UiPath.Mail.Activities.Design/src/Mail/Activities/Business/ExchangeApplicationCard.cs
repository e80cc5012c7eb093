using System.Activities;

namespace UiPath.Mail.Activities.Business
{
    /// <summary>
    /// The Microsoft 365 / Exchange card activity as its designer sees it: the chosen account's
    /// application, address and tenant, and the account's name. Its run-time part is not in this
    /// repository.
    /// </summary>
    public class ExchangeApplicationCard : Activity
    {
        public InArgument<string> ApplicationId { get; set; }

        public InArgument<string> EmailAddress { get; set; }

        public InArgument<string> TenantId { get; set; }

        public string Account { get; set; }
    }
}
