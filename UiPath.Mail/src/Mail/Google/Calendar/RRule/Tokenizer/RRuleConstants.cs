/*
 * Delimiters of an RRULE string: ';' between parts, '=' between name and value, ',' between list
 * values, as in FREQ=WEEKLY;BYDAY=MO,WE.
 */
namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer
{
    internal static class RRuleConstants
    {
        public const char RRuleSeparator = ';';
        public const char RRuleValueAssignmentOperator = '=';
        public const char RRuleMultipleValueSeparator = ',';
    }
}
