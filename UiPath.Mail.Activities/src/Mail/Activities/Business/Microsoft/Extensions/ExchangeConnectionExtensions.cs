/*
 * Switches an ExchangeConnection to connection-service authentication when its
 * ConnectionServiceData asks for it. The overloads taking an IAccessProvider build a
 * MicrosoftConnectionClient for the connection's connector and pass it to the overloads taking a
 * client proxy. Those overloads check that the service is enabled, set the connection's
 * authentication mode and register the client with the Exchange service factory. When no
 * connection id is set, they also fill in the id of the default connection. The synchronous
 * overloads block on the async ones, and connections without the flag are left untouched.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Activities.Api.Base;
using UiPath.ConnectionClient;
using UiPath.Mail.Activities.Business.Microsoft.Services;
using UiPath.Mail.Exchange.EwsClient;
using UiPath.Mail.Properties;
using UiPath.Shared.Authentication.ConnectionService;
using UiPath.Shared.Authentication.ConnectionService.Extensions;
using UiPath.Shared.Authentication.Google.Contracts;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Telemetry;

namespace UiPath.Mail.Activities.Business.Microsoft.Extensions
{
    internal static class ExchangeConnectionExtensions
    {
        /// <summary>
        /// WithConnectionServiceIfNeeded extension method.
        /// This method sets up the MicrosoftConnectionClient as auth mechanism for the given IExchangeServiceFactory instance
        /// </summary>
        public static void WithConnectionServiceIfNeeded(this ExchangeConnection connection,
                                                         IExchangeServiceFactory factoryService,
                                                         IAccessProvider accessProvider,
                                                         CancellationToken cancellationToken = default)
        {
            // Runs on the thread pool and blocks until setup ends, so the awaited work does not
            // need the caller's synchronization context; GetResult rethrows the original exception
            // rather than an AggregateException.
            Task.Run(async () =>
            {
                await connection.WithConnectionServiceIfNeededAsync(factoryService, accessProvider, cancellationToken);
            }, cancellationToken).GetAwaiter().GetResult();
        }

        /// <summary>
        /// WithConnectionServiceIfNeeded extension method.
        /// This method sets up the MicrosoftConnectionClient as auth mechanism for the given IExchangeServiceFactory instance
        /// </summary>
        public static async Task WithConnectionServiceIfNeededAsync(this ExchangeConnection connection,
                                                                    IExchangeServiceFactory factoryService,
                                                                    IAccessProvider accessProvider,
                                                                    CancellationToken cancellationToken = default)
        {
            // Comparing with true covers a null connection, null service data and a false flag; in
            // all three cases the method returns without building a client.
            if (connection?.ConnectionServiceData?.UseConnectionService == true)
            {
                // A new client is built on each call that needs one, from the telemetry client and
                // the given access provider.
                var connectionClient = new MicrosoftConnectionClient(
                    new ConnectionClientBuilder().WithTelemetry(TelemetryProvider.Client).Build(accessProvider),
                    connection.ConnectionServiceData.Connector);

                await connection.WithConnectionServiceIfNeededAsync(factoryService, connectionClient, cancellationToken);
            }
        }

        /// <summary>
        /// WithConnectionServiceIfNeeded extension method.
        /// This method sets up the connection client as auth mechanism for the given IExchangeServiceFactory instance
        /// </summary>
        public static void WithConnectionServiceIfNeeded(this ExchangeConnection connection,
                                                         IExchangeServiceFactory factoryService,
                                                         IMicrosoftConnectionClientProxy connectionClient,
                                                         CancellationToken cancellationToken = default)
        {
            // Blocking wrapper for the proxy overload below, with the same thread-pool behaviour
            // as the first synchronous overload.
            Task.Run(async () =>
            {
                await connection.WithConnectionServiceIfNeededAsync(factoryService, connectionClient, cancellationToken);
            }, cancellationToken).GetAwaiter().GetResult();
        }

        /// <summary>
        /// WithConnectionServiceIfNeeded extension method.
        /// This method sets up the connection client as auth mechanism for the given IExchangeServiceFactory instance
        /// </summary>
        public static async Task WithConnectionServiceIfNeededAsync(this ExchangeConnection connection,
                                                                    IExchangeServiceFactory factoryService,
                                                                    IMicrosoftConnectionClientProxy connectionClient,
                                                                    CancellationToken cancellationToken = default)
        {
            // Same guard as above: a connection without the flag is returned unchanged and the
            // client is never called.
            if (connection?.ConnectionServiceData?.UseConnectionService == true)
            {
                // Every failure inside is rewrapped with the unavailable message, including the
                // disabled case thrown just below and a failing default-id lookup.
                try
                {
                    var isEnabled = await connectionClient.IsConnectionServiceEnabledOrThrowAsync(cancellationToken);
                    if (!isEnabled) throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable);

                    // The mode and the factory are set before the default id is fetched, so if
                    // that fetch fails, the connection and factory are already switched when the
                    // exception is thrown.
                    connection.AuthenticationMode = Shared.Authentication.Microsoft.Enums.AuthenticationType.ConnectionService;
                    factoryService.WithAuthenticationMechanism(connectionClient);

                    // An id that is already present is kept; only a missing one is replaced by the
                    // default connection's id.
                    if (!connection.ConnectionServiceData.HasConnectionId())
                    {
                        // Set default ID - this will be used for token fetching
                        connection.ConnectionServiceData.ConnectionId = await connectionClient.GetConnectionIdForDefaultConnectionAsync(cancellationToken);
                    }
                }
                catch (Exception chex)
                {
                    throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable, chex);
                }
            }
        }
    }
}
