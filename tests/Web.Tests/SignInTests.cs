using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Web.Http;
using Microsoft.AspNet.Identity;
using Microsoft.Owin;
using UiPath.Web.Authorization.CustomSsoCookie;
using UiPath.Web.Authorization.Robot;
using Owin;
using Xunit;

namespace Web.Tests
{
    public class RobotController : ApiController
    {
        [Authorize]
        public string Get()
        {
            var principal = (ClaimsPrincipal)User;
            return principal.Identity.GetUserName() + " " + principal.FindFirst("RobotKey").Value;
        }
    }

    public class SignInTests
    {
        private static readonly Pipeline Robot = new Pipeline(app =>
        {
            app.UseRobotAuthentication(new RobotAuthenticationOptions());
            var configuration = new HttpConfiguration();
            configuration.Routes.MapHttpRoute("api", "api/{controller}");
            app.UseWebApi(configuration);
        });

        private static readonly Pipeline Sso = new Pipeline(app => app.UseCustomSsoCookieAuthentication(new CustomSsoCookieAuthenticationOptions("SSO")));

        private static IOwinContext RobotRequest(string authorization)
        {
            return Robot.Send("GET", "/api/robot", new Dictionary<string, string> { ["Authorization"] = authorization });
        }

        [Fact]
        public void KnownRobotKeyReachesAnAuthorizedActionAsTheRobotsUser()
        {
            var context = RobotRequest("UiRobot robot-one-key");

            Assert.Equal(200, context.Response.StatusCode);
            Assert.Equal("\"robot-one robot-one-key\"", System.Text.Encoding.UTF8.GetString(((System.IO.MemoryStream)context.Response.Body).ToArray()));
        }

        [Fact]
        public void UnknownKeyOtherSchemeAndMalformedHeaderAreNotSignedIn()
        {
            Assert.Equal(401, RobotRequest("UiRobot no-such-key").Response.StatusCode);
            Assert.Equal(401, RobotRequest("Bearer robot-one-key").Response.StatusCode);
            Assert.Equal(401, RobotRequest(",,,").Response.StatusCode);
            Assert.Equal(401, RobotRequest("UiRobot").Response.StatusCode);
        }

        [Fact]
        public void SsoCookieOfAKnownUserSignsInAsUserIdUnderscoreFunction()
        {
            var context = Sso.Send("GET", "/odata/Jobs", new Dictionary<string, string> { ["Cookie"] = "SSO=user_id%3Du100%26kenmu_joretsu%3Dsales" });

            Assert.Equal("u100_sales", context.Request.User.Identity.Name);
            Assert.Equal("CustomSsoCookie", context.Request.User.Identity.AuthenticationType);
        }

        [Fact]
        public void SsoCookieIsIgnoredOnAccountPathsAndForUnknownUsers()
        {
            Assert.Null(Sso.Send("GET", "/Account/Login", new Dictionary<string, string> { ["Cookie"] = "SSO=user_id%3Du100%26kenmu_joretsu%3Dsales" }).Request.User);
            Assert.Null(Sso.Send("GET", "/odata/Jobs", new Dictionary<string, string> { ["Cookie"] = "SSO=user_id%3Du999%26kenmu_joretsu%3Dsales" }).Request.User);
            Assert.Null(Sso.Send("GET", "/odata/Jobs", new Dictionary<string, string> { ["Cookie"] = "SSO=user_id%3Du100" }).Request.User);
        }
    }
}
