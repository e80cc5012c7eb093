using System;

namespace UiPath.MicrosoftOffice365.Activities
{
    /// <summary>
    /// The error that the Office 365 activities raise for a request they refuse or that fails.
    /// </summary>
    public class Office365Exception : Exception
    {
        public Office365Exception(string message) : base(message)
        {
        }
    }
}
