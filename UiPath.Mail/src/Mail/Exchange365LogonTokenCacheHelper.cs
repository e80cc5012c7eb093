/*
 * Connects an MSAL user token cache to a static Office365TokenRepository. Before each access, the
 * cache is loaded from the token the repository returns. After an access that changed the cache,
 * the serialized cache is stored back. Unlike the in-memory helper, these calls take no lock.
 */
using Microsoft.Identity.Client;

namespace UiPath.Mail
{
    internal static class Exchange365LogonTokenCacheHelper
    {
        /// <summary>
        /// One repository instance is shared by every cache hooked up through EnableSerialization.
        /// </summary>
        private static readonly Exchange.Office365TokenRepository Office365TokenStorage = new Exchange.Office365TokenRepository();

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            args.TokenCache.DeserializeMsalV3(Office365TokenStorage.GetToken());
        }

        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                Office365TokenStorage.StoreToken(args.TokenCache.SerializeMsalV3());
            }
        }
    }
}
