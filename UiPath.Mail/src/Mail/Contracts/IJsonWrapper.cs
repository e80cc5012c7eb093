/*
 * Contract that turns objects into strings and strings back into typed objects.
 */
namespace UiPath.Mail.Contracts
{
    internal interface IJsonWrapper
    {
        string SerializeObject<T>(T obj);

        T DeserializeObject<T>(string data);
    }
}
