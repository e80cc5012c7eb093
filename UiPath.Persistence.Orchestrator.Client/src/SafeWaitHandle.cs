/*
 * Holds two nullable flags, isInvalid and isClosed, read from JSON. Their setters are private, so
 * only the constructor or Json.NET, which writes private setters marked with JsonProperty, can
 * fill them.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SafeWaitHandle
    {
        public SafeWaitHandle()
        {
            CustomInit();
        }

        public SafeWaitHandle(bool? isInvalid = default(bool?), bool? isClosed = default(bool?))
        {
            IsInvalid = isInvalid;
            IsClosed = isClosed;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "isInvalid")]
        public bool? IsInvalid { get; private set; }

        [JsonProperty(PropertyName = "isClosed")]
        public bool? IsClosed { get; private set; }

    }
}
