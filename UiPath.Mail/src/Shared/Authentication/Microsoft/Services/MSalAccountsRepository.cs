using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using UiPath.Mail.Contracts;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;
using UiPath.Mail.Services;

namespace UiPath.Shared.Authentication.Microsoft.Services
{
    /// <summary>
    /// Stores all accounts as a single JSON array, encrypted in one file; every change reads and
    /// rewrites the whole list.
    /// </summary>
    internal class MSalAccountsRepository : IMSalAccountsRepository
    {
        private readonly IEncryptedStorageService _encryptedStorage;
        private readonly IJsonWrapper _jsonWrapper;

        public IEnumerable<MSalAccount> AllAccounts => ReadAccounts();

        public  MSalAccountsRepository() : this(AuthenticationConstants.AccountsFilename) { }

        /// <summary>
        /// Keeps the accounts in the named encrypted file.
        /// </summary>
        public MSalAccountsRepository(string fileName) : this(new EncryptedStorageService(fileName), new JsonWrapper()) { }

        internal MSalAccountsRepository(IEncryptedStorageService storageService, IJsonWrapper jsonWrapper)
        {
            _encryptedStorage = storageService;
            _jsonWrapper = jsonWrapper;
        }

       /// <summary>
       /// Adding an account already in the list does nothing; a new account sharing an email
       /// address with stored ones gets an AccountNo one above the highest, e.g. 0 and 1 exist so
       /// it gets 2.
       /// </summary>
       public void AddAccount(MSalAccount account)
        {
            var list = ReadAccounts(rethrow: true);

            if (!list.Contains(account))
            {
                var existingAccounts = list.Where(t => t.EmailAddress == account.EmailAddress).ToArray();
                if (existingAccounts.Any())
                {
                    var maxAccountNo = existingAccounts.Max(t => t.AccountNo);
                    // This changes the caller's object, not just the stored copy.
                    account.AccountNo = maxAccountNo + 1;
                }

                list.Add(account);
                SaveAccounts(list);
            }
        }

        /// <summary>
        /// Returns the most common ApplicationId together with the most common TenantId among
        /// accounts using it, or (null, null) if no account has an ApplicationId.
        /// </summary>
        public Tuple<string,string> GetMostPopularApp()
        {
            var list = ReadAccounts();
            if (list.Any(a => !string.IsNullOrEmpty(a.ApplicationId)))
            {
                // Accounts without an ApplicationId are left out, so the most frequent group has one.
                var sortedByAppId = list.Where(t => !string.IsNullOrEmpty(t.ApplicationId)).GroupBy(t => t.ApplicationId).OrderByDescending(g => g.Count()).Select(t => t.ToList()).FirstOrDefault();
                var sortedByTenantId = sortedByAppId.GroupBy(t => t.TenantId).OrderByDescending(g => g.Count()).Select(t => t.Key).FirstOrDefault();

                return new Tuple<string, string>(sortedByAppId.First().ApplicationId, sortedByTenantId);
            }

            return new Tuple<string, string>(null, null);
        }
        private void SaveAccounts(IList<MSalAccount> list)
        {
            try
            {
                var json = _jsonWrapper.SerializeObject(list);
                _encryptedStorage.Store(Encoding.UTF8.GetBytes(json));
            }
            catch (Exception ex)
            {
                // Save failures are traced and passed on, so the caller can tell that the
                // account was not stored.
                Trace.TraceError(ex.Message);
                throw;
            }

        }

        /// <summary>
        /// Missing data yields an empty list. A read or deserialize failure is traced and yields
        /// one too, so corrupt storage looks like no accounts; with rethrow it is thrown instead,
        /// so that a change does not overwrite storage it could not read.
        /// </summary>
        private IList<MSalAccount> ReadAccounts(bool rethrow = false)
        {
            try
            {
                var bytes = _encryptedStorage.Get();
                if (bytes != null)
                {
                    var json = Encoding.UTF8.GetString(bytes);
                    return _jsonWrapper.DeserializeObject<IList<MSalAccount>>(json);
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

            return new List<MSalAccount>();
        }
    }
}
