// Stand-in for the designer host's API (the host program's own SDK, which no registry serves).
// It holds only the members that the project's files use.
namespace UiPath.Studio.Activities.Api
{
    public interface IWorkflowDesignApi
    {
        IWindowOperationsService WindowOperations { get; }
    }

    public interface IWindowOperationsService
    {
        void DisableMainWindow();
        void EnableMainWindow();
        void MinimizeMainWindow();
        void RestoreMainWindow();
    }
}
