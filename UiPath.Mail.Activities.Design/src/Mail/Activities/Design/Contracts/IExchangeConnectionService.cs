/*
 * Contract for a service that returns the Exchange connection settings.
 */
namespace UiPath.Mail.Activities.Design.Contracts
{
    internal interface IExchangeConnectionService
    {
        ExchangeConnectionSettings GetExchangeData();
    }
}
