/*
 * Turns each kind of dialog (error, info, question, warning) into one call to
 * NativeMessageBox.Show with a fixed icon and button set. Show passes every argument through
 * unchanged. The other methods always ask for a top-most box.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UiPath.Shared
{
    [ExcludeFromCodeCoverage]
    public class MessageBoxService : IMessageBoxService
    {
        public NativeMessageBox.MessageBoxResult Show(string text, NativeMessageBox.MessageBoxOptions options, string caption, IntPtr? hWnd = null, bool showTopMost = true)
        {
            return NativeMessageBox.Show(text, options, caption, hWnd, showTopMost);
        }

        public NativeMessageBox.MessageBoxResult ShowError(string text, string title, IntPtr? hWnd = null)
        {
            return NativeMessageBox.Show(text, NativeMessageBox.MessageBoxOptions.IconHand, title, hWnd, true);
        }

        public NativeMessageBox.MessageBoxResult ShowInfo(string text, string title = null, IntPtr? hWnd = null)
        {
            return NativeMessageBox.Show(text, NativeMessageBox.MessageBoxOptions.IconAsterisk, title, hWnd, true);
        }

        /// <summary>
        /// Returns true only for a Yes result; any other result gives false.
        /// </summary>
        public bool ShowQuestion(string text, string title = null, IntPtr? hWnd = null)
        {
            return NativeMessageBox.Show(text, NativeMessageBox.MessageBoxOptions.YesNo | NativeMessageBox.MessageBoxOptions.IconQuestion, title, hWnd, true) == NativeMessageBox.MessageBoxResult.Yes;
        }

        public NativeMessageBox.MessageBoxResult ShowWarning(string text, string title = null, IntPtr? hWnd = null)
        {
            return NativeMessageBox.Show(text, NativeMessageBox.MessageBoxOptions.IconExclamation, title, hWnd, true);
        }

        public NativeMessageBox.MessageBoxResult ShowYesNoCancelQuestion(string text, string title = null, IntPtr? hWnd = null)
        {
            // The button style is the bitwise OR of the OkCancel and AbortRetryIgnore flags, so
            // the buttons shown depend on how those values combine in NativeMessageBox. The raw
            // result is returned.
            return NativeMessageBox.Show(text, NativeMessageBox.MessageBoxOptions.OkCancel | NativeMessageBox.MessageBoxOptions.AbortRetryIgnore | NativeMessageBox.MessageBoxOptions.IconAsterisk, title, hWnd, true);
        }
    }
}
