using System;
using System.Collections.Generic;
using UiPath.Mail.Exchange.Models;

namespace UiPath.Mail.Exchange
{
    internal interface IExchangeAccountsRepository
    {
        IEnumerable<ExchangeAccount> AllAccounts { get; }

        void AddAccount(ExchangeAccount account);

        /// <summary>
        /// Returns a pair of strings for the app chosen as most popular among stored accounts.
        /// </summary>
        Tuple<string, string> GetMostPopularApp();
    }
}
