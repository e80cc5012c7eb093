using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UiPath.FTP.Activities.Connectivity;

namespace Example
{
    /// <summary>Commands for the FTP part: the connection dialog's "Test connection".</summary>
    internal static class FtpCommands
    {
        public static void Register(IDictionary<string, Command> commands)
        {
            commands["ftp-test"] = new Command("ftp-test HOST PORT USER PASSWORD ftp|sftp [KEYFILE [PASSPHRASE]]", TestConnection);
        }

        /// <summary>
        /// Builds the session as the dialog does (protocol 0 for SFTP with "keyfile&lt;pass phrase&gt;",
        /// 1 for FTP with no key file), connects and says whether the connection is up.
        /// </summary>
        private static Task<int> TestConnection(string[] args)
        {
            var host = args[0];
            var port = int.Parse(args[1]);
            var username = args[2];
            var password = args[3];
            var secure = args[4] == "sftp";
            string keyFiles = null;
            if (args.Length > 5)
            {
                keyFiles = args.Length > 6 ? args[5] + "<" + args[6] + ">" : args[5];
            }

            var session = secure
                ? new FtpSessionGen(0, host, username, password, port, keyFiles)
                : new FtpSessionGen(1, host, username, password, port, "");
            try
            {
                session.Connect();
                if (session.IsConnected())
                {
                    Console.WriteLine("Connection is OK");
                    session.Disconnect();
                    return Task.FromResult(0);
                }
                Console.WriteLine("Connection failed");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Connection failed: " + ex.Message);
            }
            return Task.FromResult(1);
        }
    }
}
