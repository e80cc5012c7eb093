// Stand-in for ProtectedData and DataProtectionScope of System.Security.Cryptography.ProtectedData,
// Windows' data protection API (DPAPI), for machines that are not Windows. Data is encrypted with
// AES-GCM under a random key of the scope, with the optional entropy bound in as associated data:
// CurrentUser's key is ~/.dpapi-stand-in/user.key (readable by its owner only), LocalMachine's
// /var/tmp/dpapi-stand-in/machine.key; each is made on first use. Data protected under another key
// or other entropy, or altered, fails to unprotect with a CryptographicException, as under DPAPI.
using System.IO;

namespace System.Security.Cryptography
{
    public enum DataProtectionScope
    {
        CurrentUser,
        LocalMachine
    }

    public static class ProtectedData
    {
        private const int NonceSize = 12;
        private const int TagSize = 16;

        public static byte[] Protect(byte[] userData, byte[] optionalEntropy, DataProtectionScope scope)
        {
            ArgumentNullException.ThrowIfNull(userData);
            var result = new byte[NonceSize + TagSize + userData.Length];
            var nonce = result.AsSpan(0, NonceSize);
            RandomNumberGenerator.Fill(nonce);
            using (var aes = new AesGcm(Key(scope), TagSize))
            {
                aes.Encrypt(nonce, userData, result.AsSpan(NonceSize + TagSize), result.AsSpan(NonceSize, TagSize), optionalEntropy);
            }
            return result;
        }

        public static byte[] Unprotect(byte[] encryptedData, byte[] optionalEntropy, DataProtectionScope scope)
        {
            ArgumentNullException.ThrowIfNull(encryptedData);
            if (encryptedData.Length < NonceSize + TagSize)
            {
                throw new CryptographicException("The data is not protected data.");
            }
            var result = new byte[encryptedData.Length - NonceSize - TagSize];
            using (var aes = new AesGcm(Key(scope), TagSize))
            {
                aes.Decrypt(encryptedData.AsSpan(0, NonceSize), encryptedData.AsSpan(NonceSize + TagSize),
                    encryptedData.AsSpan(NonceSize, TagSize), result, optionalEntropy);
            }
            return result;
        }

        /// <summary>The scope's key, read from its file; the first use writes a new one there.</summary>
        private static byte[] Key(DataProtectionScope scope)
        {
            var user = scope == DataProtectionScope.CurrentUser;
            var path = user
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dpapi-stand-in", "user.key")
                : "/var/tmp/dpapi-stand-in/machine.key";
            if (!File.Exists(path))
            {
                var readable = user ? UnixFileMode.None : UnixFileMode.GroupRead | UnixFileMode.OtherRead;
                Directory.CreateDirectory(Path.GetDirectoryName(path), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute
                    | (user ? UnixFileMode.None : UnixFileMode.GroupRead | UnixFileMode.GroupExecute | UnixFileMode.OtherRead | UnixFileMode.OtherExecute));
                // Written aside and moved in, so that two processes that start together end with one key.
                var written = path + "." + Guid.NewGuid().ToString("N");
                var options = new FileStreamOptions { Mode = FileMode.CreateNew, Access = FileAccess.Write, UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite | readable };
                using (var file = new FileStream(written, options))
                {
                    file.Write(RandomNumberGenerator.GetBytes(32));
                }
                try
                {
                    File.Move(written, path, false);
                }
                catch (IOException) when (File.Exists(path))
                {
                    File.Delete(written);
                }
            }
            return File.ReadAllBytes(path);
        }
    }
}
