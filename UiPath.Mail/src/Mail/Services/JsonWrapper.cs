/*
 * Turns the account lists into JSON text and back for the encrypted account stores, which encode
 * that text as UTF-8 bytes.
 */
using Newtonsoft.Json;
using UiPath.Mail.Contracts;

namespace UiPath.Mail.Services
{
    /// <summary>
    /// IJsonWrapper over Newtonsoft.Json with its default settings.
    /// </summary>
    internal class JsonWrapper : IJsonWrapper
    {
        public string SerializeObject<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T DeserializeObject<T>(string data)
        {
            // JSON text "null" gives default(T), which GoogleAccountStore turns into an empty
            // list.
            return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
