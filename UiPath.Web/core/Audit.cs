/*
 * Builds the record of one audited Web API call and holds the auditor for the current asynchronous
 * flow. A method marked with AuditAttribute is found through AuditHelper.GetAuditAttribute.
 * CreateAuditInfo then combines several inputs into one AuditInfo: that attribute's component, the
 * controller type and method name, the serialized arguments, the ABP session's tenant and user,
 * and the client's address and browser. An Auditor wraps that AuditInfo, and AuditorProvider keeps
 * the auditor in an AsyncLocal, so each request's flow reads its own Current value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Abp.Auditing;
using Abp.Dependency;
using Abp.Runtime.Session;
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
    }
}

namespace UiPath.Core.Audit
{
    /// <summary>The audit store that the container hands to the audit filter; nothing saves to it here.</summary>
    public class AuditStore : IAuditStore, ISingletonDependency
    {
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
            // Passing true makes the lookup also search the base declarations of an overridden
            // method, so an override of an audited method counts as audited; the result is null
            // when no AuditAttribute is found.
            return methodInfo.GetCustomAttribute<AuditAttribute>(true);
        }

        public static AuditInfo CreateAuditInfo(AuditAttribute attribute, Type controllerType, MethodInfo methodInfo, IDictionary<string, object> arguments,
            IAbpSession session, IClientInfoProvider clientInfoProvider)
        {
            // Every parameter except arguments is dereferenced here, so each must be non-null.
            // ExecutionTime is local server time from DateTime.Now, not UTC. Arguments are
            // serialized with Json.NET defaults, so a null dictionary is stored as "null" and an
            // empty one as "{}".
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
    }

    public class AuditorProvider : IAuditorProvider, ISingletonDependency
    {
        /// <summary>
        /// Static, so every AuditorProvider instance shares one slot. AsyncLocal gives each async
        /// flow its own value: a value set before an await flows into its continuations, but a
        /// value set inside an awaited child method does not reach the caller.
        /// </summary>
        private static readonly AsyncLocal<Auditor> CurrentAuditor = new AsyncLocal<Auditor>();

        public Auditor Current
        {
            get => CurrentAuditor.Value;
            set => CurrentAuditor.Value = value;
        }
    }

    /// <summary>Audit of one call.</summary>
    public class Auditor
    {
        public Auditor(AuditInfo info, IAuditorConfiguration configuration, IAuditStore store)
        {
            Info = info;
        }

        public AuditInfo Info { get; }
    }
}
