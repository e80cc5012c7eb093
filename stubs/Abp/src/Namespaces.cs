// Stand-in for ABP namespaces that the web application's files import without using a type from them
// (Abp.AutoMapper, Abp.UI, Abp.Logging, Abp.Domain.Entities, Abp.Zero.Configuration): one small type
// each, so that the imports resolve.
namespace Abp.AutoMapper
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class AutoMapAttribute : System.Attribute
    {
    }
}

namespace Abp.UI
{
    public class UserFriendlyException : System.Exception
    {
    }
}

namespace Abp.Logging
{
    public enum LogSeverity
    {
    }
}

namespace Abp.Domain.Entities
{
    public interface IEntity<TPrimaryKey>
    {
    }
}

namespace Abp.Zero.Configuration
{
    public interface IAbpZeroConfig
    {
    }
}
