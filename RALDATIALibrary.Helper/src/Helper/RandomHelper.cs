/*
 * Builds random strings of letters and digits. RandomString draws one character per position from
 * a fixed 62-character alphabet, and NextIndex turns four random bytes into the index. A length of
 * 0 yields an empty string.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace RALDATIA.Library.Helper
{
    public static class RandomHelper
    {
        public static string RandomString(int length)
        {
            using (var random = new RNGCryptoServiceProvider())
            {
                const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                return new string(Enumerable.Repeat(chars, length)
                                            .Select(s => s[NextIndex(random, s.Length)])
                                            .ToArray());
            }
        }

        private static int NextIndex(RandomNumberGenerator random, int maxValue)
        {
            var bytes = new byte[4];
            random.GetBytes(bytes);
            // The four bytes are read as an unsigned 32-bit integer and reduced modulo maxValue,
            // so the index lies in 0..maxValue-1. For example, 65 % 62 gives 1, which selects 'B'.
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }
    }
}
