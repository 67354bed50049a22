/*
 * Holds channel, service and secret key strings and a helper that signs a message with HMAC-SHA256
 * and returns the tag Base64-encoded.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PlayRENREVIA
{
    public static class Setting
    {
        public static readonly string CHANNEL_ID = "YOUR_CHANNEL_ID";
        public static readonly string SERVICE_KEY = "YOUR_SERVICE_KEY";
        public static readonly string SECRET_KEY = "YOUR_SECRET_KEY";
    }

    public static class Util
    {

        /// <summary>
        /// ASCIIEncoding maps each non-ASCII character to '?', so different non-ASCII texts produce
        /// the same bytes and the same hash; a null secret is replaced before encoding.
        /// </summary>
        public static string HashMessage(string message, string secret)
        {
            //英文以外の文字が入った場合にハッシュが正しく生成できないため、英数字のみにしておきましょう。
            secret = secret ?? "";
            var encoding = new System.Text.ASCIIEncoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            byte[] calcHash;
            string strHex;

            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                calcHash = hmacsha256.ComputeHash(messageBytes);
                // The 32-byte digest becomes a 44-character Base64 string.
                strHex = Convert.ToBase64String(calcHash);
            }
            return strHex;
        }
    }
}
