using MailKit.Net.Smtp;
using MimeKit;
using System;

using Newtonsoft.Json.Linq;
using System.Linq;
using UiPath.Shared;

namespace System
{
    public static class EnvironmentEx
    {
        /// <summary>
        /// Replaces the longest environment variable value found in the path with its %NAME% form;
        /// the whole path is lowercased first, so the result is lowercase even when nothing is
        /// replaced.
        /// </summary>
        internal static string CollapseEnvironmentVariables(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

            path = path.ToLowerInvariant();

            var entry = new Collections.DictionaryEntry(string.Empty, string.Empty);
            Collections.IDictionary environmentVariables = Environment.GetEnvironmentVariables();
            foreach (string env in environmentVariables.Keys)
            {
                var path2 = ((string)environmentVariables[env]).ToLowerInvariant();
                if (path.Contains(path2) && path2.Length > ((string)entry.Value).Length)
                {
                    entry.Key = env;
                    entry.Value = path2;
                }
            }

            var result = (string)entry.Value;
            // A match of one character (for example a single drive letter or separator) is
            // ignored, so such short values never replace part of the path.
            return string.IsNullOrEmpty(result) || result.Length == 1
                ? path
                : path.Replace(result, "%" + entry.Key + "%");
        }
    }
}
