/*
 * Names of the Gmail inbox categories offered as filter choices, from Primary, Social and
 * Promotions through Purchases and Reservations.
 */
namespace UiPath.Mail.Google.Gmail
{
    internal static class GmailCategoryFilters
    {
        /// <summary>
        /// Plain English labels, capitalized, not Gmail search operators.
        /// </summary>
        public const string CategoryFilterPrimary = "Primary";
        public const string CategoryFilterForums = "Forums";
        public const string CategoryFilterUpdates = "Updates";
        public const string CategoryFilterPersonal = "Personal";
        public const string CategoryFilterPromotions = "Promotions";
        public const string CategoryFilterSocial = "Social";
        public const string CategoryFilterReservations = "Reservations";
        public const string CategoryFilterPurchases = "Purchases";
    }
}
