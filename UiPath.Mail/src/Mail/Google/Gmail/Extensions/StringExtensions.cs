/*
 * Decodes base64url text into bytes, or into a UTF-8 string, by restoring '+' and '/' before
 * standard base64 decoding.
 */
using System;
using System.Text;

namespace UiPath.Mail.Google.Gmail.Extensions
{
    public static class StringExtensions
    {
        public static string Base64StringToUTF8String(this string s)
        {
            return Encoding.UTF8.GetString(Base64StringToBase64Url(s));
        }

        public static byte[] Base64StringToBase64Url(this string s)
        {
            // Input whose length is not a multiple of four throws FormatException.
            return Convert.FromBase64String(s.Replace('-', '+').Replace('_', '/'));
        }
    }
}
