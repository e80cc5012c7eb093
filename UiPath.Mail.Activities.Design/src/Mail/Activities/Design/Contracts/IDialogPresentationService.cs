using System.Windows;

namespace UiPath.Mail.Activities.Design.Contracts
{
    /// <summary>
    /// Shows WPF dialogs so they open owned by the surrounding designer window.
    /// </summary>
    internal interface IDialogPresentationService
    {
        /// <summary>
        /// Sets the <see cref="Window.Owner" /> property of the given <see cref="Window" />, to the nearest parent
        /// control of type <see cref="System.Windows.Window" />.
        /// </summary>
        /// <param name="window">Window associated with the dialog.</param>
        /// <returns>
        /// A <see langword="bool" /> indicating whether the dialog was accepted. If the dialog window is a system modal
        /// window, the return value equals the value of the
        /// <see cref="Window.DialogResult" /> property of the dialog box.
        /// Otherwise, the return value is <see langword="null" />.
        /// </returns>
        bool? ShowDialog(Window window);
    }
}
