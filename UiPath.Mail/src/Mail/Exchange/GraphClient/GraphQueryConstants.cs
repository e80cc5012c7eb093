/*
 * OData $filter fragments for Microsoft Graph mail queries: property paths for recipients, sender,
 * subject, body and categories, fixed unread and attachment conditions, joining operators, and
 * string.Format templates that FilterToGraphQueryMapper fills in.
 */
namespace UiPath.Mail.Exchange.GraphClient
{
    internal static class GraphQueryConstants
    {
        public const string MailUnreadQuery = "isRead ne true";
        public const string MailWithAttachmentsQuery = "hasAttachments eq true";
        public const string MailQueryAndOperator = "and";
        public const string MailQueryOrOperator = "or";
        public const string MailToQuery = "(toRecipients/emailAddress/address)";
        public const string MailSubjectQuery = "subject";
        public const string MailCcQuery = "(ccRecipients/emailAddress/address)";
        public const string MailBccQuery = "(bccRecipients/emailAddress/address)";
        public const string MailFromQuery = "(from/emailAddress/address)";
        public const string MailBodyQuery = "body";
        public const string MailCategoriesQuery = "categories";
        /// <summary>
        /// In these templates {0} takes the value inside single quotes and {1} takes the property
        /// path, so value x on the subject field gives contains(subject,'x'); the mapper doubles
        /// any quote in the value first.
        /// </summary>
        public const string ContainsQueryTemplate = "contains({1},'{0}')";
        public const string NotContainsQueryTemplate = "not contains({1},'{0}')";
        public const string StartsWithQueryTemplate = "startsWith({1},'{0}')";
        public const string EndsWithQueryTemplate = "endsWith({1},'{0}')";
        /// <summary>
        /// Uses only the property path, so any value passed as {0} is ignored.
        /// </summary>
        public const string IsEmptyQuery = "{1} eq null";
        public const string EqualsQueryTemplate = "{1} eq '{0}'";
        /// <summary>
        /// The date templates fill only {0} and always compare receivedDateTime, whatever field was
        /// chosen.
        /// </summary>
        public const string BeforeQueryTemplate = "receivedDateTime lt {0}";
        public const string AfterQueryTemplate = "receivedDateTime gt {0}";
        public const string NegatedConditionTemplate = "not ({0})";
        public const string FilterDateFormat = "yyyy-MM-dd";
    }
}
