/*
 * Encrypts and decrypts byte arrays with DES, using the provider's default mode and padding. One
 * key and one IV, held in static fields, are shared by every instance. Decrypt reverses Encrypt
 * only because both read those same two fields. Each call builds its own provider, so an instance
 * holds no state and the constructor does nothing.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ADInteractionFacade.ActiveDirectory
{
    public class Crypt
    {
        /// <summary>
        /// DES accepts only an 8-byte key and an 8-byte IV, so if either string changes to another
        /// byte length, the Key or IV assignment below throws.
        /// </summary>
        static byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
        static byte[] IV = Encoding.ASCII.GetBytes("IV__HERE");

        public Crypt()
        {
        }

        public byte[] Encrypt(byte[] data)
        {
            DESCryptoServiceProvider DESalg = new DESCryptoServiceProvider();
            DESalg.Key = key;
            DESalg.IV = IV;
            MemoryStream mem = new MemoryStream();

            // Writing through the CryptoStream encrypts into mem. FlushFinalBlock pads and emits
            // the last block, and it must run before mem.ToArray(), or the final block is missing
            // from the result.
            CryptoStream encStream = new CryptoStream(mem, DESalg.CreateEncryptor(), CryptoStreamMode.Write);
            encStream.Write(data, 0, data.Length);
            encStream.FlushFinalBlock();

            byte[] encBytes = mem.ToArray();
            encStream.Close();
            return encBytes;
        }

        public byte[] Decrypt(byte[] data)
        {
            DESCryptoServiceProvider DESalg = new DESCryptoServiceProvider();
            DESalg.Key = key;
            DESalg.IV = IV;

            MemoryStream mem = new MemoryStream(data);
            // Decryption runs lazily as CopyTo pulls bytes through the CryptoStream, so a wrong
            // key or damaged padding shows up as an exception during CopyTo rather than here.
            CryptoStream decStream = new CryptoStream(mem, DESalg.CreateDecryptor(), CryptoStreamMode.Read);
            
            MemoryStream dec = new MemoryStream();
            decStream.CopyTo(dec);
            byte[] decBytes = dec.ToArray();
            decStream.Close();
            return decBytes;
        }
    }
}
