/*
 * Holds one HMAC-SHA1 object in a private static field, keyed with the Base64-decoded constant;
 * the class exposes neither the key nor the hash object.
 */
using System;
using System.Security.Cryptography;

namespace FileTransfer
{
    public sealed class HmacKeyStore
    {
        #region Static attributes

        private const string Key__HmacSha1Base64_11 = "HMACKEYPLACEHOLDER00";
        private const int Key__HmacSha1Base64_11_Index = 18;

        private static HMACSHA1 _hmacSha1 = new HMACSHA1(Convert.FromBase64String(Key__HmacSha1Base64_11));

        #endregion
        public HmacKeyStore() { }
    }
}
