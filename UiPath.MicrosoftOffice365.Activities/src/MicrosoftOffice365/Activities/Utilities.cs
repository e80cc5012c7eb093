/*
 * Rejects a name containing any of the characters / \ : * ? " < > |, throwing Office365Exception
 * with a message that lists them. Null or empty input passes without a check.
 */
using System.Text.RegularExpressions;

using UiPath.Shared.Localization;

namespace UiPath.MicrosoftOffice365.Activities
{
    public static class Utilities
    {
        public static void CheckInvalidCharacters(string input)
        {
            const string invalidPatterns = @"[/\\:*?""<>|]";
            // The Regex is built again on every call. The pattern is a single character class, so
            // one such character anywhere in the input is a match.
            Regex containsInvalidCharacters = new Regex(invalidPatterns);
            if (!string.IsNullOrEmpty(input) && containsInvalidCharacters.IsMatch(input))
            {
                // The message lists the characters by removing the brackets and the escape from the pattern.
                throw new Office365Exception(string.Format(UiPath.MicrosoftOffice365.Activities.Properties.Resources.CopyItemInvalidFileName, invalidPatterns.Substring(1, invalidPatterns.Length - 2).Replace(@"\\", @"\")));
            }
        }
    }
}
