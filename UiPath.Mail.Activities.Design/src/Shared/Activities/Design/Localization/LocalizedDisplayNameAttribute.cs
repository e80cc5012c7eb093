using System;
using System.ComponentModel;
using UiPath.Mail.Activities.Design.Properties;

namespace UiPath.Shared.Activities.Design.Localization
{
    /// <summary>
    /// A display name read from the designer's resources by key; the key itself is shown when the
    /// resources have no such entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key) : base(key)
        {
        }

        public override string DisplayName => UiPath_Mail_Activities_Design.ResourceManager.GetString(DisplayNameValue) ?? DisplayNameValue;
    }
}
