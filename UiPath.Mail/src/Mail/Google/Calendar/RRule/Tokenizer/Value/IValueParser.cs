/*
 * Contract for converting the raw string value of an RRULE part into an object, chosen by token
 * kind.
 */
using UiPath.Mail.Google.Calendar.RRule.Tokenizer.Token;

namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer.Value
{
    internal interface IValueParser
    {
        object ParseValue(ERRuleToken rRuleToken, string value);
    }
}
