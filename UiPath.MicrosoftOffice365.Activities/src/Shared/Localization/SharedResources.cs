using UiPath.MicrosoftOffice365.Activities.Properties;

namespace UiPath.Shared.Localization
{
    /// <summary>
    /// When using shared resources from code, this helps us find the key in the right file
    /// When using in XAML, use:
    /// \{x:Static p:Resources.CancellationToken_DisplayName\}
    /// </summary>
    internal class SharedResources : UiPath.MicrosoftOffice365.Activities.Properties.Resources
    {
        public SharedResources() : base()
        {

        }
    }
}
