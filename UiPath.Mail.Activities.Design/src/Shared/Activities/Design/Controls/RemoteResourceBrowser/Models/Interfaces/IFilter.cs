namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models.Interfaces
{
    /// <summary>
    /// Repository file filter interface.
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Gets the name of the file filter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the value of the file filter.
        /// </summary>
        string Value { get; }
    }
}
