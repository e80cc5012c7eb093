namespace UiPath.Mail.Activities.Design.Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Finds the first visible, unowned, non-popup top-level window of one process and caches it
    /// between calls.
    /// </summary>
    internal class MainWindowFinder
    {
        private readonly int _processId;
        private IntPtr _bestHandle = IntPtr.Zero;

        public MainWindowFinder(int processId)
        {
            _processId = processId;
        }

        /// <summary>
        /// Returns the cached handle while it still passes the same main-window test; otherwise it
        /// enumerates again, and returns zero when nothing matches.
        /// </summary>
        public IntPtr GetMainWindow()
        {
            // Copied to a local so the check and the return use the same value.
            var cachedHandle = _bestHandle;
            if (IsCachedHandleValid(cachedHandle))
            {
                return cachedHandle;
            }

            // reset the cached handle
            _bestHandle = IntPtr.Zero;

            var callback = new NativeMethods.EnumThreadWindowsCallback(EnumWindowsCallback);
            NativeMethods.EnumWindows(callback, IntPtr.Zero);
            // Keeps the delegate alive until EnumWindows returns, so the garbage collector cannot
            // collect it while native code still calls it.
            GC.KeepAlive(callback);
            return _bestHandle;
        }

        private bool IsCachedHandleValid(IntPtr handle)
        {
            return handle != IntPtr.Zero && IsMainWindowHandle(handle);
        }

        /// <summary>
        /// Returning true continues enumeration; returning false stops at the first match, so the
        /// first qualifying window in Z-order wins.
        /// </summary>
        private bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
        {
            if (!IsMainWindowHandle(handle))
            {
                return true;
            }

            // found the main Window, don't enumerate any more windows.
            _bestHandle = handle;
            return false;
        }

        private bool IsMainWindowHandle(IntPtr handle)
        {
            NativeMethods.GetWindowThreadProcessId(new HandleRef(this, handle), out int processParameter);
            // The process check comes first, so windows of other processes skip the owner,
            // visibility and style calls.
            return processParameter == _processId && IsMainWindow(handle);
        }

        // More specifically, the main window is the top-level window in the task list and in the ALT-TAB switch window, has no owner, is visible.
        // What I don't know how to determine is whether a window is a dialog of the main window or an other top-level window independent from it
        // (Typical example can be a message box with MessageBox.Show(null...)
        private bool IsMainWindow(IntPtr handle)
        {
            return NativeMethods.GetWindow(new HandleRef(this, handle), (int)GetWindowParameter.Owner) == IntPtr.Zero
                && NativeMethods.IsWindowVisible(new HandleRef(this, handle))
                && (NativeMethods.GetWindowLong(new HandleRef(this, handle), (int)GetWindowLong.Style) & (uint)WindowStyle.Popup) != (uint)WindowStyle.Popup;
        }
    }
}
