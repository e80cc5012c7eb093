/*
 * Before an MVC action runs, checks whether the action's method carries an audit attribute and, if
 * so, builds audit info from the controller type, method, action parameters, session and client
 * info. It then installs a new Auditor built from that info, the audit configuration and the audit
 * store as the provider's current auditor. Actions without a resolvable MethodInfo or without the
 * attribute leave the provider untouched.
 */
using Abp.Auditing;
using Abp.Dependency;
using Abp.Runtime.Session;
using Abp.Web.Mvc.Extensions;
using System.Web.Mvc;
using UiPath.Application.Interfaces;
using UiPath.Core.Audit.Interfaces;
using UiPath.Web.Controllers;
using ActionDescriptorExtensions = Abp.Web.Mvc.Extensions.ActionDescriptorExtensions;
using UiPath.WebApi.Attributes;
using UiPath.WebApi.Helpers;
using UiPath.Application.Audit;

namespace UiPath.Web.Filters
{
    public class MvcAuditExecutionFilter : IActionFilter, ITransientDependency
    {
        private readonly IAbpSession _session;
        private readonly IAuditorProvider _auditorProvider;
        private readonly IAuditorConfiguration _configuration;
        private readonly IClientInfoProvider _clientInfoProvider;
        private readonly IAuditStore _auditStore;

        public MvcAuditExecutionFilter(
            IAuditorProvider auditorProvider,
            IAuditorConfiguration configuration,
            IAbpSession session,
            IClientInfoProvider clientInfoProvider,
            IAuditStore auditStore)
        {
            _session = session;
            _clientInfoProvider = clientInfoProvider;
            _auditorProvider = auditorProvider;
            _configuration = configuration;
            _auditStore = auditStore;
        }

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Without a MethodInfo there is no attribute to inspect, so auditing is skipped.
            var methodInfo = ActionDescriptorExtensions.GetMethodInfoOrNull(filterContext.ActionDescriptor);
            if (methodInfo == null)
            {
                return;
            }
            // Only attributed actions are audited; all others return before any audit info is
            // built.
            var auditAttribute = AuditHelper.GetAuditAttribute(methodInfo);
            if (auditAttribute == null)
            {
                return;
            }

            var auditInfo = AuditHelper.CreateAuditInfo(
                auditAttribute,
                filterContext.ActionDescriptor.ControllerDescriptor.ControllerType,
                methodInfo,
                filterContext.ActionParameters,
                _session,
                _clientInfoProvider);

            // Replaces whatever auditor was current before, so later code reads this action's
            // audit data.
            _auditorProvider.Current = new Auditor(auditInfo, _configuration, _auditStore);
        }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {

        }
    }
}
