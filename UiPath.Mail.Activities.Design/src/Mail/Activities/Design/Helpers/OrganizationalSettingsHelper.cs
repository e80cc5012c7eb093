/*
 * Keeps the workflow design API's organizational settings service for later lookups, but only when
 * the API reports the "OrganizationalSettingsV1" feature; otherwise OrganizationalSettingsService
 * stays null and the settings proxy returns empty settings.
 */
using UiPath.Api;
using UiPath.Studio.Activities.Api;

namespace UiPath.Mail.Activities.Design.Helpers
{
    internal static class OrganizationalSettingsHelper
    {
        public static void Initialize(IWorkflowDesignApi workflowDesignApi)
        {
            if (((IHasFeature)workflowDesignApi).HasFeature("OrganizationalSettingsV1"))
            {
                InitializeInternal(workflowDesignApi);
            }
        }

        public static object OrganizationalSettingsService { get; private set; }

        private static void InitializeInternal(IWorkflowDesignApi workflowDesignApi)
        {
            OrganizationalSettingsService = workflowDesignApi.OrganizationalSettings;

        }
    }
}
