/*
 * Contract for one parsed RRULE part, exposing its name and an untyped value.
 */
namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer
{
    internal interface IRRuleToken
    {
        string GetName();

        object GetValue();
    }
}
