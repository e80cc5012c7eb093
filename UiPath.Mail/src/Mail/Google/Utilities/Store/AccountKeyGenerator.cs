using System;

namespace UiPath.Mail.Google.Utilities.Store
{
    /// <summary>
    /// Makes the keys under which a new account and its tokens are stored.
    /// </summary>
    internal static class AccountKeyGenerator
    {
        /// <summary>
        /// A new key each time (32 hex digits), so no account takes another one's place.
        /// </summary>
        public static string GenerateStorageKey()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
