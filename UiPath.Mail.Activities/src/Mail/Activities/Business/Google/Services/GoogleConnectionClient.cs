/*
 * Adapts a generic connection client to Google accounts that belong to one connector. It checks
 * that the connection service is enabled, creates, fetches and lists connections, finds the
 * default one, and turns each Connection into a GoogleAccount marked as a connection-service
 * account. Tokens are not fetched up front: GetTokenAsync hands out a ConnectionCredential that
 * calls back into GetTokenInternalAsync. Creating a connection chains several calls in order: the
 * service check, the create request raced against a timeout, a refreshing list call, and then an
 * account-info lookup that uses a credential for the new connection to read its email address.
 */
using Google.Apis.Auth.OAuth2;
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
using UiPath.Shared.Authentication.Google.Contracts;
using UiPath.Shared.Authentication.Google.Extensions;
using UiPath.Shared.Authentication.Google.OAuth2;
using UiPath.Shared.Authentication.Google.Models;

namespace UiPath.Mail.Activities.Business.Google.Services
{
    internal class GoogleConnectionClient : IGoogleConnectionClientProxy, IConnectionClientProxy<GoogleAccount, ICredential>
    {
        private readonly IConnectionClient _connectionClient;
        /// <summary>
        /// Builds the account-info service from a credential; only GetEmailAddressAsync uses it, to
        /// read the address of a newly created connection.
        /// </summary>
        private readonly Func<ICredential, IGoogleAccountInfoService> _googleAccountInfoServiceCreator;
        /// <summary>
        /// Connector name sent with the create, list and default-connection requests; the
        /// constructor rejects null but accepts an empty string.
        /// </summary>
        private readonly string _connector;

        public GoogleConnectionClient(IConnectionClient connectionClient,
                                      Func<ICredential, IGoogleAccountInfoService> googleAccountInfoServiceCreator,
                                      string connector)
        {
            _connectionClient = connectionClient ?? throw new ArgumentNullException(nameof(connectionClient));
            _connector = connector ?? throw new ArgumentNullException(nameof(connector));
            _googleAccountInfoServiceCreator = googleAccountInfoServiceCreator ?? throw new ArgumentNullException(nameof(googleAccountInfoServiceCreator));
        }

        public async Task<bool> IsConnectionServiceEnabledAsync(CancellationToken cancellationToken = default)
        {
            var serviceEnabled = false;

            // Any failure, including cancellation, is traced and reported as false, so a caller
            // cannot tell an unreachable service from a disabled one;
            // IsConnectionServiceEnabledOrThrowAsync lets the exception through instead.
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
            // Runs the async check on the thread pool and blocks for its result, so the awaits
            // inside do not need the caller's synchronization context; a token already cancelled
            // before the task starts throws TaskCanceledException rather than returning false.
            return Task.Run(async () =>
            {
                var result = await IsConnectionServiceEnabledAsync(cancellationToken).ConfigureAwait(false);
                return result;
            }, cancellationToken).GetAwaiter().GetResult();
        }

        public async Task<GoogleAccount> CreateConnectionAsync(int timeoutMs = 60000, CancellationToken cancellationToken = default)
        {
            // Throws ConnectionServiceException before anything is created if the service is off
            // or unreachable.
            await EnsureConnectionServiceOrThrow(cancellationToken);

            Task<Connection> pendingTask = _connectionClient.CreateConnection(new CreateConnectionRequest
            {
                Connector = _connector
            }, cancellationToken);

            // On timeout the pending creation is not cancelled, only no longer awaited here. A
            // cancelled token ends the delay too, and is reported as a cancellation.
            if (await Task.WhenAny(pendingTask, Task.Delay(timeoutMs, cancellationToken)) != pendingTask)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The message gets whole seconds through integer division: the default 60000 ms
                // gives 60, and 1500 ms gives 1.
                throw new TimeoutException(string.Format(UiPath_Mail.AuthenticationTimeoutExceptionMessage, timeoutMs / 1000));
            }

            // Its result is discarded; the call only runs, with autoRefresh on, before the created
            // connection is read.
            await _connectionClient.ListConnectionsAsync(_connector, autoRefresh: true, cancellationToken);

            // Already finished here, since WhenAny returned it; awaiting it rethrows any creation
            // failure.
            var connection = await pendingTask;
            // May be null when account info cannot be read, in which case FromConnection falls
            // back to the connection identity.
            var email = await GetEmailAddressAsync(connection.Id, cancellationToken);

            return FromConnection(connection, email);
        }

        public async Task<GoogleAccount> GetConnectionAsync(string connectionId, CancellationToken cancellationToken = default)
        {
            // No email is looked up here, so the account address is the connection's
            // ConnectionIdentity; a null connection yields a null account.
            return FromConnection(await _connectionClient.GetConnectionAsync(connectionId, cancellationToken), null);
        }

        public async Task<GoogleAccount> GetDefaultConnectionAsync(CancellationToken cancellationToken = default)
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

        public Task<ICredential> GetTokenAsync(string connectionId, CancellationToken cancellationToken = default)
        {
            // No request is made here: the credential holds GetTokenInternalAsync and the id, and
            // each call builds a new credential with nothing cached between calls.
            var connectionCredential = new ConnectionCredential(GetTokenInternalAsync, new ConnectionAccessMethod(), connectionId);
            return Task.FromResult<ICredential>(connectionCredential);
        }

        public async Task<IEnumerable<GoogleAccount>> ListConnectionsAsync(
            CancellationToken ct = default)
        {
            await EnsureConnectionServiceOrThrow(ct);

            try
            {
                // Select is lazy, so accounts are built when the caller enumerates; only
                // ConnectionHttpException is rewrapped, keeping its message, and other exceptions
                // pass through unchanged.
                return (await _connectionClient.ListConnectionsAsync(_connector, ct)).Select(c => FromConnection(c, null));
            }
            catch (ConnectionHttpException chex)
            {
                throw new ConnectionServiceException(chex.Message, chex);
            }
        }

        private async Task<ConnectionServiceToken> GetTokenInternalAsync(string connectionId, CancellationToken ct = default)
        {
            var token = await _connectionClient.GetAccessToken(connectionId, cancellationToken: ct);

            // IssuedUtc is the local time the reply arrived, not a time reported by the server.
            var connectionServiceToken = new ConnectionServiceToken
            {
                AccessToken = token.AccessToken,
                IssuedUtc = DateTime.UtcNow
            };
            // A zero or negative lifetime leaves ExpiresInSeconds at its default; a reply with
            // ExpiresIn 3599 sets it to 3599.
            if (token.ExpiresIn > 0)
            {
                connectionServiceToken.ExpiresInSeconds = token.ExpiresIn;
            }

            return connectionServiceToken;
        }

        private async Task<string> GetEmailAddressAsync(string connectionId, CancellationToken ct = default)
        {
            // A connection-backed credential for the new connection, so the account-info service
            // can make its call with it.
            var tempCredential = await GetTokenAsync(connectionId, ct);
            var accountInfo = await _googleAccountInfoServiceCreator(tempCredential)
                                    .TryGetAccountInfoOnlineOrNullAsync(ct);

            return accountInfo?.EmailAddress;
        }

        private static GoogleAccount FromConnection(Connection connection, string email = null)
        {
            // Null in, null out. A given email replaces ConnectionIdentity as the account address;
            // the two remaining string fields are left empty.
            if (connection == null) return null;
            return new GoogleAccount(connection.Id, connection.Name, email ?? connection.ConnectionIdentity,
                                               string.Empty, string.Empty, connection.IsDefault)
            {
                IsConnectionServiceAccount = true
            };
        }

        private async Task EnsureConnectionServiceOrThrow(CancellationToken cancellationToken = default)
        {
            // The disabled case is thrown inside the try and caught below, so it arrives as a
            // ConnectionServiceException whose inner exception has the same message; cancellation
            // is wrapped the same way.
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
