using Newtonsoft.Json;

namespace UiPath.Persistence.Orchestrator.Client.Models
{
    /// <summary>
    /// Holds addresses, a session id and two token strings for a debugging session. All fields are
    /// optional and none are validated.
    /// </summary>
    public class DebugPayload
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DebugPayload" /> class.
        /// </summary>
        public DebugPayload()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DebugPayload" /> class.
        /// </summary>
        /// <param name="address">
        /// </param>
        /// <param name="identityServerAddress">
        /// </param>
        /// <param name="sessionId">
        /// </param>
        /// <param name="refreshToken">
        /// </param>
        /// <param name="token">
        /// </param>
        public DebugPayload(string address = default(string), string identityServerAddress = default(string), string sessionId = default(string), string refreshToken = default(string), string token = default(string))
        {
            // Every argument defaults to null, so a partly filled payload can be built and sent.
            Address = address;
            IdentityServerAddress = identityServerAddress;
            SessionId = sessionId;
            // RefreshToken and Token are serialized like the other fields, so any serialized copy
            // carries them as plain text.
            RefreshToken = refreshToken;
            Token = token;
        }


        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "identityServerAddress")]
        public string IdentityServerAddress { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "sessionId")]
        public string SessionId { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "refreshToken")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// </summary>
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
    }
}
