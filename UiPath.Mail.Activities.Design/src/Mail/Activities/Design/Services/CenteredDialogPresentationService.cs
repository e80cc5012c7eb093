using System.Windows;
using UiPath.Mail.Activities.Design.Common;
using UiPath.Mail.Activities.Design.Contracts;

namespace UiPath.Mail.Activities.Design.Services
{
    /// <summary>
    /// Shows a dialog owned by the host's main window and centred on it.
    /// </summary>
    internal class CenteredDialogPresentationService : IDialogPresentationService
    {
        public bool? ShowDialog(Window window) => WindowHelper.ShowDialogCenteredOnMainWindow(window);
    }
}
