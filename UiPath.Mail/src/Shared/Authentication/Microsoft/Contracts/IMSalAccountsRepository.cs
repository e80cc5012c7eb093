/*
 * Repository contract for MSalAccount entries: list, add, and get the most popular app as a string
 * pair.
 */
using System;
using System.Collections.Generic;
using UiPath.Shared.Authentication.Microsoft.Models;

namespace UiPath.Shared.Authentication.Microsoft.Contracts
{
    internal interface IMSalAccountsRepository
    {
        IEnumerable<MSalAccount> AllAccounts { get; }

        void AddAccount(MSalAccount account);

        Tuple<string, string> GetMostPopularApp();
    }
}
