// Stand-in for ABP's caching (Abp.Runtime.Caching), unit of work (Abp.Domain.Uow), session
// (Abp.Runtime.Session), claim types (Abp.Runtime.Security), client info (Abp.Auditing) and login result
// (Abp.Authorization.Users), which no registry serves for net48.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Abp.Runtime.Security;

namespace Abp.Runtime.Caching
{
    public interface ICacheManager
    {
        ITypedCache<TKey, TValue> GetCache<TKey, TValue>(string name);
    }

    public interface ITypedCache<TKey, TValue>
    {
        /// <summary>Returns the cached value, or runs the factory and keeps what it gives (a null is not kept).</summary>
        Task<TValue> GetAsync(TKey key, Func<Task<TValue>> factory);
    }

    /// <summary>Named in-memory caches for the life of the process.</summary>
    public class MemoryCacheManager : ICacheManager
    {
        private readonly ConcurrentDictionary<string, object> _caches = new ConcurrentDictionary<string, object>();

        public ITypedCache<TKey, TValue> GetCache<TKey, TValue>(string name)
        {
            return (ITypedCache<TKey, TValue>)_caches.GetOrAdd(name, _ => new MemoryTypedCache<TKey, TValue>());
        }

        private class MemoryTypedCache<TKey, TValue> : ITypedCache<TKey, TValue>
        {
            private readonly ConcurrentDictionary<TKey, TValue> _values = new ConcurrentDictionary<TKey, TValue>();

            public async Task<TValue> GetAsync(TKey key, Func<Task<TValue>> factory)
            {
                if (_values.TryGetValue(key, out var value))
                {
                    return value;
                }

                value = await factory();
                if (value != null)
                {
                    _values[key] = value;
                }

                return value;
            }
        }
    }
}

namespace Abp.Domain.Uow
{
    public static class AbpDataFilters
    {
        public const string MayHaveTenant = "MayHaveTenant";
    }

    public interface IActiveUnitOfWork
    {
        /// <summary>Disables the named data filters until the returned object is disposed.</summary>
        IDisposable DisableFilter(params string[] filterNames);
    }

    public interface IUnitOfWorkCompleteHandle : IDisposable
    {
        Task CompleteAsync();
    }

    public interface IUnitOfWorkManager
    {
        IActiveUnitOfWork Current { get; }

        IUnitOfWorkCompleteHandle Begin();
    }

    /// <summary>
    /// Keeps the ambient unit of work and the filters disabled in it. The application's data here is a
    /// read-only file, so there is nothing to commit; completing only ends the unit.
    /// </summary>
    public class UnitOfWorkManager : IUnitOfWorkManager
    {
        private static readonly AsyncLocal<UnitOfWork> CurrentUnit = new AsyncLocal<UnitOfWork>();

        public IActiveUnitOfWork Current => CurrentUnit.Value;

        public IUnitOfWorkCompleteHandle Begin()
        {
            var unit = new UnitOfWork(CurrentUnit.Value);
            CurrentUnit.Value = unit;
            return unit;
        }

        private class UnitOfWork : IActiveUnitOfWork, IUnitOfWorkCompleteHandle
        {
            private readonly UnitOfWork _outer;
            private readonly HashSet<string> _disabledFilters = new HashSet<string>();

            public UnitOfWork(UnitOfWork outer)
            {
                _outer = outer;
            }

            public IDisposable DisableFilter(params string[] filterNames)
            {
                var newlyDisabled = filterNames.Where(_disabledFilters.Add).ToList();
                return new Restore(() => newlyDisabled.ForEach(name => _disabledFilters.Remove(name)));
            }

            public Task CompleteAsync()
            {
                return Task.FromResult(0);
            }

            public void Dispose()
            {
                CurrentUnit.Value = _outer;
            }
        }

        private class Restore : IDisposable
        {
            private readonly Action _action;

            public Restore(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action();
            }
        }
    }
}

namespace Abp.Runtime.Security
{
    public static class AbpClaimTypes
    {
        public const string TenantId = "http://www.aspnetboilerplate.com/identity/claims/tenantId";

        /// <summary>User id (NameIdentifier claim) and tenant id of a principal; nulls where absent.</summary>
        public static void Read(ClaimsPrincipal principal, out long? userId, out int? tenantId)
        {
            userId = null;
            tenantId = null;
            if (principal?.Identity == null || !principal.Identity.IsAuthenticated)
            {
                return;
            }

            if (long.TryParse(principal.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var user))
            {
                userId = user;
            }

            if (int.TryParse(principal.FindFirst(TenantId)?.Value, out var tenant))
            {
                tenantId = tenant;
            }
        }
    }
}

namespace Abp.Runtime.Session
{
    public interface IAbpSession
    {
        long? UserId { get; }

        int? TenantId { get; }
    }

    /// <summary>The signed-in user of the current request (or thread), read from its claims.</summary>
    public class ClaimsAbpSession : IAbpSession
    {
        private static ClaimsPrincipal Principal => (HttpContext.Current?.User ?? Thread.CurrentPrincipal) as ClaimsPrincipal;

        public long? UserId
        {
            get
            {
                AbpClaimTypes.Read(Principal, out var userId, out _);
                return userId;
            }
        }

        public int? TenantId
        {
            get
            {
                AbpClaimTypes.Read(Principal, out _, out var tenantId);
                return tenantId;
            }
        }
    }
}

namespace Abp.Auditing
{
    public interface IClientInfoProvider
    {
        string BrowserInfo { get; }

        string ClientIpAddress { get; }
    }

    /// <summary>Client of the current web request; nulls outside a request.</summary>
    public class HttpContextClientInfoProvider : IClientInfoProvider
    {
        public string BrowserInfo => HttpContext.Current?.Request.UserAgent;

        public string ClientIpAddress => HttpContext.Current?.Request.UserHostAddress;
    }
}

namespace Abp.Authorization.Users
{
    public enum AbpLoginResultType
    {
        Success = 1,
        InvalidTenancyName,
        UnknownExternalLogin
    }

    public class AbpLoginResult<TTenant, TUser>
    {
        public AbpLoginResult(AbpLoginResultType result, TTenant tenant = default(TTenant), TUser user = default(TUser), ClaimsIdentity identity = null)
        {
            Result = result;
            Tenant = tenant;
            User = user;
            Identity = identity;
        }

        public AbpLoginResultType Result { get; }

        public TTenant Tenant { get; }

        public TUser User { get; }

        public ClaimsIdentity Identity { get; }
    }
}
