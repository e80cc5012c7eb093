/*
 * Finds, shows and minimizes native windows of the current process. A handle lookup tries the WPF
 * application's main window first. It then falls back to a search of top-level windows by process
 * id, then to the handle the Process class reports, and finally to a zero handle. Hide and Show
 * act on whatever handle they are given.
 */
namespace UiPath.Mail.Activities.Design.Common
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Interop;

    internal class NativeWindow
    {
        /// <summary>
        /// Never throws: any failure, including reading the current process, ends in IntPtr.Zero.
        /// </summary>
        public static IntPtr MainWindowHandle()
        {
            try
            {
                using (var process = Process.GetCurrentProcess())
                {
                    try
                    {
                        // for some reason MainWindowHandle can't be trusted to return the actual main process window
                        // use a special algorithm alternative.
                        return new MainWindowFinder(process.Id).GetMainWindow();
                    }
                    catch
                    {
                        // fallback in case main window handle algorithm raises an exception
                        return process.MainWindowHandle;
                    }
                }
            }
            catch
            {
                // It is possible that the process is running under another application  
                return IntPtr.Zero;
            }
        }

        public static IntPtr CurrentWindowHandle()
        {
            // Dispatcher.Invoke reads the WPF window on its own UI thread; a null dispatcher gives
            // null here and drops to the native fallback.
            var handleResult = Application.Current.Dispatcher?.Invoke(() => GetIntPtr(Application.Current.MainWindow));
            if (handleResult.HasValue && handleResult != IntPtr.Zero)
            {
                return handleResult.Value;
            }

            return MainWindowHandle();
        }

        public static bool Hide(IntPtr windowHandle)
        {
            // Despite its name, this minimizes the window rather than hiding it.
            return NativeMethods.ShowWindow(windowHandle, ShowWindowCommands.Minimize);
        }

        public static bool HideMain()
        {
            var windowHandle = MainWindowHandle();
            return Hide(windowHandle);
        }

        public static bool Show(IntPtr windowHandle)
        {
            if (NativeMethods.ShowWindow(windowHandle, ShowWindowCommands.Restore))
            {
                NativeMethods.SetForegroundWindow(windowHandle);
                return true;
            }

            return false;
        }

        public static bool ShowMain()
        {
            // only show the window when minimized 
            if (!NativeMethods.IsIconic(MainWindowHandle()))
            {
                return false;
            }

            return Show(MainWindowHandle());
        }

        public static IntPtr GetIntPtr(Window window)
        {
            try
            {
                var wih = new WindowInteropHelper(window);
                return wih.Handle;
            }
            catch (Exception e)
            {
                // Errors are only traced; callers get IntPtr.Zero, which CurrentWindowHandle
                // treats as having no window.
                Trace.TraceError($"Error while getting window handle: {e}.");
            }

            return IntPtr.Zero;
        }

        internal static void SetCurrentWindowAsOwner(Window dialog)
        {
            var windowInteropHelper = new WindowInteropHelper(dialog);
            // Owning the dialog by the current window keeps it above that window; a zero handle
            // leaves the dialog without an owner.
            windowInteropHelper.Owner = CurrentWindowHandle();
        }
    }
}
