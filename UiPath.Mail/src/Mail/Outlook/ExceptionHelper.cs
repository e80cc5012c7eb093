/*
 * Turns COM errors from Outlook calls into OutlookException messages chosen per operation. Each
 * OutlookContext enum field can carry several ContextAttribute entries, each pairing a COM error
 * code with a resource key. Execute runs the call, and on a COMException, GetMessage picks the
 * entry whose code matches and formats it with the caller's arguments. Errors without a matching
 * entry keep the COM message, and exceptions other than COMException pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;


namespace UiPath.Mail.Outlook
{

    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    internal sealed class ContextAttribute : DescriptionAttribute
    {
        public ContextAttribute(uint error, string description) : base(description)
        {
            ErrorCode = error;
        }

        /// <summary>
        /// DescriptionValue is used as a resource key; if no resource has that name, the raw text
        /// passed to the constructor is shown.
        /// </summary>
        public override string Description => Properties.UiPath_Mail.ResourceManager.GetString(DescriptionValue) ?? base.Description;

        internal uint ErrorCode { get; }
    }

    internal static class OutlookContextHelper
    {
        internal static T Execute<T>(Func<T> func, OutlookContext context, params object[] contextParams)
        {
            try
            {
                return func();
            }
            catch (COMException e)
            {
                throw new OutlookException(GetMessage(e, context, contextParams), e);
            }
        }

        internal static void Execute(Action action, OutlookContext context, params object[] contextParams)
        {
            try
            {
                action();
            }
            catch (COMException e)
            {
                throw new OutlookException(GetMessage(e, context, contextParams), e);
            }
        }

        internal static string GetMessage(COMException e, OutlookContext context, params object[] contextParams)
        {
            // The attributes sit on the enum field named like the context value, so the context
            // must be a single defined member for the lookup to find a field.
            FieldInfo fi = context.GetType().GetField(context.ToString());
            ContextAttribute[] attributes = (ContextAttribute[])fi.GetCustomAttributes(typeof(ContextAttribute), false);

            string message = null;
            // ErrorCode is stored as uint so that HRESULTs like 0x80004005 can be written as
            // literals. The cast to int turns such a value into the negative number that
            // COMException.ErrorCode reports.
            IEnumerable<ContextAttribute> properAttribute = attributes.Where(attr => (int)attr.ErrorCode == e.ErrorCode);

            if (properAttribute.Any())
            {
                message = properAttribute.First().Description;
                // Formatting runs only when arguments are given, so a description with
                // placeholders but no arguments is returned as written.
                if (contextParams.Length > 0)
                {
                    message = string.Format(message, contextParams);
                }
            }

            return message ?? e.Message;
        }
    }
}
