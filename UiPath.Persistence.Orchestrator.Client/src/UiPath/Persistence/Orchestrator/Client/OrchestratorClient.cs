/*
 * Holds the connection state for the server's REST API and does the sending for every operation
 * group. The base class builds the HttpClient pipeline from the given handlers. Initialize then
 * creates each group with a reference back to this client, so all groups share one base URI, one
 * credential object and one pair of JSON settings. A group builds its query with AddQuery and
 * calls one of the two SendAsync methods. The plain one builds and sends the request and throws on
 * a status outside 2xx; the generic one also parses the response body.
 */
namespace UiPath.Persistence.Orchestrator.Client
{
    using Microsoft.Rest;
    using Microsoft.Rest.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The client of the orchestrator server's REST API: one property per operation group.
    /// </summary>
    public partial class OrchestratorClient : ServiceClient<OrchestratorClient>
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        public System.Uri BaseUri { get; set; }

        /// <summary>
        /// Gets or sets json serialization settings.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Gets or sets json deserialization settings.
        /// </summary>
        public JsonSerializerSettings DeserializationSettings { get; private set; }

        /// <summary>
        /// Credentials needed for the client to connect to the server; null sends none.
        /// </summary>
        public ServiceClientCredentials Credentials { get; private set; }

        public virtual ICredentialStoreHosts CredentialStoreHosts { get; private set; }

        public virtual IUpdateLogs UpdateLogs { get; private set; }

        public virtual IUpdatePolicies UpdatePolicies { get; private set; }

        public virtual IUserProvision UserProvision { get; private set; }

        /// <summary>
        /// Initializes a new instance of the OrchestratorClient class.
        /// </summary>
        public OrchestratorClient(System.Uri baseUri, params DelegatingHandler[] handlers) : base(handlers)
        {
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            BaseUri = baseUri;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the OrchestratorClient class.
        /// </summary>
        public OrchestratorClient(System.Uri baseUri, ServiceClientCredentials credentials, params DelegatingHandler[] handlers) : this(baseUri, handlers)
        {
            // This overload requires credentials. A client without credentials comes only from the
            // first constructor, and its requests skip credential processing.
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            Credentials = credentials;
            // This runs after the chained constructor has already called Initialize, so the
            // credential object receives a client whose groups and settings already exist.
            Credentials.InitializeServiceClient(this);
        }

        private void Initialize()
        {
            CredentialStoreHosts = new CredentialStoreHosts(this);
            UpdateLogs = new UpdateLogs(this);
            UpdatePolicies = new UpdatePolicies(this);
            UserProvision = new UserProvision(this);
            // Request bodies are written as indented JSON. Null properties are left out, enums are
            // written as their names, dates are ISO 8601 converted to UTC, and TimeSpan values are
            // ISO 8601 durations.
            SerializationSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                Converters = new List<JsonConverter> { new StringEnumConverter(), new Iso8601TimeSpanConverter() }
            };
            DeserializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                Converters = new List<JsonConverter> { new StringEnumConverter(), new Iso8601TimeSpanConverter() }
            };
            CustomInitialize();
        }

        partial void CustomInitialize();

        /// <summary>
        /// Adds name=value to a query list when the value is given.
        /// </summary>
        internal static void AddQuery(List<string> query, string name, object value)
        {
            if (value == null)
            {
                return;
            }
            // Booleans are written in lower case, because Convert.ToString would give True or
            // False. Every other value goes through the invariant culture, so a Guid keeps its
            // hyphenated form.
            string text = value is bool b ? (b ? "true" : "false") : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            // Only the value is escaped, not the name: skip=20 stays skip=20, and the value a b
            // becomes a%20b.
            query.Add(name + "=" + System.Uri.EscapeDataString(text));
        }

        /// <summary>
        /// Sends one request and returns the response with its body read as T.
        /// </summary>
        internal async Task<HttpOperationResponse<T>> SendAsync<T>(HttpMethod method, string route, List<string> query, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
        {
            // Any status outside 2xx has already thrown inside the plain SendAsync, so only
            // successful responses reach the parsing below.
            HttpOperationResponse plain = await SendAsync(method, route, query, body, customHeaders, cancellationToken).ConfigureAwait(false);
            var result = new HttpOperationResponse<T> { Request = plain.Request, Response = plain.Response };
            string content = await plain.Response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // An empty or whitespace-only body leaves Body at the default of T, which is null for
            // a DTO class.
            if (!string.IsNullOrWhiteSpace(content))
            {
                try
                {
                    result.Body = SafeJsonConvert.DeserializeObject<T>(content, DeserializationSettings);
                }
                catch (JsonException ex)
                {
                    // On a parse failure both messages are disposed before the throw. The raw
                    // response text goes with the SerializationException.
                    plain.Request.Dispose();
                    plain.Response.Dispose();
                    throw new SerializationException("Unable to deserialize the response.", content, ex);
                }
            }
            // On success the caller receives the live request and response and is responsible for
            // disposing them.
            return result;
        }

        /// <summary>
        /// Sends one request; a status outside 2xx throws HttpOperationException.
        /// </summary>
        internal async Task<HttpOperationResponse> SendAsync(HttpMethod method, string route, List<string> query, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
        {
            string url = BaseUri.AbsoluteUri.TrimEnd('/') + "/" + route;
            if (query != null && query.Count > 0)
            {
                url += "?" + string.Join("&", query);
            }
            var httpRequest = new HttpRequestMessage(method, url);
            if (customHeaders != null)
            {
                foreach (var header in customHeaders)
                {
                    // Removing the header first makes each custom header replace, not add to, one
                    // of the same name. The result of TryAddWithoutValidation is not checked, so a
                    // header that request headers refuse is dropped without an error.
                    httpRequest.Headers.Remove(header.Key);
                    httpRequest.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            string requestContent = null;
            if (body != null)
            {
                requestContent = SafeJsonConvert.SerializeObject(body, SerializationSettings);
                httpRequest.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
            }
            if (Credentials != null)
            {
                // Cancellation is checked before the credentials can change the request, and
                // checked again just before sending.
                cancellationToken.ThrowIfCancellationRequested();
                await Credentials.ProcessHttpRequestAsync(httpRequest, cancellationToken).ConfigureAwait(false);
            }
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage httpResponse = await HttpClient.SendAsync(httpRequest, cancellationToken).ConfigureAwait(false);
            int statusCode = (int)httpResponse.StatusCode;
            // Only 200 through 299 count as success, so 204 No Content passes, and any 1xx or 3xx
            // status that reaches this point throws.
            if (statusCode < 200 || statusCode > 299)
            {
                string responseContent = httpResponse.Content == null ? null : await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The message uses the status name, so a 404 gives Operation returned an invalid
                // status code 'NotFound'. The wrappers carry both bodies as text, which are read
                // before the messages are disposed below.
                var ex = new HttpOperationException(string.Format("Operation returned an invalid status code '{0}'", httpResponse.StatusCode))
                {
                    Request = new HttpRequestMessageWrapper(httpRequest, requestContent),
                    Response = new HttpResponseMessageWrapper(httpResponse, responseContent)
                };
                httpRequest.Dispose();
                httpResponse.Dispose();
                throw ex;
            }
            return new HttpOperationResponse { Request = httpRequest, Response = httpResponse };
        }
    }
}
