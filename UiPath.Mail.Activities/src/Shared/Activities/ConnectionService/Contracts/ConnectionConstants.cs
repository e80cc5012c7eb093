/*
 * Declares one shared string constant whose value matches its own name.
 */
namespace UiPath.Shared.Activities.ConnectionService.Contracts
{
    internal static class ConnectionConstants
    {
        public const string Connection = "Connection";
    }
}
