using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Abp.Auditing;
using Abp.Dependency;
using Abp.Runtime.Session;
using Castle.Core.Logging;
using Newtonsoft.Json;
using UiPath.Application.Audit;
using UiPath.Core.Audit;
using UiPath.Core.Audit.Interfaces;
using UiPath.WebApi.Attributes;

namespace UiPath.Core.Audit
{
    public class AuditInfo
    {
        public int? TenantId { get; set; }

        public long? UserId { get; set; }

        public string Component { get; set; }

        public string ServiceName { get; set; }

        public string MethodName { get; set; }

        public string Parameters { get; set; }

        public DateTime ExecutionTime { get; set; }

        public string ClientIpAddress { get; set; }

        public string BrowserInfo { get; set; }
    }
}

namespace UiPath.Core.Audit.Interfaces
{
    public interface IAuditStore
    {
        void Save(AuditInfo auditInfo);
    }
}

namespace UiPath.Core.Audit
{
    /// <summary>Writes audit entries to the application's log.</summary>
    public class LogAuditStore : IAuditStore, ISingletonDependency
    {
        public ILogger Logger { get; set; } = NullLogger.Instance;

        public void Save(AuditInfo auditInfo)
        {
            Logger.Info("Audit: " + JsonConvert.SerializeObject(auditInfo));
        }
    }
}

namespace UiPath.WebApi.Attributes
{
    /// <summary>Marks an action whose calls are audited, under the given component.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AuditAttribute : Attribute
    {
        public AuditAttribute(string component)
        {
            Component = component;
        }

        public string Component { get; }
    }
}

namespace UiPath.WebApi.Helpers
{
    public static class AuditHelper
    {
        public static AuditAttribute GetAuditAttribute(MethodInfo methodInfo)
        {
            return methodInfo.GetCustomAttribute<AuditAttribute>(true);
        }

        public static AuditInfo CreateAuditInfo(AuditAttribute attribute, Type controllerType, MethodInfo methodInfo, IDictionary<string, object> arguments,
            IAbpSession session, IClientInfoProvider clientInfoProvider)
        {
            return new AuditInfo
            {
                TenantId = session.TenantId,
                UserId = session.UserId,
                Component = attribute.Component,
                ServiceName = controllerType.FullName,
                MethodName = methodInfo.Name,
                Parameters = JsonConvert.SerializeObject(arguments),
                ExecutionTime = DateTime.Now,
                ClientIpAddress = clientInfoProvider.ClientIpAddress,
                BrowserInfo = clientInfoProvider.BrowserInfo
            };
        }
    }
}

namespace UiPath.Application.Interfaces
{
    public interface IAuditorConfiguration
    {
        bool IsEnabled { get; }
    }

    /// <summary>The auditor of the current request.</summary>
    public interface IAuditorProvider
    {
        Auditor Current { get; set; }
    }
}

namespace UiPath.Application.Audit
{
    using UiPath.Application.Interfaces;

    public class AuditorConfiguration : IAuditorConfiguration, ISingletonDependency
    {
        public bool IsEnabled => !string.Equals(ConfigurationManager.AppSettings["Audit.IsEnabled"], "false", StringComparison.OrdinalIgnoreCase);
    }

    public class AuditorProvider : IAuditorProvider, ISingletonDependency
    {
        private static readonly AsyncLocal<Auditor> CurrentAuditor = new AsyncLocal<Auditor>();

        public Auditor Current
        {
            get => CurrentAuditor.Value;
            set => CurrentAuditor.Value = value;
        }
    }

    /// <summary>Audit of one call: times it and saves it to the store when completed, if auditing is on.</summary>
    public class Auditor
    {
        private readonly IAuditorConfiguration _configuration;
        private readonly IAuditStore _store;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        public Auditor(AuditInfo info, IAuditorConfiguration configuration, IAuditStore store)
        {
            Info = info;
            _configuration = configuration;
            _store = store;
        }

        public AuditInfo Info { get; }

        public void Complete()
        {
            if (_configuration.IsEnabled)
            {
                _store.Save(Info);
            }
        }
    }
}
