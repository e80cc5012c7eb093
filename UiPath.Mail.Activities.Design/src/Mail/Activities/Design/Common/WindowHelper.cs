namespace UiPath.Mail.Activities.Design.Common
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// Gives dialogs a native owner and centres them over it, accounting for DPI scaling.
    /// </summary>
    internal class WindowHelper
    {
        /// <summary>
        /// Leaves an owner that is already set untouched.
        /// </summary>
        public static void SetMainWindowAsOwner(Window secondDomainWindow)
        {
            var windowInteropHelper = new WindowInteropHelper(secondDomainWindow);
            // The handle must exist before it can be compared with the main window handle below.
            windowInteropHelper.EnsureHandle();
            if (windowInteropHelper.Owner != IntPtr.Zero)
            {
                return;
            }

            var finder = new MainWindowFinder();
            var mainHWnd = finder.FindMainWindow(Process.GetCurrentProcess().Id);
            if (mainHWnd != windowInteropHelper.Handle)
            {
                // we don't want to set ourselves as parent, will fail
                windowInteropHelper.Owner = mainHWnd;
            }
        }

        public static bool? ShowDialogCenteredOnMainWindow(Window childWindow)
        {
            SetMainWindowAsOwner(childWindow);

            // instantiate WindowInteropHelper **AFTER** setting the owner above
            var helper = new WindowInteropHelper(childWindow);
            // The handle has to be ensured to be created, because when the WindowState of the main window is minimized
            // the handle is not created for the dialog, so the Handle property return 0 
            // and NativeMethods.GetWindowRect throws
            // EnsureHandle create the handle of the dialog, so no exception when GetWindowRect is called
            helper.EnsureHandle();
            var hwndChild = helper.Handle;

            // If no owner was found, there is no main window to centre on, and the dialog keeps the
            // startup location from XAML.
            if (helper.Owner == IntPtr.Zero)
            {
                return childWindow.ShowDialog();
            }

            NativeMethods.GetWindowRect(helper.Owner, out RECT rcMain);
            NativeMethods.GetWindowRect(hwndChild, out RECT rcChild);
            var source = HwndSource.FromHwnd(hwndChild);
            // Converts device pixels to device-independent units, since Left, Top, Width and
            // Height of a WPF window use those units. For example, at 150 percent scaling a 1500
            // pixel wide main window is 1000 units wide.
            var transformToDeviceDpi = source.CompositionTarget.TransformFromDevice;
            var targetSizeInDeviceDpi = transformToDeviceDpi.Transform(new Point(rcMain.Width, rcMain.Height));
            var targetLocationInDeviceDpi = transformToDeviceDpi.Transform(new Point(rcMain.Left, rcMain.Top));
            var childSizeInDeviceDpi = transformToDeviceDpi.Transform(new Point(rcChild.Width, rcChild.Height));
            // Manual placement is required, otherwise the startup location from XAML overrides
            // Left and Top.
            childWindow.WindowStartupLocation = WindowStartupLocation.Manual;
            // Centres horizontally: a main window at 100 units, 1000 units wide, and a 400 unit
            // dialog give 100 + (1000 - 400) / 2 = 400.
            // The dialog's size is taken from its native rectangle, so a window sized to content
            // is centred too.
            childWindow.Left = targetLocationInDeviceDpi.X + ((targetSizeInDeviceDpi.X - childSizeInDeviceDpi.X) / 2);
            childWindow.Top = targetLocationInDeviceDpi.Y + ((targetSizeInDeviceDpi.Y - childSizeInDeviceDpi.Y) / 2);
            return childWindow.ShowDialog();
        }

        /// <summary>
        /// Sequential layout matches the native rectangle structure that GetWindowRect fills, field
        /// by field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Right and Bottom are exclusive edges, so the width is the difference with no added
            /// one.
            /// </summary>
            public int Width => this.Right - this.Left;

            public int Height => this.Bottom - this.Top;
        }

        internal class MainWindowFinder
        {
            private IntPtr _bestHandle;
            private int _processId;

            /// <summary>
            /// Resets state on every call, so no handle is cached between searches.
            /// </summary>
            public IntPtr FindMainWindow(int processId)
            {
                this._bestHandle = IntPtr.Zero;
                this._processId = processId;
                var callback = new NativeMethods.EnumThreadWindowsCallback(this.EnumWindowsCallback);
                NativeMethods.EnumWindows(callback, IntPtr.Zero);
                GC.KeepAlive(callback);
                return this._bestHandle;
            }

            // More specifically, the main window is the top-level window in the task list and in the ALT-TAB switch window, has no owner, is visible.
            // What I don't know how to determine is whether a window is a dialog of the main window or an other top-level window independent from it
            // (Typical example can be a message box with MessageBox.Show(null...)
            private bool IsMainWindow(IntPtr handle)
            {
                if (NativeMethods.GetWindow(new HandleRef(this, handle), (int)GetWindowParameter.Owner) != IntPtr.Zero || !NativeMethods.IsWindowVisible(new HandleRef(this, handle)) || (NativeMethods.GetWindowLong(new HandleRef(this, handle), (int)GetWindowLong.Style) & (uint)WindowStyle.Popup) == (uint)WindowStyle.Popup)
                    return false;
                return true;
            }

            private bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
            {
                NativeMethods.GetWindowThreadProcessId(new HandleRef(this, handle), out int processParameter);
                if (processParameter != this._processId || !IsMainWindow(handle))
                {
                    return true;
                }

                // found the main Window, don't enumerate any more windows.
                this._bestHandle = handle;
                return false;
            }
        }

        /// <summary>
        /// The values are the native style bits; Popup is the top bit, hence the unsigned base
        /// type.
        /// </summary>
        internal enum WindowStyle : uint
        {
            Child = 0x40000000,
            Popup = 0x80000000,
        }

        internal enum GetWindowLong
        {
            /// <summary>
            /// The native index for the window style, which is negative.
            /// </summary>
            Style = -16,
        }

        internal enum GetWindowParameter
        {
            /// <summary>
            /// The native command that asks GetWindow for the owner window.
            /// </summary>
            Owner = 4,
        }

        internal static class NativeMethods
        {
            internal delegate bool EnumThreadWindowsCallback(IntPtr hWnd, IntPtr lParam);

            [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            internal static extern bool EnumWindows(NativeMethods.EnumThreadWindowsCallback callback, IntPtr extraData);

            [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
            internal static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern bool IsWindowVisible(HandleRef hWnd);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern uint GetWindowLong(HandleRef hWnd, int nIndex);

            [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            internal static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);

            [DllImport("user32.dll")]
            internal static extern int GetWindowRect(IntPtr hwnd, out RECT rect);

        }
    }
}
