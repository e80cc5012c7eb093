/*
 * Carries the browser dialog's outcome: true when a selection was opened, false when cancelled.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UiPath.Shared.Activities.Design.Controls.RemoteResourceBrowser.Models
{
    [ExcludeFromCodeCoverage]
    public class CompletedEventArgs : EventArgs
    {
        public CompletedEventArgs(bool isSuccessful) => IsSuccessful = isSuccessful;

        public bool IsSuccessful { get; }
    }
}
