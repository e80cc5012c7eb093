/*
 * Keeps an MSAL token cache on disk, encrypted with DPAPI for the current Windows user.
 * GetUserCache sets shared static state (application id, mode flags, file path) and, on its first
 * call, creates one process-wide TokenCache and registers both access callbacks. Before each cache
 * access the file is read, unprotected and deserialized; after an access that changed state or
 * reported a different client id, the cache is serialized, protected and written back. When
 * neither mode flag is set, the callbacks derive the file name from the account's username.
 */
using Microsoft.Identity.Client;
using System.IO;
using System.Security.Cryptography;

namespace UiPath.MicrosoftOffice365.Helpers
{
    internal static class TokenCacheHelper
    {
        public static readonly string CacheFile = "msalcache.bin";
        private static readonly string DirName = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "DataStore.Office365");

        /// <summary>
        /// Shared by every caller, so later GetUserCache calls only change the path and flags used
        /// by the existing callbacks.
        /// </summary>
        private static TokenCache _userTokenCache;
        private static string FileName { get; set; }

        private static bool InteractiveToken { get; set; }
        private static bool IntegratedWindowsAuthentication { get; set; }

        private static string ApplicationId { get; set; }

        public static TokenCache GetUserCache(string appId, bool interactiveToken, bool integratedWindowsAuthentication)
        {
            ApplicationId = appId;
            // If both flags are passed, interactive wins and the Windows-authentication flag is
            // left untouched.
            if (interactiveToken)
            {
                InteractiveToken = interactiveToken;
                FileName = Path.Combine(DirName, "InteractiveToken-" + CacheFile);
            }
            else if (integratedWindowsAuthentication)
            {
                IntegratedWindowsAuthentication = integratedWindowsAuthentication;
                FileName = Path.Combine(DirName, "IntegratedWindowsAuthentication-" + CacheFile);
            }

            if (_userTokenCache == null)
            {
                _userTokenCache = new TokenCache();

                // Done before the callbacks run, because File.WriteAllBytes fails when the folder
                // is missing.
                if (!Directory.Exists(DirName))
                    Directory.CreateDirectory(DirName);

                _userTokenCache.SetBeforeAccess(BeforeAccessNotification);
                _userTokenCache.SetAfterAccess(AfterAccessNotification);
            }
            return _userTokenCache;
        }

        public static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            if (!InteractiveToken && !IntegratedWindowsAuthentication)
            {
                FileName = Path.Combine(DirName, args.Account?.Username + "-" + CacheFile);
            }
            // A missing file deserializes null, leaving the cache empty.
            args.TokenCache.Deserialize(File.Exists(FileName)
                ? ProtectedData.Unprotect(File.ReadAllBytes(FileName),
                    null,
                    DataProtectionScope.CurrentUser)
                : null);
        }

        public static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged || args.ClientId != ApplicationId)
            {
                if (!InteractiveToken && !IntegratedWindowsAuthentication)
                {
                    FileName = Path.Combine(DirName, args.Account?.Username + "-" + CacheFile);
                }
                File.WriteAllBytes(FileName, ProtectedData.Protect(args.TokenCache.Serialize(), null,
                    DataProtectionScope.CurrentUser));
            }
        }
    }
}
