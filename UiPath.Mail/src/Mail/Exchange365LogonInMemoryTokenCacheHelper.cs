/*
 * Keeps an MSAL token cache in one static byte array that every cache hooked up here shares.
 * EnableSerialization registers two callbacks. Before each access, the cache is loaded from the
 * array. After an access that changed the cache, the cache is written back. A lock guards each
 * read and write of the array.
 */
using Microsoft.Identity.Client;

namespace UiPath.Mail
{
    internal static class Exchange365LogonInMemoryTokenCacheHelper
    {
        /// <summary>
        /// Process-wide and shared by all hooked caches, so the last write from any of them is what
        /// the next access loads.
        /// </summary>
        private static byte[] _storage = null;
        private static readonly object LockObj = new object();

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (LockObj)
            {
                args.TokenCache.DeserializeMsalV3(_storage);
            }
        }

        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                lock (LockObj)
                {
                    _storage = args.TokenCache.SerializeMsalV3();
                }
            }
        }
    }
}
