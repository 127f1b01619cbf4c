using System;
using System.Security.Cryptography;
using System.Text;

namespace Project._Common
{
    public static class Pub
    {
        /// <summary>
        /// The stored form of a password: the Base64 SHA-256 hash of its UTF-8 text.
        /// </summary>
        public static string MakePasswordEnc(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }
    }
}
