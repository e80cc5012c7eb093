/*
 * String constants for Graph mail errors, with error codes in the nested Codes class and a fixed
 * error message in Messages.
 */
namespace UiPath.Shared.Services.Graph.Mail
{
    internal static class ErrorConstants
    {
        internal static class Codes
        {
            public const string ItemNotFound = "itemNotFound";
            public const string GeneralException = "generalException";
        }
        internal static class Messages
        {
            public const string UnexpectedExceptionResponse = "Unexpected exception returned from the service.";
        }
    }
}
