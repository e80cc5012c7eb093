using System;
using System.ComponentModel;
using UiPath.Mail.Properties;

namespace UiPath.Mail.Localization
{
    /// <summary>
    /// A display name read from the mail resources by key; the key itself is shown when the
    /// resources have no such entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key) : base(key)
        {
        }

        public override string DisplayName => UiPath_Mail.ResourceManager.GetString(DisplayNameValue) ?? DisplayNameValue;
    }
}
