namespace UiPath.Mail.Implementation
{
    /// <summary>
    /// How a filter compares a field with its value: text operators, and NewerThan/OlderThan/Equals
    /// for dates.
    /// </summary>
    internal enum MailFilterOperator
    {
        Contains,
        NotContains,
        StartsWith,
        EndsWith,
        Equals,
        IsEmpty,
        IsNotEmpty,
        NewerThan,
        OlderThan
    }
}
