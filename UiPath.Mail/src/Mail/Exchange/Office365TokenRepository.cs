/*
 * Reads and writes one token blob through an encrypted storage service; the parameterless
 * constructor uses a service built on a fixed cache name, while the other accepts any
 * implementation, which lets storage be swapped.
 */
using UiPath.Mail.Contracts;
using UiPath.Mail.Services;

namespace UiPath.Mail.Exchange
{
    internal class Office365TokenRepository
    {
        private readonly IEncryptedStorageService _encryptedStorageService;

        public Office365TokenRepository() : this(new EncryptedStorageService("tokens.msalcache.bin3")) { }
        public Office365TokenRepository(IEncryptedStorageService encryptedStorage)
        {
            _encryptedStorageService = encryptedStorage;
        }
        public byte[] GetToken()
        {
            return _encryptedStorageService.Get(); 
        }
        public void StoreToken(byte[] data)
        {
            _encryptedStorageService.Store(data);
        }
    }
}
