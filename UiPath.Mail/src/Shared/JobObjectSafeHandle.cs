/*
 * Wraps an owned native handle that counts zero or minus one as invalid, and closes it through
 * JobWrapper.CloseHandle when released.
 */
using Microsoft.Win32.SafeHandles;

namespace UiPath.Shared
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    class JobObjectSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public JobObjectSafeHandle() : base(true) { }

        protected override bool ReleaseHandle() => JobWrapper.CloseHandle(handle);
    }
}
