/*
 * Sends GET requests through a Graph client's own authentication and HTTP pipeline and turns the
 * JSON reply into a type the caller chooses. Both public overloads build the request and pass it
 * to SendRequest, which authenticates it, sends it, reads the body as text, and throws
 * Office365Exception with the status code and body on any non-success status. Otherwise it
 * deserializes the body with Json.NET.
 */
using Microsoft.Graph;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.MicrosoftOffice365.Activities.Extensions
{
    public static class GraphExtension
    {
        public static async Task<T> ExecuteRequest<T>(this GraphServiceClient graphClient, string requestUrl, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            return await SendRequest<T>(graphClient, request, cancellationToken);
        }

        public static async Task<T> ExecuteRequest<T>(this GraphServiceClient graphClient, string requestUrl, object headers, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);

            var propertyInfos = headers.GetType().GetProperties();
            foreach (var propertyInfo in propertyInfos)
            {
                // Each public property becomes one header under its exact name, e.g. new { Prefer
                // = "x" } adds "Prefer: x", so every property value must be non-null.
                request.Headers.Add(propertyInfo.Name, propertyInfo.GetValue(headers).ToString());
            }

            return await SendRequest<T>(graphClient, request, cancellationToken);
        }

        private static async Task<T> SendRequest<T>(this GraphServiceClient graphClient, HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Authentication must run before sending, because it is what attaches the client's
            // credentials to this request.
            await graphClient.AuthenticationProvider.AuthenticateRequestAsync(request);
            var response = await graphClient.HttpProvider.SendAsync(request, HttpCompletionOption.ResponseContentRead, cancellationToken );
            // The body is read before the status check so that an error message can include the
            // service's reply.
            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                throw new Office365Exception($"{response.StatusCode}: {content}");
            }

            return JsonConvert.DeserializeObject<T>(content);
        }
    }
}
