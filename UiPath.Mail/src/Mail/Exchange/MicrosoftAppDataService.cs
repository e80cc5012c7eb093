/*
 * Supplies the application and tenant ids used for Microsoft sign-in by parsing content that the
 * base remote data service fetches for the provider name returned by GetServiceProvider. Parse
 * picks the first row whose service matches a fixed name. When content is blank, malformed or has
 * no such row, it falls back to a built-in record that carries the fixed application id and no
 * tenant.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using UiPath.Shared.Authentication.Microsoft.Models;
using UiPath.Mail.Services;

namespace UiPath.Mail.Exchange
{
    internal class MicrosoftAppDataService : BaseRemoteDataService<OAuth2AppData>, IMicrosoftAppDataService
    {
        /// <summary>
        /// Each fallback path returns this same instance, so every caller that receives the
        /// fallback shares one object.
        /// </summary>
        private readonly OAuth2AppData _hardCodedAppData = new OAuth2AppData { ApplicationId = ApplicationId, TenantId = null };
        private const string RemoteAppService = "Microsoft/UiPath desktop app 1";
        private const string ServiceProvider = "Microsoft";
        public const string ApplicationId = "00000000-0000-0000-0000-000000000000";

        public MicrosoftAppDataService()
        {
        }

        /// <summary>
        /// Lets the caller supply the HttpClient that the base service uses.
        /// </summary>
        internal MicrosoftAppDataService(HttpClient client) : base(client)
        {

        }

        protected override OAuth2AppData Parse(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return _hardCodedAppData;
            }

            try
            {
                // Content is read as a JSON array of rows, each with a service name and a data
                // object. A non-array document, or a matching row without data, throws, and the
                // catch turns that into the fallback.
                dynamic rows = JArray.Parse(content);
                foreach (var row in rows)
                {
                    // The first matching row wins. Ids missing from its data come back as null
                    // strings.
                    if (row.service == RemoteAppService)
                    {
                        return new OAuth2AppData
                        {
                            ApplicationId = (string)row.data.applicationId,
                            TenantId = (string)row.data.tenantId
                        };
                    }
                }
                return _hardCodedAppData;
            }
            catch (Exception ex)
            {
                // Only the message is traced. The exception is swallowed, so callers always get a
                // usable record.
                Trace.TraceError(ex.Message);
                return _hardCodedAppData;
            }
        }

        protected override string GetServiceProvider()
        {
            return ServiceProvider;
        }
    }
}
