/*
 * Disables or re-enables the Studio main window through the static WorkflowDesignApi, but only
 * once a caller has set HasWindowOperationsV2 to true; until then both public methods return
 * without effect.
 */
using UiPath.Studio.Activities.Api;

namespace UiPath.Persistence.Activities.Design.Utilities
{
    public static class StudioApiHelper
    {
        /// <summary>
        /// If this is null, or its WindowOperations is null, the null-conditional calls make every
        /// window operation a silent no-op.
        /// </summary>
        public static IWorkflowDesignApi WorkflowDesignApi { get; set; }
        public static bool HasWindowOperationsV2 { get; set; }

        public static void DisableStudioWindow()
        {
            if (!HasWindowOperationsV2)
                return;
            InternalDisableMainWindow();
        }
        public static void EnableStudioWindow()
        {
            if (!HasWindowOperationsV2)
                return;
            InternalEnableMainWindow();
        }
        private static void InternalDisableMainWindow()
        {
            WorkflowDesignApi?.WindowOperations?.DisableMainWindow();
        }
        private static void InternalEnableMainWindow()
        {
            // Re-enabling runs minimize, enable, then restore, in that order, all on this one
            // fetched service.
            IWindowOperationsService windowOperations = WorkflowDesignApi?.WindowOperations;
            windowOperations?.MinimizeMainWindow();
            windowOperations?.EnableMainWindow();
            windowOperations?.RestoreMainWindow();
        }
    }
}
