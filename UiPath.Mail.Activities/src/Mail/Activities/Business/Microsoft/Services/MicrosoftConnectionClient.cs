/*
 * Adapts a generic connection client to Microsoft accounts that belong to one connector, using the
 * same service checks, creation, lookup and listing flow as the Google client. It produces
 * MSalAccount values and returns access tokens as plain strings. Token requests go through a
 * ConnectionCredentialService that is kept for the most recently used connection id and built
 * around GetTokenInternalAsync. Creating a connection checks the service, races the create request
 * against a timeout, runs a refreshing list call and reads the created connection. No email lookup
 * is made, so accounts carry the connection identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UiPath.ConnectionClient;
using UiPath.ConnectionClient.Contracts;
using UiPath.Mail.Exchange.EwsClient;
using UiPath.Mail.Properties;
using UiPath.Shared.Activities;
using UiPath.Shared.Authentication.ConnectionService;
using UiPath.Shared.Authentication.ConnectionService.Contracts;
using UiPath.Shared.Authentication.ConnectionService.Models;
using UiPath.Shared.Authentication.Microsoft.Contracts;
using UiPath.Shared.Authentication.Microsoft.Models;
using UiPath.Shared.Authentication.Microsoft.Services;
using UiPath.Shared.Telemetry;

namespace UiPath.Mail.Activities.Business.Microsoft.Services
{
    internal class MicrosoftConnectionClient : IMicrosoftConnectionClientProxy, IConnectionClientProxy<MSalAccount, string>
    {
        private readonly IConnectionClient _connectionClient;
        private readonly string _connector;
        /// <summary>
        /// The id for which _credentialService was built; together they act as a one-entry cache,
        /// so alternating between ids A and B rebuilds the service on every switch.
        /// </summary>
        private string _connectionIdCache;
        private ConnectionCredentialService _credentialService;

        public string Connector => _connector;

        public MicrosoftConnectionClient(IConnectionClient connectionClient, string connector)
        {
            _connectionClient = connectionClient ?? throw new ArgumentNullException(nameof(connectionClient));
            _connector = connector ?? throw new ArgumentNullException(nameof(connector));
        }

        public async Task<bool> IsConnectionServiceEnabledAsync(CancellationToken cancellationToken = default)
        {
            var serviceEnabled = false;

            // Failures, including cancellation, are traced and read as false;
            // IsConnectionServiceEnabledOrThrowAsync lets them through instead.
            try
            {
                serviceEnabled = await _connectionClient.IsConnectionServiceEnabled(cancellationToken: cancellationToken);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }

            return serviceEnabled;
        }

        public Task<bool> IsConnectionServiceEnabledOrThrowAsync(CancellationToken cancellationToken = default)
        {
            return _connectionClient.IsConnectionServiceEnabled(cancellationToken: cancellationToken);
        }

        public bool IsConnectionServiceEnabled(CancellationToken cancellationToken = default)
        {
            // Blocks on the thread pool so the awaits inside do not need the caller's
            // synchronization context; a token cancelled before the task starts throws instead of
            // returning false.
            return Task.Run(async () =>
            {
                var result = await IsConnectionServiceEnabledAsync(cancellationToken).ConfigureAwait(false);
                return result;
            }, cancellationToken).GetAwaiter().GetResult();
        }

        public async Task<MSalAccount> CreateConnectionAsync(int timeoutMs = 60000, CancellationToken cancellationToken = default)
        {
            await EnsureConnectionServiceOrThrow(cancellationToken);

            var pendingTask = _connectionClient.CreateConnection(new CreateConnectionRequest
            {
                Connector = _connector
            }, cancellationToken);

            // Reached when the delay finishes first, and also when a cancelled token ends the
            // delay first, which then surfaces as a TimeoutException; the message reports whole
            // seconds, 60000 ms giving 60.
            if (await Task.WhenAny(pendingTask, Task.Delay(timeoutMs, cancellationToken)) != pendingTask)
                throw new TimeoutException(string.Format(UiPath_Mail.AuthenticationTimeoutExceptionMessage, timeoutMs / 1000));

            // Its result is discarded; it is awaited with autoRefresh on before the created
            // connection is read.
            await _connectionClient.ListConnectionsAsync(_connector, autoRefresh: true, cancellationToken);

            // Already finished, since WhenAny returned it; awaiting it rethrows any creation
            // failure.
            var connection = await pendingTask;
            // Stays null, so FromConnection uses the connection's ConnectionIdentity as the
            // address.
            string email = null;
            
            return FromConnection(connection, email);
        }

        public async Task<MSalAccount> GetConnectionAsync(string connectionId, CancellationToken cancellationToken = default)
        {
            // A null connection yields a null account.
            return FromConnection(await _connectionClient.GetConnectionAsync(connectionId, cancellationToken));
        }

        public async Task<MSalAccount> GetDefaultConnectionAsync(CancellationToken cancellationToken = default)
        {
            Connection connection;
            try
            {
                connection = await _connectionClient.GetDefaultConnectionAsync(_connector, cancellationToken);
            }
            catch (Exception originalException)
            {
                throw new ConnectionServiceException(UiPath_Mail.General_Exception_DefaultAccountUnavailable, originalException);
            }

            if (connection == null)
            {
                throw new ConnectionServiceException(UiPath_Mail.General_Exception_DefaultAccountUnavailable);
            }

            return FromConnection(connection);
        }

        public async Task<string> GetTokenAsync(string connectionId, CancellationToken cancellationToken = default)
        {
            // Rebuilds the credential service when the id changes or the cache is empty; a null or
            // empty id never counts as cached, so such calls build a new service each time.
            if (string.IsNullOrEmpty(_connectionIdCache) || _connectionIdCache != connectionId)
            {
                _credentialService = new ConnectionCredentialService(GetTokenInternalAsync, connectionId);
                _connectionIdCache = connectionId;
            }

            // The token string comes from the service kept for this id, so repeated calls for one
            // id share the same service.
            return await _credentialService.GetAccessTokenForRequestAsync(cancellationToken);
        }

        public async Task<IEnumerable<MSalAccount>> ListConnectionsAsync(
            CancellationToken ct = default)
        {
            await EnsureConnectionServiceOrThrow(ct);

            try
            {
                // Accounts are built lazily when the caller enumerates; only
                // ConnectionHttpException is rewrapped, keeping its message.
                return (await _connectionClient.ListConnectionsAsync(_connector, ct)).Select(c => FromConnection(c));
            }
            catch (ConnectionHttpException chex)
            {
                throw new ConnectionServiceException(chex.Message, chex);
            }
        }

        private async Task<ConnectionServiceToken> GetTokenInternalAsync(string connectionId, CancellationToken ct = default)
        {
            var token = await _connectionClient.GetAccessToken(connectionId, cancellationToken: ct);

            // IssuedUtc records the local time the reply arrived.
            var connectionServiceToken = new ConnectionServiceToken
            {
                AccessToken = token.AccessToken,
                IssuedUtc = DateTime.UtcNow
            };
            // A zero or negative lifetime leaves ExpiresInSeconds at its default; ExpiresIn 3599
            // is copied as 3599.
            if (token.ExpiresIn > 0)
            {
                connectionServiceToken.ExpiresInSeconds = token.ExpiresIn;
            }

            return connectionServiceToken;
        }

        private static MSalAccount FromConnection(Connection connection, string email = null)
        {
            if (connection == null) return null;
            // The email or identity goes in the third argument and the connection name in the
            // fourth; the remaining fields get empty strings and false.
            return new MSalAccount(connection.Id, string.Empty, email ?? connection.ConnectionIdentity, 
                                          connection.Name, string.Empty, connection.IsDefault, false)
            {
                IsConnectionServiceAccount = true
            };
        }

        private async Task EnsureConnectionServiceOrThrow(CancellationToken cancellationToken = default)
        {
            // The disabled case is thrown inside the try and caught below, so it arrives wrapped
            // in a second ConnectionServiceException; cancellation is wrapped too.
            try
            {
                var isEnabled = await IsConnectionServiceEnabledOrThrowAsync(cancellationToken);
                if (!isEnabled) throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable);
            }
            catch (Exception chex)
            {
                throw new ConnectionServiceException(UiPath_Mail.General_Exception_ConnectionServiceUnavailable, chex);
            }
        }
    }
}
