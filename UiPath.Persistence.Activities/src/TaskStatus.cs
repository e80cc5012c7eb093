using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace UiPath.Persistence.Activities.Model.Task
{
    /// <summary>
    /// Where a task stands: nobody holds it yet, somebody holds it, or it is done.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TaskStatus
    {
        [EnumMember(Value = "Unassigned")]
        Unassigned = 0,
        [EnumMember(Value = "Pending")]
        Pending = 1,
        [EnumMember(Value = "Completed")]
        Completed = 2
    }
}
