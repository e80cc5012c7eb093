/*
 * Picks the Graph user a request targets: a non-blank address selects that user, and null, empty
 * or whitespace falls back to the signed-in user.
 */
using System.Collections.Concurrent;
using UiPath.Shared.Services.Graph.Mail.Models;
using Microsoft.Graph;

namespace UiPath.Shared.Services.Graph.Mail.Extensions
{
    internal static class GeneralAccountExtensions
    {
        public static IUserRequestBuilder WithAccount(this GraphServiceClient graphClient, string address)
        {
            if(!string.IsNullOrWhiteSpace(address))
            {
                return graphClient.Users[address];
            }
            return graphClient.Me;
        }
    }
}
