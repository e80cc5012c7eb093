namespace UiPath.Shared.Authentication.Microsoft.Services
{
    /// <summary>
    /// Names shared by the Microsoft sign-in code.
    /// </summary>
    internal static class AuthenticationConstants
    {
        /// <summary>
        /// The encrypted file that keeps the signed-in Microsoft accounts.
        /// </summary>
        public const string AccountsFilename = "accounts.bin";
    }
}
