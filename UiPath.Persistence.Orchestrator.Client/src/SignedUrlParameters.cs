/*
 * Carries a file name and a content type as two optional strings for a signed-URL request; neither
 * is checked, and either may be sent as null.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    public partial class SignedUrlParameters
    {
        public SignedUrlParameters()
        {
            CustomInit();
        }

        public SignedUrlParameters(string fileName = default(string), string contentType = default(string))
        {
            FileName = fileName;
            ContentType = contentType;
            CustomInit();
        }

        partial void CustomInit();

        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

    }
}
