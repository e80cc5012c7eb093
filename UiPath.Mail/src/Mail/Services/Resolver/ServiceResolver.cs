/*
 * Keeps services in a concurrent map keyed by an optional key joined to the service type's full
 * name; typed keys become JSON, then Base64. Register stores a factory whose first Get runs it,
 * and later Gets reuse that instance. An unregistered Get falls back to a Func<TService> factory
 * under the same key and caches its result.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace UiPath.Mail.Services.Resolver
{
    internal class ServiceResolver : Contracts.IServiceResolver
    {
        private readonly JsonSerializer _serializer;
        /// <summary>
        /// Values are Lazy so each registered factory runs at most once, on first read, and its
        /// result is what Get returns.
        /// </summary>
        private readonly ConcurrentDictionary<string, Lazy<object>> _container;

        public ServiceResolver()
            : this(new ConcurrentDictionary<string, Lazy<object>>())
        {
        }

        public ServiceResolver(ConcurrentDictionary<string, Lazy<object>> container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
            // Null properties are skipped, so any key object whose properties are all null
            // serializes to {} and shares one entry.
            _serializer = new JsonSerializer { NullValueHandling = NullValueHandling.Ignore };
        }

        public void Register<TService, TKey>(Func<TService> func, TKey key = null)
            where TService : class
            where TKey : class, new()
        {
            Register(func, SerializeAndEncode(key));
        }

        public void Register<TService>(Func<TService> func, string key = null)
            where TService : class
        {
            string finalKey = ComposeServiceAndKey<TService>(key);
            // GetOrAdd keeps the first registration for a key, so a later Register with the same
            // type and key is ignored.
            _container.GetOrAdd(finalKey, k => new Lazy<object>(func, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication));
        }

        public virtual TService Get<TService, TKey>(TKey key = null)
            where TService : class
            where TKey : class, new()
        {
            return Get<TService>(SerializeAndEncode(key));
        }

        public virtual TService Get<TService>(string key = null)
            where TService : class
        {
            string finalKey = ComposeServiceAndKey<TService>(key);

            if (_container.ContainsKey(finalKey))
            {
                return (TService)_container[finalKey].Value;
            }

            // The factory is called anew here, and AddOrUpdate then replaces any entry so that
            // later Gets return this instance.
            TService service = Create<TService>(_container, key);

            // Cache on the fly
            _container.AddOrUpdate(
                finalKey,
                k => new Lazy<object>(() => service),
                (k, oldValue) => new Lazy<object>(() => service));

            return service;
        }

        private string SerializeAndEncode(object obj)
        {
            return Base64Encode(Serialize(obj));
        }

        private string Serialize(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            using (TextWriter textWriter = new StringWriter())
            {
                _serializer.Serialize(textWriter, obj);
                return textWriter.ToString();
            }
        }

        private static string Base64Encode(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                // A null typed key becomes an empty string, so it matches a null string key: both
                // give "_" plus the type name.
                return string.Empty;
            }

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        private static TService Create<TService>(ConcurrentDictionary<string, Lazy<object>> servicesContainer, string key = null)
            where TService : class
        {
            string finalKey = ComposeServiceAndKey<Func<TService>>(key);
            if (!servicesContainer.ContainsKey(finalKey))
            {
                throw new ArgumentNullException(nameof(servicesContainer), $"Cannot find a factory for type {typeof(TService).FullName} under key {finalKey}.");
            }

            Func<TService> factory = (Func<TService>)servicesContainer[finalKey].Value;
            return factory();
        }

        private static string ComposeServiceAndKey<TService>(string key)
        {
            // For example, key "a" with System.String gives "a_System.String"; Create's factory
            // lookup uses the full name of Func<System.String> instead.
            return key + "_" + typeof(TService).FullName;
        }
    }
}
