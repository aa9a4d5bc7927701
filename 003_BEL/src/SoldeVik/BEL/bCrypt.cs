using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace SoldeVik.BEL
{
  /// <summary>
  /// Rijndael helpers that derive key and IV from a password with PasswordDeriveBytes and a fixed
  /// salt. The same password always yields the same key and IV, which is what lets Decrypt rebuild
  /// them. Text is handled as UTF-16 bytes and carried as Base64.
  /// </summary>
  public class bCrypt
  {
    #region Constructor

    public bCrypt()
    {
    }

    #endregion

    #region byte-based methods

    #region encrypt

    /// <summary>
    /// Encrypt some bytes under a key and an IV using the
    /// Rijndael encryption algorithim
    /// </summary>
    /// <param name="clearData">The bytes to encrypt</param>
    /// <param name="Key">The key to encrypt under</param>
    /// <param name="IV">The IV to encrypt under</param>
    /// <returns>Encrypted bytes</returns>
    public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
    {
      // Create a MemoryStream to accept the encrypted bytes 
      MemoryStream ms = new MemoryStream();

      // Create a symmetric algorithm. 
      // We are going to use Rijndael because it is strong and
      // available on all platforms. 
      Rijndael alg = Rijndael.Create();

      // Now set the key and the IV. 
      // We need the IV (Initialization Vector) because
      // the algorithm is operating in its default 
      // mode called CBC (Cipher Block Chaining).
      // The IV is XORed with the first block (16 byte) 
      // of the data before it is encrypted, and then each
      // encrypted block is XORed with the 
      // following block of plaintext. This is done to 
      // make encryption more secure. 

      // There is also a mode called ECB which does not need an IV,
      // but it is much less secure. 
      alg.Key = Key;
      // Rijndael.Create uses a 16-byte block, so the IV must be 16 bytes. The key must be 16, 24
      // or 32 bytes; other lengths throw CryptographicException.
      alg.IV = IV;

      // Create a CryptoStream through which we are going to be
      // pumping our data. 
      // CryptoStreamMode.Write means that we are going to be
      // writing data to the stream and the output will be written
      // in the MemoryStream we have provided. 
      CryptoStream cs = new CryptoStream(ms,
         alg.CreateEncryptor(), CryptoStreamMode.Write);

      // Write the data and make it do the encryption 
      cs.Write(clearData, 0, clearData.Length);

      // Close the crypto stream (or do FlushFinalBlock). 
      // This will tell it that we have done our encryption and
      // there is no more data coming in, 
      // and it is now a good time to apply the padding and
      // finalize the encryption process.
      cs.Close();

      // Now get the encrypted data from the MemoryStream.
      // Some people make a mistake of using GetBuffer() here,
      // which is not the right way. 
      byte[] encryptedData = ms.ToArray();

      // With the default PKCS7 padding the output is rounded up to the next whole 16-byte block.
      // For example, 20 bytes give 32, and exactly 16 bytes also give 32 because a full padding
      // block is added.
      return encryptedData;
    }

    /// <summary>
    /// Encrypt some text and return it as a Base64 string.
    /// </summary>
    /// <param name="clearText">The text to encrypt.</param>
    /// <param name="Password">The password to encrypt with.</param>
    /// <returns>A string with the encrypted representation of bytes.</returns>
    public string Encrypt(string clearText, string Password)
    {
      // First we need to turn the input string into a byte array.
      byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

      // Then, we need to turn the password into Key and IV.
      // We are using salt to make it harder to guess our key
      // using a dictionary attack -
      // trying to guess a password by enumerating all possible words.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
      //The salt bytes must be at least 8 bytes.

      // Now get the encrypted data.
      byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

      // Now we need to turn it back into a string.
      // The Base64 conversion allows encrypted data to be saved
      // in text documents and
      // transported over non-binary based protocols, like HTTP.
      string encryptedText = Convert.ToBase64String(encryptedData);

      // Example: "abc" becomes 6 UTF-16 bytes, padded to one 16-byte block, which is 24 Base64
      // characters.
      return encryptedText;
    }

    /// <summary>
    /// Encrypt some bytes and return the encrypted bytes.
    /// </summary>
    /// <param name="clearData">The bytes to be encrypted.</param>
    /// <param name="Password">The password to encrypt with.</param>
    /// <returns>The encrypted bytes.</returns>
    public byte[] Encrypt(byte[] clearData, string Password)
    {
      // We need to turn the password into Key and IV.
      // We are using salt to make it harder to guess our key
      // using a dictionary attack - trying to guess
      // a password by enumerating all possible words.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
      //The salt bytes must be at least 8 bytes.

      // Now encrypt the data.
      byte[] encryptedData = Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
      return encryptedData;
    }

    /// <summary>
    /// Encrypts the bytes in inStream and writes the encrypted data to outStream.
    /// </summary>
    /// <param name="fileIn">Name of the file to encrypt.</param>
    /// <param name="fileOut">Name of the file to write the encrypted data to.</param>
    /// <param name="Password">The password to encrypt with.</param>
    public void Encrypt(string fileIn, string fileOut, string Password)
    {
      // First we are going to open the file streams.
      FileStream fsIn = new FileStream(fileIn,
          FileMode.Open, FileAccess.Read);
      // FileMode.Create truncates an existing fileOut, so fileIn and fileOut must name different
      // files or the input is destroyed before it is read.
      FileStream fsOut = new FileStream(fileOut,
          FileMode.Create, FileAccess.Write);

      // Then we are going to derive a Key and an IV from
      // the Password and create an algorithm 
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });

      Rijndael alg = Rijndael.Create();
      // The key is requested before the IV. PasswordDeriveBytes hands out successive bytes, so
      // Decrypt must ask for 32 then 16 in the same order to get the same pair.
      alg.Key = pdb.GetBytes(32);
      alg.IV = pdb.GetBytes(16);

      // Create a CryptoStream through which we are going to be
      // pumping our data. 
      // CryptoStreamMode.Write means that we are going
      // to be writing data to the stream 
      // and the output will be written in the output file
      // we have opened. 
      CryptoStream cs = new CryptoStream(fsOut,
          alg.CreateEncryptor(), CryptoStreamMode.Write);

      // Now will will initialize a buffer and will be processing
      // the input file in chunks. 
      // This is done to avoid reading the whole file (which can be
      // huge) into memory. 
      int bufferLen = 4096;
      // 4096 is only the chunk size. Any length works because each write passes exactly bytesRead
      // bytes.
      byte[] buffer = new byte[bufferLen];
      int bytesRead;

      // The loop stops on a zero-byte read. That last Write of zero bytes adds nothing, and the
      // padding is applied only by Close.
      do
      {
        // read a chunk of data from the input file 
        bytesRead = fsIn.Read(buffer, 0, bufferLen);

        // encrypt it 
        cs.Write(buffer, 0, bytesRead);

      } while (bytesRead != 0);

      // close everything

      // this will also close the unrelying fsOut stream
      cs.Close();
      fsIn.Close();
    }

    #endregion

    #region decrypt

    /// <summary>
    /// Decryption when working with byte arrays.    
    /// </summary>    
    /// <param name="cipherData">The bytes to be decrypted.</param>
    /// <param name="Key">The key to use for the decryption.</param>    
    /// <param name="IV">The IV to use for the decryption.</param>    
    /// <returns>A byte array with the decrypted bytes.</returns>
    public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
    {
      // Create the stream for the decrypted data.
      MemoryStream ms = new MemoryStream();

      // A fresh instance with default mode and padding, which must match the defaults used when
      // encrypting.
      Rijndael alg = Rijndael.Create();

      // Set the Key and the IV.
      alg.Key = Key;
      alg.IV = IV;

      // Create the stream through which we are going to be
      // pushing our data.
      // Mode is set to Write because we will be writing
      // data into the stream.  
      CryptoStream cs = new CryptoStream(ms,
          alg.CreateDecryptor(), CryptoStreamMode.Write);

      // Get the decrypted data back from the memory stream.  
      cs.Write(cipherData, 0, cipherData.Length);
      // Close processes the last block and removes the padding. A wrong key, wrong IV or truncated
      // input typically throws CryptographicException here rather than at Write.
      cs.Close();
      // ToArray returns only the bytes written, without the stream's unused capacity.
      byte[] decryptedData = ms.ToArray();

      return decryptedData;
    }

    /// <summary>
    /// Decryption when working with strings.       
    /// </summary>    
    /// <param name="cipherText">The string to be decrypted.</param>     
    /// <param name="Password">The password to be used for decrypting.</param>
    public string Decrypt(string cipherText, string Password)
    {
      // First we need to turn the input string into a byte array.
      // We presume that Base64 encoding was used.
      byte[] cipherBytes = Convert.FromBase64String(cipherText);

      // Then, we need to turn the password into Key and IV 
      // We are using salt to make it harder to guess 
      // our key using a dictionary attack - 
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });

      // Now get the decrypted data.
      byte[] decryptedData = Decrypt(cipherBytes,
          pdb.GetBytes(32), pdb.GetBytes(16));

      // Now we need to turn it back into a string.
      return System.Text.Encoding.Unicode.GetString(decryptedData);

    }

    /// <summary>
    /// Decryption when working with byte arrays.        
    /// </summary>    
    /// <param name="cipherData">The bytes to be decrypted.</param>     
    /// <param name="Password">The password to be used for decrypting.</param>  
    /// <returns>A byte array with the decrypted bytes.</returns>
    public byte[] Decrypt(byte[] cipherData, string Password)
    {

      // Derive the Key and IV from the password 
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });

      // Key then IV, in the same 32-then-16 order as Encrypt. Swapping the calls derives a
      // different pair.
      return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));

    }

    /// <summary>
    /// Decryption when working with streams / files.       
    /// </summary>    
    /// <param name="fileIn">Name of the file to decrypt.</param>     
    /// <param name="fileOut">Name of the file to be made.</param>
    /// <param name="Password">Password to be used for decrypting.</param>
    public void Decrypt(string fileIn, string fileOut, string Password)
    {
      // First we are going to open the file streams 
      FileStream fsIn = new FileStream(fileIn,
          FileMode.Open, FileAccess.Read);
      // Truncates fileOut, so it must not be the same file as fileIn.
      FileStream fsOut = new FileStream(fileOut,
          FileMode.Create, FileAccess.Write);

      // Then we are going to derive a Key and an IV from the Password and create an algorithm 
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
          new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
      Rijndael alg = Rijndael.Create();

      // The order must match the encrypting side, or the derived key and IV differ.
      alg.Key = pdb.GetBytes(32);
      alg.IV = pdb.GetBytes(16);

      CryptoStream cs = new CryptoStream(fsOut,
          alg.CreateDecryptor(), CryptoStreamMode.Write);

      // Now will will initialize a buffer and will be processing
      // the input file in chunks. 
      // This is done to avoid reading the whole file (which can be
      // huge) into memory. 
      int bufferLen = 4096;
      byte[] buffer = new byte[bufferLen];
      int bytesRead;

      // Decrypts in 4096-byte chunks. Padding is checked only when cs.Close runs.
      do
      {
        // read a chunk of data from the input file 
        bytesRead = fsIn.Read(buffer, 0, bufferLen);

        // decrypt it 
        cs.Write(buffer, 0, bytesRead);

      } while (bytesRead != 0);

      // close everything 
      // this will also close the unrelying fsOut stream
      cs.Close();
      fsIn.Close();
    }
    #endregion 

    #endregion
  }
}
