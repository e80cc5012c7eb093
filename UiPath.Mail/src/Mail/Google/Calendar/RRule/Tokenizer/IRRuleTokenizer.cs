namespace UiPath.Mail.Google.Calendar.RRule.Tokenizer
{
    /// <summary>
    /// Interface that defines a component that can be used to tokenize the RRULE part of a calendar event.
    /// </summary>
    /// <remarks>
    /// Example of usage:
    ///
    /// IRRuleTokenizer tokenizer = createRruleTokenizer();
    /// IRRuleTokenContainer tokenContainer = tokeznizer.Tokenize(rruleInput);
    /// </remarks>
    internal interface IRRuleTokenizer
    {
        /// <summary>
        /// Takes the RRULE string input and parses it (tokenizes it) and returns the tokenized form
        /// </summary>
        /// <param name="rruleInput">the rrule string</param>
        /// <returns>the parsed (tokenized) form of the input</returns>
        IRRuleTokenContainer Tokenize(string rruleInput);
    }
}
