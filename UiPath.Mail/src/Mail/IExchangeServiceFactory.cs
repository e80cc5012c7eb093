/*
 * Contract that builds an ExchangeService from connection settings, or refreshes the token first
 * and then connects.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Threading.Tasks;

namespace UiPath.Mail
{
    internal interface IExchangeServiceFactory
    {
        Task<ExchangeService> CreateConnection(ExchangeConnection exchangeConnection);

        Task<ExchangeService> RefreshTokenAndConnect(ExchangeConnection exchangeConnection);
    }
}
