using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Http;
using UiPath.Core.NuGetServer;
using UiPath.Web;
using UiPath.Web.Dependency;
using UiPath.Web.Models.Account;
using Xunit;

namespace Web.Tests
{
    public class ResolutionAndFormTests
    {
        [Fact]
        public void ResolverGivesRegisteredServicesAndNullForUnregisteredTypes()
        {
            var resolver = new WindsorDependencyResolver(Pipeline.EnsureCore().IocContainer);

            using (var scope = resolver.BeginScope())
            {
                Assert.IsAssignableFrom<INuGetRepositoryProvider>(scope.GetService(typeof(INuGetRepositoryProvider)));
                Assert.Null(scope.GetService(typeof(ResolutionAndFormTests)));
                Assert.Empty(scope.GetServices(typeof(ResolutionAndFormTests)));
            }
        }

        private static List<string> Errors(object model)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        [Fact]
        public void AccountFormsGiveTheirMessages()
        {
            Assert.Equal(new[] { "Passwords don't match." }, Errors(new ResetPasswordViewModel { Password = "secret-1", ConfirmPassword = "secret-2" }));
            Assert.Equal(2, Errors(new ResetPasswordViewModel()).Count);
            Assert.Single(Errors(new UserIdentityViewModel { TenancyName = "Default" }));
            Assert.Empty(Errors(new ResetPasswordViewModel { Password = "secret-1", ConfirmPassword = "secret-1" }));
        }
    }
}
