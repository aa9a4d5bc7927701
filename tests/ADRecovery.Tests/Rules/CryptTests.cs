/*
 * Checks that Crypt round trips bytes: what one instance encrypts, it decrypts back to the same
 * bytes.
 */
using ADInteractionFacade.ActiveDirectory;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Rules
{
    [TestClass]
    public class CryptTests
    {
        [TestMethod]
        public void DecryptGivesBackThePlainBytes()
        {
            Crypt crypt = new Crypt();
            byte[] plain = System.Text.Encoding.ASCII.GetBytes("plain text");
            CollectionAssert.AreEqual(plain, crypt.Decrypt(crypt.Encrypt(plain)));
        }
    }
}
