using System;
using System.IO;
using UiPath.Mail.Contracts;
using UiPath.Mail.Utilities;

namespace UiPath.Mail.Services
{
    /// <summary>
    /// Keeps bytes in one file, protected with DPAPI for the current user. A relative file name
    /// lives under the user's local application data folder.
    /// </summary>
    internal class EncryptedStorageService : IEncryptedStorageService
    {
        private static readonly string DirName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DataStore.Mail");
        private readonly string _fileName;

        public EncryptedStorageService(string fileName)
        {
            _fileName = Path.Combine(DirName, fileName);
        }

        public void Store(byte[] data)
        {
            var protectedData = DPApi.Protect(data);
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            File.WriteAllBytes(_fileName, protectedData);
        }

        /// <summary>
        /// Null when nothing was stored yet.
        /// </summary>
        public byte[] Get()
        {
            return File.Exists(_fileName) ? DPApi.Unprotect(File.ReadAllBytes(_fileName)) : null;
        }
    }
}
