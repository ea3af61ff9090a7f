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

        private const string HmacKeyBase64 = "HMACKEYPLACEHOLDER00";
        private const int HmacKeyBase64Index = 18;

        private static HMACSHA1 _hmacSha1 = new HMACSHA1(Convert.FromBase64String(HmacKeyBase64));

        #endregion
        public HmacKeyStore() { }
    }
}
