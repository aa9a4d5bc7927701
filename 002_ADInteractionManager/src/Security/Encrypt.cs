/*
 * Converts strings for storage. encryptString and decryptString are a reversible Base64 encoding
 * of the UTF-8 bytes. hashString produces a salted PBKDF2 hash, which verifyHash checks;
 * verifyHash also accepts values in the Base64 form.
 */
using System;
using System.Text;
using System.Security.Principal;
using System.Security.Cryptography;

namespace ADInteractionManager.Security
{
    public static class Encrypt
    {
        public static string encryptString(string sData)
        {
            // Returned as the result when encoding fails, for example on null input, after the
            // exception has been logged.
            string result = string.Empty;
            try
            {
                byte[] byData = new byte[sData.Length];
                result = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sData));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return result;
        }

        /// <summary>Salted PBKDF2 hash of a login password, stored as "PBKDF2:salt:hash" (Base64 parts).</summary>
        public static string hashString(string sData)
        {
            // A new random 16-byte salt makes each call return a different string for the same
            // input, so stored values must be checked with verifyHash rather than compared
            // directly.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            // Uses 10000 iterations and a 32-byte output; verifyHash must use the same two numbers
            // to reproduce the hash.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(sData, salt, 10000))
            {
                return "PBKDF2:" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>Whether a password matches a stored hashString value, or the Base64 form stored before hashing.</summary>
        public static bool verifyHash(string sData, string sHash)
        {
            string[] parts = sHash.Split(':');
            // Base64 text contains no colon, so a value from encryptString splits into one part
            // and takes the fallback comparison; parts[0] is never checked.
            if (parts.Length != 3)
            {
                return sHash == encryptString(sData);
            }
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(sData, Convert.FromBase64String(parts[1]), 10000))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[2];
            }
        }

        public static string decryptString(string sData)
        {
            System.Text.Decoder enc = (new System.Text.UTF8Encoding()).GetDecoder();
            // Invalid Base64 throws FormatException, and nothing is caught here.
            byte[] bData = Convert.FromBase64String(sData);
            char[] sResult = new char[enc.GetCharCount(bData, 0, bData.Length)];
            enc.GetChars(bData, 0, bData.Length, sResult, 0);
            return new String(sResult);
             
        }
    }
}
