/*
 * Checks one name with Utilities.CheckInvalidCharacters. A normal return prints ok with exit 0,
 * and an Office365Exception prints its message with exit 1.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UiPath.MicrosoftOffice365.Activities;

namespace Example
{
    /// <summary>Commands for the Office 365 activities.</summary>
    internal static class OfficeCommands
    {
        public static void Register(IDictionary<string, Command> commands)
        {
            commands["file-name"] = new Command("file-name NAME   (prints ok or the error)", CheckFileName);
        }

        private static Task<int> CheckFileName(string[] args)
        {
            // Only Office365Exception is handled here. If no NAME is given, args[0] throws
            // IndexOutOfRangeException and Program prints the usage line.
            try
            {
                Utilities.CheckInvalidCharacters(args[0]);
                Console.WriteLine("ok");
                return Task.FromResult(0);
            }
            catch (Office365Exception e)
            {
                Console.WriteLine(e.Message);
                return Task.FromResult(1);
            }
        }
    }
}
