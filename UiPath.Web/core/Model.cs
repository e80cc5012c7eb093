/*
 * Holds the application's tenants, users and robots as read from a JSON data file, together with
 * the types they are made of. ApplicationData reads and deserializes the file on first access to
 * any of its lists. After that it serves the same content for the life of the singleton, so later
 * edits to the file are not seen. A robot points to its tenant and its user by id, and services
 * resolve those ids against these lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Abp.Dependency;
using Microsoft.AspNet.Identity;
using Newtonsoft.Json;
using UiPath.Core.Model.MultiTenancy;
using UiPath.Core.Model.Stateless;
using UiPath.Core.Model.Users;

namespace UiPath.Core.Model.MultiTenancy
{
    public class UiTenant
    {
        public int Id { get; set; }

        public string TenancyName { get; set; }

        /// <summary>Key for pushing to and deleting from the tenant's NuGet feed.</summary>
        public string FeedApiKey { get; set; }
    }
}

namespace UiPath.Core.Model.Stateless
{
    public enum RunModeOptions
    {
        Classic,
        Stateless
    }
}

namespace UiPath.Core.Model.Users
{
    public enum RobotLevelLoginOptions
    {
        None,
        CloudRobotLevelLogin,
        HostRobotLevelLogin
    }

    public class UiUser : IUser<long>
    {
        public long Id { get; set; }

        public string UserName { get; set; }

        public int? TenantId { get; set; }

        public RobotLevelLoginOptions RobotLevelLogin { get; set; }

        public RunModeOptions RunMode { get; set; }

        public string SessionExternalKey { get; set; }

        /// <summary>When the user's security stamp was last changed; cookies issued before it are stale.</summary>
        public DateTimeOffset? SecurityStampExpirationDate { get; set; }
    }
}

namespace UiPath.Core.Model
{
    public class RobotLoginContext
    {
        public string TenancyName { get; set; }

        public long? OrganizationUnitId { get; set; }
    }

    public class Robot
    {
        public string Key { get; set; }

        public int TenantId { get; set; }

        public long UserId { get; set; }

        public long? OrganizationUnitId { get; set; }
    }

    /// <summary>The application's tenants, users and robots, read once from the data file.</summary>
    public class ApplicationData : ISingletonDependency
    {
        private readonly Lazy<Content> _content;

        public ApplicationData() : this(ConfigurationReader.DataFile)
        {
        }

        public ApplicationData(string path)
        {
            // Lazy<T> in its default mode is thread-safe, so concurrent first reads parse the file
            // once. If reading or parsing throws, that exception is cached and thrown again on
            // every later access.
            _content = new Lazy<Content>(() => JsonConvert.DeserializeObject<Content>(File.ReadAllText(path)));
        }

        public IReadOnlyList<UiTenant> Tenants => _content.Value.Tenants;

        public IReadOnlyList<UiUser> Users => _content.Value.Users;

        public IReadOnlyList<Robot> Robots => _content.Value.Robots;

        public UiTenant FindTenant(string tenancyName)
        {
            // Ordinal case-insensitive match, so "Default" and "default" find the same tenant.
            // When names repeat, the first match wins; null comes back when none matches.
            return Tenants.FirstOrDefault(t => string.Equals(t.TenancyName, tenancyName, StringComparison.OrdinalIgnoreCase));
        }

        private class Content
        {
            /// <summary>
            /// The initializers keep each list non-null when the JSON omits its property.
            /// </summary>
            public List<UiTenant> Tenants { get; set; } = new List<UiTenant>();

            public List<UiUser> Users { get; set; } = new List<UiUser>();

            public List<Robot> Robots { get; set; } = new List<Robot>();
        }
    }
}
