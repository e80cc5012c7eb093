/*
 * Replaces the longest environment-variable value found in a path with %NAME%.
 */
namespace System
{
    public static class EnvironmentEx
    {
        internal static string CollapseEnvironmentVariables(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

            // Matching is case-insensitive because both sides are lowercased. As a result, the
            // returned path is lowercased even when nothing is replaced.
            path = path.ToLowerInvariant();

            var entry = new Collections.DictionaryEntry(string.Empty, string.Empty);
            Collections.IDictionary environmentVariables = Environment.GetEnvironmentVariables();
            foreach (string env in environmentVariables.Keys)
            {
                var value = ((string)environmentVariables[env]).ToLowerInvariant();
                // Uses a strict greater-than, so among values of equal length the first key
                // enumerated wins. Empty values never win.
                if (path.Contains(value) && value.Length > ((string)entry.Value).Length)
                {
                    entry.Key = env;
                    entry.Value = value;
                }
            }

            var result = (string)entry.Value;
            // Matches of length one are discarded. For example, "c:\windows\temp" with WINDIR set
            // to "C:\Windows" becomes "%WINDIR%\temp", with the key keeping its original case.
            return string.IsNullOrEmpty(result) || result.Length == 1
                ? path
                : path.Replace(result, "%" + entry.Key + "%");
        }
    }
}
