/*
 * Switches a GoogleConnection over to the connection service when its data asks for it, and leaves
 * it untouched otherwise. The access-provider overloads build a Google connection client and pass
 * it to the proxy overloads. Those check that the service is available, mark the connection as
 * using it, give the client to the factory as its authentication mechanism, and fill in an empty
 * connection id with the default connection's id. Failures on that path surface as a
 * ConnectionServiceException, and the synchronous variants block on the asynchronous ones.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using UiPath.Activities.Api.Base;
using UiPath.ConnectionClient;
using UiPath.Mail.Activities.Business.Google.Extensions;
using UiPath.Mail.Activities.Business.Google.ServiceFactories;
using UiPath.Mail.Activities.Business.Google.Services;
using UiPath.Mail.Google.Contracts;
using UiPath.Mail.Properties;
using UiPath.Shared.Authentication.ConnectionService;
using UiPath.Shared.Authentication.ConnectionService.Extensions;
using UiPath.Shared.Authentication.ConnectionService.Models;
using UiPath.Shared.Authentication.Google.Contracts;
using UiPath.Shared.Authentication.Google.Models;
using UiPath.Shared.Authentication.Google.Services;
using UiPath.Shared.Telemetry;

namespace UiPath.Mail.Activities.Business.Google.Extensions
{
    internal static class GoogleConnectionExtensions
    {
        /// <summary>
        /// Runs the async version on the thread pool and blocks until it ends, so no caller
        /// synchronization context is captured. GetResult rethrows the original exception rather
        /// than an AggregateException, and a token that is already cancelled makes Task.Run throw
        /// TaskCanceledException.
        /// </summary>
        public static void WithConnectionServiceIfNeeded(
            this GoogleConnection connection,
            IGoogleServiceFactory factoryService,
            IAccessProvider accessProvider,
            CancellationToken cancellationToken = default)
            => Task.Run(
                    async () =>
                    {
                        await connection.WithConnectionServiceIfNeededAsync(factoryService, accessProvider, cancellationToken);
                    },
                    cancellationToken)
                .GetAwaiter()
                .GetResult();

        public static async Task WithConnectionServiceIfNeededAsync(
            this GoogleConnection connection,
            IGoogleServiceFactory factoryService,
            IAccessProvider accessProvider,
            CancellationToken cancellationToken = default)
        {
            // A null connection, null ConnectionServiceData or a false flag all make this a no-op,
            // and the client is only built when it will be used.
            if (connection?.ConnectionServiceData?.UseConnectionService == true)
            {
                var connectionClientProxy = new GoogleConnectionClient(
                    new ConnectionClientBuilder().WithTelemetry(TelemetryProvider.Client).Build(accessProvider),
                    GoogleAccountInfoService.DefaultInitializer,
                    connection.ConnectionServiceData.Connector);

                // The casts select the proxy overload below.
                await connection.WithConnectionServiceIfNeededAsync((IGoogleServiceFactory) factoryService, (IGoogleConnectionClientProxy) connectionClientProxy, cancellationToken);
            }
        }

        public static void WithConnectionServiceIfNeeded(
            this GoogleConnection connection,
            IGoogleServiceFactory factoryService,
            IGoogleConnectionClientProxy connectionClient,
            CancellationToken cancellationToken = default)
            => Task.Run(
                    async () =>
                    {
                        await connection.WithConnectionServiceIfNeededAsync(factoryService, connectionClient, cancellationToken);
                    },
                    cancellationToken)
                .GetAwaiter()
                .GetResult();

        public static async Task WithConnectionServiceIfNeededAsync(
            this GoogleConnection connection,
            IGoogleServiceFactory factoryService,
            IGoogleConnectionClientProxy connectionClient,
            CancellationToken cancellationToken = default)
        {
            if (connection?.ConnectionServiceData?.UseConnectionService == true)
            {
                try
                {
                    // A false result and any exception thrown here or below both end in the catch.
                    if (await connectionClient.IsConnectionServiceEnabledOrThrowAsync(cancellationToken))
                    {
                        connection.AuthenticationMethod = AuthenticationMethod.ConnectionService;
                        factoryService.WithAuthenticationMechanism(connectionClient);
                        // A connection id that is already set is kept; otherwise it is replaced
                        // with the default connection's id.
                        if (!connection.ConnectionServiceData.HasConnectionId())
                        {
                            connection.ConnectionServiceData.ConnectionId =
                                await connectionClient.GetConnectionIdForDefaultConnectionAsync(cancellationToken);
                        }
                    }
                    else
                    {
                        throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable);
                    }
                }
                catch (Exception exception)
                {
                    // Wraps every exception, including the one thrown just above and any
                    // cancellation, so callers see one exception type with the cause as its inner
                    // exception.
                    throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable, exception);
                }
            }
        }
    }
}
