using System.Collections.Generic;
using System.Web.Mvc;
using UiPath.Application.Interfaces;
using UiPath.Web.Filters;
using UiPath.WebApi.Attributes;
using Xunit;

namespace Web.Tests
{
    public class JobsController : Controller
    {
        [Audit("Jobs")]
        public ActionResult Start(long jobId) => null;

        public ActionResult List() => null;
    }

    public class MvcTests
    {
        private static void Execute(string action, IDictionary<string, object> arguments)
        {
            var filter = Pipeline.EnsureCore().Resolve<MvcAuditExecutionFilter>();
            var descriptor = new ReflectedActionDescriptor(typeof(JobsController).GetMethod(action), action, new ReflectedControllerDescriptor(typeof(JobsController)));
            filter.OnActionExecuting(new ActionExecutingContext(new ControllerContext(), descriptor, arguments));
        }

        [Fact]
        public void AuditedActionGetsAnAuditorOfItsControllerMethodAndArguments()
        {
            var auditors = Pipeline.EnsureCore().Resolve<IAuditorProvider>();
            auditors.Current = null;

            Execute("Start", new Dictionary<string, object> { ["jobId"] = 42L });

            Assert.Equal("Jobs", auditors.Current.Info.Component);
            Assert.Equal(typeof(JobsController).FullName + ".Start", auditors.Current.Info.ServiceName + "." + auditors.Current.Info.MethodName);
            Assert.Equal("{\"jobId\":42}", auditors.Current.Info.Parameters);
        }

        [Fact]
        public void ActionWithoutTheAttributeGetsNoAuditor()
        {
            var auditors = Pipeline.EnsureCore().Resolve<IAuditorProvider>();
            auditors.Current = null;

            Execute("List", new Dictionary<string, object>());

            Assert.Null(auditors.Current);
        }
    }
}
