namespace UiPath.Mail.Extensions
{
    internal static class COMErrors
    {
        /// <summary>
        /// The unchecked cast keeps the HRESULT bit pattern as a negative int, so it can be
        /// compared with COMException.HResult.
        /// </summary>
        public const int CoEServerExecFailure = unchecked((int)0x80080005);
        
        /// <summary>
        /// <p>Thrown when a user attempts to create an instance of an object that is not registered, or when an error exists in the Registry that would disable the object.</p>
        /// <p>Example: CO_E_CLASSSTRING, REGDB_E_CLASSNOTREG</p>
        /// <p>MS docs: https://learn.microsoft.com/en-us/windows/win32/com/com-error-codes-1</p>
        /// </summary>
        public const int ClassNotRegistered = unchecked((int)0x80040154);
    }
}
