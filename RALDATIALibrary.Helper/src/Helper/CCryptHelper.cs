/*
 * Encrypts byte data and strings with AES under a key derived from a key string and authenticates
 * them with HMAC-SHA256; it also protects strings with Windows DPAPI. DeriveKeys turns the key
 * string into two 32-byte keys, which the byte Encrypt and Decrypt share. The string overloads
 * wrap these in UTF-8 and Base64. The encrypted layout is the IV (16 bytes), then the cipher text,
 * then a 32-byte MAC over the IV and cipher text. Decrypt checks that MAC before it decrypts
 * anything.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RALDATIA.Library.Helper
{
    /// <summary>
    /// Encryption of the project files (AES-256 with a key derived from the key string, and an
    /// HMAC over the cipher text, so that a wrong key or plain data throws on Decrypt) and of
    /// user-bound strings (DPAPI).
    /// </summary>
    public static class CCryptHelper
    {
        private static readonly byte[] fSalt = Encoding.UTF8.GetBytes("RALDATIA.CCryptHelper");
        private const int cIvLength = 16;
        private const int cMacLength = 32;

        private static void DeriveKeys(string aKey, out byte[] aCryptKey, out byte[] aMacKey)
        {
            // The salt, the iteration count and the order of the two GetBytes calls together fix
            // both keys. Changing any of them makes data encrypted earlier fail the MAC check.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(aKey ?? "", fSalt, 1000))
            {
                aCryptKey = derive.GetBytes(32);
                aMacKey = derive.GetBytes(32);
            }
        }

        public static byte[] Encrypt(byte[] aData, string aKey)
        {
            byte[] cryptKey, macKey;
            DeriveKeys(aKey, out cryptKey, out macKey);
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = cryptKey;
                aes.GenerateIV();
                ms.Write(aes.IV, 0, cIvLength);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    cs.Write(aData, 0, aData.Length);
                // The body is read only after the CryptoStream is disposed, so its final padded
                // block has been written. ToArray still works on the closed MemoryStream. With the
                // default PKCS7 padding, 20 bytes of data give 32 bytes of cipher text, so the
                // result is 16 + 32 + 32 = 80 bytes.
                byte[] body = ms.ToArray();
                byte[] mac;
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                    mac = hmac.ComputeHash(body);
                return CNetHelper.CombineArray(body, mac);
            }
        }

        /// <summary>
        /// Throws a CryptographicException when the data was not encrypted with this key.
        /// </summary>
        public static byte[] Decrypt(byte[] aData, string aKey)
        {
            byte[] cryptKey, macKey;
            DeriveKeys(aKey, out cryptKey, out macKey);
            // For that 80-byte input, bodyLength is 48, and the cipher text is bytes 16 to 47.
            int bodyLength = aData.Length - cMacLength;
            if (bodyLength < cIvLength)
                throw new CryptographicException("Not an encrypted file.");
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
                mac = hmac.ComputeHash(aData, 0, bodyLength);
            // All 32 MAC bytes are compared without an early exit, so the time taken does not show
            // where a mismatch lies.
            int diff = 0;
            for (int i = 0; i < cMacLength; i++)
                diff |= mac[i] ^ aData[bodyLength + i];
            if (diff != 0)
                throw new CryptographicException("Wrong key or damaged data.");
            using (Aes aes = Aes.Create())
            {
                aes.Key = cryptKey;
                byte[] iv = new byte[cIvLength];
                Array.Copy(aData, iv, cIvLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(aData, cIvLength, bodyLength - cIvLength);
            }
        }

        public static string Encrypt(string aText, string aKey)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(aText), aKey));
        }

        public static string Decrypt(string aText, string aKey)
        {
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(aText), aKey));
        }

        public static string Encrypt(string aText, DataProtectionScope aScope)
        {
            // Null or empty text maps to "" in both directions without calling DPAPI.
            if (string.IsNullOrEmpty(aText))
                return "";
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(aText), null, aScope));
        }

        public static string Decrypt(string aText, DataProtectionScope aScope)
        {
            if (string.IsNullOrEmpty(aText))
                return "";
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(aText), null, aScope));
        }
    }
}
