/*
 * Encrypts and decrypts text with the Windows data protection API. Strings become UTF-8 bytes and
 * ciphertext becomes Base64, so protected values can be stored as strings. The string overloads
 * wrap the byte overloads. Decrypting needs the same entropy and scope that were used when
 * encrypting, and with the default CurrentUser scope, only the same Windows user can decrypt.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace UiPath.Mail.Utilities
{
    /// <summary>
    /// Thin wrapper around ProtectedData that works on strings and byte arrays.
    /// </summary>
    static class DPApi
    {
        public static string Protect(string clearText, string optionalEntropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if (clearText == null)
                throw new ArgumentNullException(nameof(clearText));

            byte[] cleartextBytes = Encoding.UTF8.GetBytes(clearText);

            //additional entropy
            byte[] optionalEntropyBytes = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            var ciphertextBytes = Protect(cleartextBytes, optionalEntropyBytes, scope);
            return Convert.ToBase64String(ciphertextBytes);
        }

        public static byte[] Protect(byte[] data, byte[] entropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            return ProtectedData.Protect(data, entropy, scope);
        }

        public static string Unprotect(string encryptedText, string optionalEntropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if (encryptedText == null)
                throw new ArgumentNullException(nameof(encryptedText));

            // Text that is not valid Base64 throws FormatException here, before any decryption.
            byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);

            //additional entropy
            byte[] optionalEntropyBytes = string.IsNullOrEmpty(optionalEntropy)
                ? null
                : Encoding.UTF8.GetBytes(optionalEntropy);
            byte[] plainTextBytes = Unprotect(cipherTextBytes, optionalEntropyBytes, scope);
            return Encoding.UTF8.GetString(plainTextBytes);
        }

        public static byte[] Unprotect(byte[] encryptedBytes, byte[] entropyBytes = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            return ProtectedData.Unprotect(encryptedBytes, entropyBytes, scope);
        }
    }
}
