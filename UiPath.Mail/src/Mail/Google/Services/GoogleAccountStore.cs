using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using UiPath.Mail.Contracts;
using UiPath.Mail.Google.Models;
using UiPath.Mail.Services;

namespace UiPath.Mail.Google.Services
{
    /// <summary>
    /// Keeps the Google accounts as one JSON array in one encrypted file, each under its storage
    /// key (the account's Id); every change reads and rewrites the whole list.
    /// </summary>
    internal class GoogleAccountStore : IAccountStore<GoogleAccount>
    {
        public const string AccountsFilename = "google.accounts.bin";

        private readonly IEncryptedStorageService _encryptedStorage;
        private readonly IJsonWrapper _jsonWrapper;

        public GoogleAccountStore() : this(new EncryptedStorageService(AccountsFilename), new JsonWrapper()) { }

        internal GoogleAccountStore(IEncryptedStorageService storageService, IJsonWrapper jsonWrapper)
        {
            _encryptedStorage = storageService;
            _jsonWrapper = jsonWrapper;
        }

        /// <summary>
        /// The first account by display name, or null when none is stored.
        /// </summary>
        public string GetDefaultAccountName()
        {
            return GetAllAccountNames().OrderBy(n => n).FirstOrDefault();
        }

        public IEnumerable<string> GetAllAccountNames()
        {
            return ReadAccounts().Select(a => a.DisplayName);
        }

        /// <summary>
        /// The account stored under the key, or null.
        /// </summary>
        public Task<GoogleAccount> GetAsync(string key)
        {
            return Task.FromResult(ReadAccounts().FirstOrDefault(a => a.Id == key));
        }

        /// <summary>
        /// Adding an account already in the list does nothing; a new account sharing an email
        /// address with stored ones gets an AccountNo one above the highest.
        /// </summary>
        public Task AddAccountAsync(GoogleAccount account)
        {
            var list = ReadAccounts(rethrow: true);
            if (!list.Contains(account))
            {
                var existingAccounts = list.Where(t => t.EmailAddress == account.EmailAddress).ToArray();
                if (existingAccounts.Any())
                {
                    account.AccountNo = existingAccounts.Max(t => t.AccountNo) + 1;
                }

                list.Add(account);
                SaveAccounts(list);
            }

            return Task.CompletedTask;
        }

        public Task DeleteAccountAsync(GoogleAccount account)
        {
            var list = ReadAccounts();
            if (list.Remove(account))
            {
                SaveAccounts(list);
            }

            return Task.CompletedTask;
        }

        public IEnumerator<GoogleAccount> GetEnumerator()
        {
            return ReadAccounts().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void SaveAccounts(IList<GoogleAccount> list)
        {
            try
            {
                _encryptedStorage.Store(Encoding.UTF8.GetBytes(_jsonWrapper.SerializeObject(list)));
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Missing, unreadable or corrupt storage gives an empty list; with rethrow the read error
        /// is thrown instead, so that a change does not overwrite storage it could not read.
        /// </summary>
        private IList<GoogleAccount> ReadAccounts(bool rethrow = false)
        {
            try
            {
                var bytes = _encryptedStorage.Get();
                if (bytes != null)
                {
                    return _jsonWrapper.DeserializeObject<List<GoogleAccount>>(Encoding.UTF8.GetString(bytes)) ?? new List<GoogleAccount>();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                if (rethrow)
                {
                    throw;
                }
            }

            return new List<GoogleAccount>();
        }
    }
}
