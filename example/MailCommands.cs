/*
 * Each mail command turns its arguments into an Options object, builds user, server and receiver
 * settings from it, and hands them to MailServiceMethods for SMTP, POP3 or IMAP work. Every
 * connection here uses SecureSocketEncryption.None and a 30000 timeout. Forward and Move first
 * fetch a message over IMAP with FindBySubject and then act on it. Query only prints Graph filter
 * text built from its words, and Accounts reads and writes the stored account list. Run wraps each
 * action: a library failure becomes a printed error and exit code 1, while
 * IndexOutOfRangeException passes up so Program can print the usage line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Mail;
using UiPath.Mail.Exchange;
using UiPath.Mail.Exchange.GraphClient.Queries;
using UiPath.Shared.Authentication.Microsoft.Models;
using UiPath.Shared.Authentication.Microsoft.Services;
using UiPath.Mail.Implementation;
using UiPath.Mail.Properties;
using UiPath.Shared.Services.Graph.Mail.Models;

namespace Example
{
    /// <summary>
    /// Commands for the mail runtime: SMTP, POP3 and IMAP against a mail server, Graph mail
    /// queries, and the stored Exchange accounts. Options are "--name value"; flags stand alone.
    /// </summary>
    internal static class MailCommands
    {
        /// <summary>
        /// Shared by the usage lines, and names the options that Options.User and Options.Server
        /// read. Every connecting command needs all four.
        /// </summary>
        private const string Login = "--server HOST --port N --user U --password P";

        /// <summary>
        /// Each key is the first word of its usage line. Writing into the dictionary replaces any
        /// command registered earlier under the same key.
        /// </summary>
        public static void Register(IDictionary<string, Command> commands)
        {
            commands["mail-send"] = new Command($"mail-send {Login} --to A [--cc A] [--bcc A] [--from A] --subject S --body B [--attach FILE]...", Send);
            commands["mail-forward"] = new Command($"mail-forward {Login} --imap-port N [--folder F] --subject S --to A --body B   (forwards the newest message with subject S as an attachment)", Forward);
            commands["mail-pop3"] = new Command($"mail-pop3 {Login} [--top N] [--delete]", Pop3);
            commands["mail-imap"] = new Command($"mail-imap {Login} [--folder F] [--top N] [--unread] [--mark-read] [--delete]", Imap);
            commands["mail-move"] = new Command($"mail-move {Login} --subject S --from F --to F   (moves the newest message with subject S)", Move);
            commands["mail-search"] = new Command($"mail-search {Login} [--folder F] [--text T] [--in body,from,to,cc,bcc] [--after D] [--before D] [--on D] [--unread] [--top N]", Search);
            commands["mail-query"] = new Command("mail-query string FIELD OPERATOR VALUE | date OPERATOR (OPTION|yyyy-MM-dd) | raw [--search] [--unread] [--attachments] [--importance Q] QUERY", Query);
            commands["mail-accounts"] = new Command("mail-accounts [--file PATH] list | add APPLICATION_ID EMAIL [TENANT_ID] | popular", Accounts);
        }

        /// <summary>
        /// Repeated --attach options all become attachments, because All returns every value in
        /// order. With no --attach, an empty list is passed. The --port value is the SMTP port.
        /// </summary>
        private static Task<int> Send(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() =>
            {
                var message = new MailMessage { Subject = o.Get("--subject"), Body = o.Get("--body") };
                MailServiceMethods.SendSMTPMail(message, o.User(), o.Receiver(), o.Server("--port"), SecureSocketEncryption.None,
                    o.All("--attach"), CancellationToken.None, true, null);
                Console.WriteLine($"sent \"{message.Subject}\" to {string.Join(", ", o.All("--to"))}");
            });
        }

        /// <summary>
        /// Two ports are involved here. The message is looked up over IMAP on --imap-port, and then
        /// sent over SMTP on --port.
        /// </summary>
        private static Task<int> Forward(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() =>
            {
                var original = FindBySubject(o, "--imap-port", "--folder");
                // When no message matches, FindBySubject has already printed that. The action then
                // returns normally, so Run still reports exit code 0.
                if (original == null)
                {
                    return;
                }
                // The fetched message itself is passed in place of a new one, and --body goes as
                // the last argument instead of the message body.
                MailServiceMethods.SendSMTPMail(original, o.User(), o.Receiver(), o.Server("--port"), SecureSocketEncryption.None,
                    null, CancellationToken.None, false, o.Get("--body"));
                Console.WriteLine($"forwarded \"{original.Subject}\" to {string.Join(", ", o.All("--to"))}");
            });
        }

        /// <summary>
        /// If --top is absent, Int passes 0. A --delete flag is passed on as true.
        /// </summary>
        private static Task<int> Pop3(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() => Print(MailServiceMethods.GetPOP3Messages(o.User(), o.Server("--port"), o.Int("--top"),
                SecureSocketEncryption.None, o.Has("--delete"), CancellationToken.None)));
        }

        /// <summary>
        /// If --folder is absent, it is passed as null. The three flags map in order to the delete,
        /// unread-only and mark-read arguments.
        /// </summary>
        private static Task<int> Imap(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() => Print(MailServiceMethods.GetIMAPMessages(o.User(), o.Server("--port"), o.Int("--top"), o.Get("--folder"),
                SecureSocketEncryption.None, o.Has("--delete"), o.Has("--unread"), o.Has("--mark-read"), CancellationToken.None)));
        }

        /// <summary>
        /// In this command --from and --to name IMAP folders. The single --port serves both for
        /// finding the message and for moving it.
        /// </summary>
        private static Task<int> Move(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() =>
            {
                var message = FindBySubject(o, "--port", "--from");
                if (message == null)
                {
                    return;
                }
                MailServiceMethods.MoveIMAPMailToFolder(o.User(), o.Server("--port"), o.Get("--to"), null, message,
                    SecureSocketEncryption.None, CancellationToken.None);
                // The Uid and folder are read from the headers that the fetched message carries
                // under the library's header names.
                Console.WriteLine($"moved \"{message.Subject}\" (Uid {message.Headers[NonLocalizableResources.UidHeader]}) from {message.Headers[NonLocalizableResources.FolderHeader]} to {o.Get("--to")}");
            });
        }

        /// <summary>
        /// Unlike Pop3 and Imap, this command leaves Top as null when --top is absent. Missing
        /// dates come through as default(DateTime).
        /// </summary>
        private static Task<int> Search(string[] args)
        {
            var o = Options.Parse(args);
            return Run(() =>
            {
                // --in is a comma list matched word for word and case-sensitively, and it defaults
                // to "body". For example, "--in from,to" turns on FromContains and ToContains and
                // leaves BodyContains false. "--in Body" turns on nothing.
                var fields = (o.Get("--in") ?? "body").Split(',');
                var settings = new SearchSettings
                {
                    OnlyUnreadMessages = o.Has("--unread"),
                    BodyContains = fields.Contains("body"),
                    FromContains = fields.Contains("from"),
                    ToContains = fields.Contains("to"),
                    CcContains = fields.Contains("cc"),
                    BccContains = fields.Contains("bcc"),
                    Top = o.Get("--top") == null ? (int?)null : o.Int("--top"),
                };
                Print(MailServiceMethods.SearchIMAPMailMessages(o.User(), o.Server("--port"), o.Get("--folder"), o.Get("--text"),
                    o.Date("--after"), o.Date("--before"), o.Date("--on"), settings));
            });
        }

        /// <summary>
        /// The string and date forms read fixed positions in args without Options. A missing word
        /// throws IndexOutOfRangeException, so Program prints the usage line.
        /// </summary>
        private static Task<int> Query(string[] args)
        {
            return Run(() =>
            {
                switch (args[0])
                {
                    case "string":
                        Console.WriteLine(FilterToGraphQueryMapper.BuildStringQuery(Parse<MailFilterField>(args[1]), Parse<MailFilterOperator>(args[2]), args[3]));
                        break;
                    case "date":
                        // A yyyy-MM-dd word selects DateFilterOption.Exact with that date. Any
                        // other word is parsed as an option name, and exact then stays
                        // DateTime.MinValue.
                        var isExact = DateTime.TryParseExact(args[2], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var exact);
                        Console.WriteLine(FilterToGraphQueryMapper.BuildDateQuery(MailFilterField.Date, Parse<MailFilterOperator>(args[1]),
                            isExact ? DateFilterOption.Exact : Parse<DateFilterOption>(args[2]), exact));
                        break;
                    case "raw":
                        // The leading "raw" is skipped. Only the last positional word becomes the
                        // query; earlier positional words are ignored, and the query is null if
                        // there are none.
                        var o = Options.Parse(args.Skip(1).ToArray());
                        var raw = new RawFilterParams
                        {
                            UseSearchApi = o.Has("--search"),
                            Query = o.Positional.LastOrDefault(),
                            Options = new RawFilterOptions { OnlyUnread = o.Has("--unread"), WithAttachmentsOnly = o.Has("--attachments"), Importance = o.Get("--importance") },
                        };
                        Console.WriteLine(raw.BuildQuery());
                        break;
                    default:
                        // An unknown form is reported through the same path as a missing argument,
                        // so the user sees the usage line.
                        throw new IndexOutOfRangeException();
                }
            });
        }

        /// <summary>
        /// The trace listener is added before anything runs, so the repository's Trace output shows
        /// on the console. Without --file, the repository's parameterless constructor is used.
        /// </summary>
        private static Task<int> Accounts(string[] args)
        {
            var o = Options.Parse(args);
            Trace.Listeners.Add(new ConsoleTraceListener());
            var repository = o.Get("--file") == null
                ? new MSalAccountsRepository()
                : new MSalAccountsRepository(o.Get("--file"));
            var p = o.Positional;
            return Run(() =>
            {
                // If there is no subcommand word, p[0] throws IndexOutOfRangeException, which Run
                // rethrows so the usage line is printed.
                switch (p[0])
                {
                    case "list":
                        foreach (var a in repository.AllAccounts)
                            Console.WriteLine($"{a.Name}  email={a.EmailAddress} app={a.ApplicationId} tenant={a.TenantId} no={a.AccountNo}");
                        Console.WriteLine($"{repository.AllAccounts.Count()} account(s)");
                        break;
                    case "add":
                        // The positional words are APPLICATION_ID then EMAIL. TENANT_ID is
                        // optional and is passed as null when omitted.
                        var account = new MSalAccount(p[1], p[2], p.Length > 3 ? p[3] : null);
                        repository.AddAccount(account);
                        Console.WriteLine($"added {account.Name}; {repository.AllAccounts.Count()} account(s) stored");
                        break;
                    case "popular":
                        var app = repository.GetMostPopularApp();
                        // Either part of the returned pair may be null, and a null part is shown
                        // as "(none)".
                        Console.WriteLine($"app={app.Item1 ?? "(none)"} tenant={app.Item2 ?? "(none)"}");
                        break;
                    default:
                        throw new IndexOutOfRangeException();
                }
            });
        }

        /// <summary>
        /// A failure of the library is printed as its type and message.
        /// </summary>
        private static Task<int> Run(Action action)
        {
            // The action runs synchronously, so the returned task is always already finished. Any
            // IndexOutOfRangeException, even one thrown inside the library, becomes a usage
            // message instead of an error line.
            try
            {
                action();
                return Task.FromResult(0);
            }
            catch (IndexOutOfRangeException)
            {
                throw;
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {e.GetType().FullName}: {e.Message}");
                return Task.FromResult(1);
            }
        }

        /// <summary>
        /// The first message with the --subject in the IMAP folder that folderOption names, or null (said on the console).
        /// </summary>
        private static MailMessage FindBySubject(Options o, string portOption, string folderOption)
        {
            // The fetch passes 0 for the top count and false for delete, unread-only and
            // mark-read, matching an Imap call with no --top and no flags. The subject comparison
            // is exact and case-sensitive.
            var message = MailServiceMethods.GetIMAPMessages(o.User(), o.Server(portOption), 0, o.Get(folderOption),
                SecureSocketEncryption.None, false, false, false, CancellationToken.None)
                .FirstOrDefault(m => m.Subject == o.Get("--subject"));
            if (message == null)
            {
                Console.WriteLine("no message with that subject");
            }
            return message;
        }

        /// <summary>
        /// The count comes first, then one block per message. The Cc line appears only when there
        /// are CC addresses. The Date, folder and Uid lines appear only when the message has that
        /// header. A null body prints an empty Body line.
        /// </summary>
        private static void Print(List<MailMessage> messages)
        {
            Console.WriteLine($"{messages.Count} message(s)");
            foreach (var m in messages)
            {
                Console.WriteLine("---");
                Console.WriteLine($"Subject: {m.Subject}");
                Console.WriteLine($"From: {m.From}");
                Console.WriteLine($"To: {m.To}");
                if (m.CC.Count > 0)
                    Console.WriteLine($"Cc: {m.CC}");
                foreach (var header in new[] { "Date", NonLocalizableResources.FolderHeader, NonLocalizableResources.UidHeader })
                    if (m.Headers[header] != null)
                        Console.WriteLine($"{header}: {m.Headers[header]}");
                Console.WriteLine($"Attachments: {string.Join(", ", m.Attachments.Select(a => a.Name))}");
                Console.WriteLine($"Body: {m.Body?.TrimEnd()}");
            }
        }

        /// <summary>
        /// Names are matched ignoring case. An unknown name throws ArgumentException, which Run
        /// prints as an error with exit code 1, not as a usage message.
        /// </summary>
        private static T Parse<T>(string name) where T : struct
        {
            return Enum.Parse<T>(name, true);
        }

        /// <summary>
        /// "--name value" options, "--flag" flags and the remaining positional words.
        /// </summary>
        private class Options
        {
            /// <summary>
            /// Only these words stand alone. Any other word starting with "--" takes the next word
            /// as its value, even if that word also starts with "--".
            /// </summary>
            private static readonly string[] Flags = { "--delete", "--unread", "--mark-read", "--search", "--attachments" };
            /// <summary>
            /// Kept as a list, not a dictionary, so repeated options survive in order. Get sees the
            /// last one and All sees all of them.
            /// </summary>
            private readonly List<KeyValuePair<string, string>> _values = new List<KeyValuePair<string, string>>();
            public string[] Positional { get; private set; }

            public static Options Parse(string[] args)
            {
                var o = new Options();
                var positional = new List<string>();
                for (int i = 0; i < args.Length; i++)
                {
                    if (Flags.Contains(args[i]))
                        o._values.Add(new KeyValuePair<string, string>(args[i], null));
                    else if (args[i].StartsWith("--"))
                        o._values.Add(new KeyValuePair<string, string>(args[i], args[++i]));
                    else
                        positional.Add(args[i]);
                }
                o.Positional = positional.ToArray();
                return o;
            }

            /// <summary>
            /// An absent name yields the default pair, whose Value is null.
            /// </summary>
            public string Get(string name) => _values.LastOrDefault(v => v.Key == name).Value;
            public List<string> All(string name) => _values.Where(v => v.Key == name).Select(v => v.Value).ToList();
            public bool Has(string name) => _values.Any(v => v.Key == name);
            /// <summary>
            /// An absent option gives 0. Text that is not a number throws FormatException, which
            /// Run prints as an error.
            /// </summary>
            public int Int(string name) => Get(name) == null ? 0 : int.Parse(Get(name));
            /// <summary>
            /// The value must be exactly yyyy-MM-dd, read with the invariant culture. An absent
            /// option gives default(DateTime).
            /// </summary>
            public DateTime Date(string name) => Get(name) == null ? default : DateTime.ParseExact(Get(name), "yyyy-MM-dd", CultureInfo.InvariantCulture);

            public UserSettings User() => new UserSettings { Email = Get("--user"), Password = Get("--password"), From = Get("--from") };
            /// <summary>
            /// The port option is required. If it is missing, int.Parse gets null and throws, and
            /// Run prints that as an error.
            /// </summary>
            public ServerSettings Server(string portOption) => new ServerSettings { Server = Get("--server"), Port = int.Parse(Get(portOption)), Timeout = 30000 };
            /// <summary>
            /// Each list is empty when its option never appears.
            /// </summary>
            public Receiver Receiver() => new Receiver { To = All("--to"), CC = All("--cc"), BCC = All("--bcc") };
        }
    }
}
