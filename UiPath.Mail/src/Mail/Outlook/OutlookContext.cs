/*
 * Outlook operation kinds; MoveMail attaches a code and resource key.
 */
namespace UiPath.Mail.Outlook
{
    internal enum OutlookContext
    {
        Generic,
        [Context(0x80004005, "MoveOutlookMailMessage_NotAMailException")]
        MoveMail,
    }
}
