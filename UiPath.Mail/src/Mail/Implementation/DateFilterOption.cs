namespace UiPath.Mail.Implementation
{
    /// <summary>
    /// A date counted back from today, or Exact for a date given by the caller.
    /// </summary>
    internal enum DateFilterOption
    {
        Today,
        Yesterday,
        LastWeek,
        LastMonth,
        LastYear,
        Exact
    }
}
