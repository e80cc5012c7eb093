using System;
using System.Configuration;
using System.IO;

namespace UiPath.Core
{
    public class RedisSettings
    {
        public string Server { get; set; }

        public int Port { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// Settings from the application's configuration (Web.config appSettings); a relative path is taken
    /// from the application's base folder.
    /// </summary>
    public static class ConfigurationReader
    {
        public static string ActivitiesApiKey => ConfigurationManager.AppSettings["ActivitiesApiKey"];

        public static RedisSettings RedisSettings => new RedisSettings
        {
            Server = ConfigurationManager.AppSettings["Redis.Server"] ?? "127.0.0.1",
            Port = int.Parse(ConfigurationManager.AppSettings["Redis.Port"] ?? "6379"),
            Password = ConfigurationManager.AppSettings["Redis.Password"]
        };

        /// <summary>The tenants, users and robots of the application.</summary>
        public static string DataFile => FullPath(ConfigurationManager.AppSettings["DataFile"] ?? "App_Data/data.json");

        /// <summary>Folder of the NuGet feeds: one subfolder per tenant, and "activities".</summary>
        public static string PackagesPath => FullPath(ConfigurationManager.AppSettings["NuGet.PackagesPath"] ?? "App_Data/Packages");

        public static string SsoCookieName => ConfigurationManager.AppSettings["Sso.CookieName"] ?? "sso";

        private static string FullPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }

    public interface IRedisManager
    {
        void TestRedisConnection();
    }
}

namespace UiPath
{
    public static class UiPathConsts
    {
        public const string RobotAuthenticationTicketCacheName = "RobotAuthenticationTickets";
    }
}

namespace UiPath.Authorization
{
    public static class UiPathAuthorizationProvider
    {
        /// <summary>Login provider under which a robot key is an external login.</summary>
        public const string RobotProvider = "UiRobot";
    }
}

namespace UiPath.Core.Resources
{
    public static class ErrorMessages
    {
        public static string Auth_PasswordsDontMatch => "Passwords don't match.";
    }
}

namespace UiPath.Core.Logging
{
    /// <summary>Where a request's tenant and organization unit are handed to logging; no log line here carries them, so nothing is kept.</summary>
    public static class LogContext
    {
        public static void SetTenantId(int tenantId)
        {
        }

        public static void SetOrganizationUnitId(long? organizationUnitId)
        {
        }
    }
}

namespace UiPath.Core.Extensions
{
    using Castle.Core.Logging;

    public static class LoggerExtensions
    {
        public static void Error(this ILogger logger, Exception exception)
        {
            logger.Error(exception.Message, exception);
        }
    }
}

namespace UiPath.Core.Interfaces
{
    public interface IUrlResolver
    {
        string GetResetPasswordUrl(long userId, string code);

        string GetEmailConfirmationUrl(long userId, string code);
    }
}
