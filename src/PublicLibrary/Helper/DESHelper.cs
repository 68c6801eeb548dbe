/*
 * Hashes text with MD5 over its UTF-8 bytes and returns 32 lowercase hex characters, two for each
 * of the 16 hash bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace PublicLibrary.Helper
{
    public static class DESHelper
    {
        /// <summary>
        /// UTF-8文本的MD5，小写十六进制
        /// </summary>
        public static string GetMd5(string text)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
