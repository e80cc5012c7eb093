/*
 * Declares a registry that maps a service type, plus an optional key, to an instance. The key is
 * either a string or an object of a class with a parameterless constructor.
 */
using System;

namespace UiPath.Mail.Contracts
{
    internal interface IServiceResolver
    {
        void Register<TService, TKey>(Func<TService> func, TKey key = null)
            where TService : class
            where TKey : class, new();

        void Register<TService>(Func<TService> func, string key = null)
            where TService : class;

        TService Get<TService, TKey>(TKey key = null)
            where TService : class
            where TKey : class, new();

        TService Get<TService>(string key = null)
            where TService : class;
    }
}
