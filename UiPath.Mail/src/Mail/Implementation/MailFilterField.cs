namespace UiPath.Mail.Implementation
{
    /// <summary>
    /// The mail field a filter looks at.
    /// </summary>
    internal enum MailFilterField
    {
        Body,
        From,
        Subject,
        To,
        CC,
        BCC,
        Date,
        Categories
    }
}
