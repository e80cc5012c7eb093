namespace UiPath.Persistence.Activities.Model.Task
{
    /// <summary>
    /// The kind of a task; each concrete task class returns its own.
    /// </summary>
    public enum TaskType
    {
        FormTask
    }
}
