/*
 * Two-letter RRULE weekday codes, as used in lists such as BYDAY=MO,WE,FR, with Monday through
 * Sunday mapped to MO through SU.
 */
namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer
{
    internal static class RRuleDaysOfWeekValues
    {
        public const string Monday = "MO";
        public const string Tuesday = "TU";
        public const string Wednesday = "WE";
        public const string Thursday = "TH";
        public const string Friday = "FR";
        public const string Saturday = "SA";
        public const string Sunday = "SU";
    }
}
