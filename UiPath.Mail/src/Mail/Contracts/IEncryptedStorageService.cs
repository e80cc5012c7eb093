/*
 * Contract for storing and reading back one byte-array blob.
 */
namespace UiPath.Mail.Contracts
{
    internal interface IEncryptedStorageService
    {
        void Store(byte[] data);
        byte[] Get();

    }
}
