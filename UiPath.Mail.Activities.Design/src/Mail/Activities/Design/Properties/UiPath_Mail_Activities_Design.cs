/*
 * Each text property passes its own name to Get as the resource key, so renaming a property
 * changes the entry it asks for; all lookups share one ResourceManager and the Culture setting.
 */
using System.Globalization;
using System.Resources;

namespace UiPath.Mail.Activities.Design.Properties
{
    /// <summary>
    /// The designer's texts, read from UiPath_Mail_Activities_Design.resx by key in the current UI
    /// culture.
    /// </summary>
    internal static class UiPath_Mail_Activities_Design
    {
        private static ResourceManager s_resourceManager;

        /// <summary>
        /// Created on first access. The base name must match the embedded resource's full name, or
        /// every lookup throws MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            s_resourceManager ??= new ResourceManager("UiPath.Mail.Activities.Design.Properties.UiPath_Mail_Activities_Design", typeof(UiPath_Mail_Activities_Design).Assembly);

        /// <summary>
        /// While this is null, lookups use the calling thread's current UI culture; setting it
        /// overrides that for every text here.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string AddExchangeAccountDialog_AuthenticationTypeDefaultApp => Get(nameof(AddExchangeAccountDialog_AuthenticationTypeDefaultApp));
        internal static string AddExchangeAccountDialog_AuthenticationTypeCustomApp => Get(nameof(AddExchangeAccountDialog_AuthenticationTypeCustomApp));
        internal static string AddExchangeAccountDialog_InvalidApplicationID => Get(nameof(AddExchangeAccountDialog_InvalidApplicationID));
        internal static string AddGmailAccountDialog_AuthenticationTypeDefaultApp => Get(nameof(AddGmailAccountDialog_AuthenticationTypeDefaultApp));
        internal static string AddGmailAccountDialog_AuthenticationTypeCustomApp => Get(nameof(AddGmailAccountDialog_AuthenticationTypeCustomApp));
        internal static string AddGmailAccountDialog_InvalidClientID => Get(nameof(AddGmailAccountDialog_InvalidClientID));
        internal static string AddGmailAccountDialog_InvalidClientSecret => Get(nameof(AddGmailAccountDialog_InvalidClientSecret));

        /// <summary>
        /// GetString returns null for a key the resources lack, and these properties pass that null
        /// on unchanged.
        /// </summary>
        private static string Get(string key) => ResourceManager.GetString(key, Culture);
    }
}
