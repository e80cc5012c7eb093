/*
 * Values for the RRULE FREQ part, from SECONDLY up to YEARLY, written in upper case as in
 * FREQ=DAILY.
 */
namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer
{
    internal static class RRuleFreqValues
    {
        public const string Secondly = "SECONDLY";
        public const string Minutely = "MINUTELY";
        public const string Hourly = "HOURLY";
        public const string Daily = "DAILY";
        public const string Weekly = "WEEKLY";
        public const string Monthly = "MONTHLY";
        public const string Yearly = "YEARLY";
    }
}
