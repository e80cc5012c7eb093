/*
 * Contract for validating the parts held in an already tokenized RRULE container.
 */
namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer.Validation
{
    internal interface IRRuleValidator
    {
        void ValidateRRuleParts(IRRuleTokenContainer tokenContainer);
    }
}
