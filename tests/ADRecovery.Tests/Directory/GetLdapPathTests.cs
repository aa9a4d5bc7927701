/*
 * Checks the domain lookup against the local Samba DC. The lower-case realm gives the configured
 * root path. A domain that is not the DC's throws ADWebException "Invalid Domain". A wrong
 * password surfaces as the directory's COM exception, whose message mentions the password.
 */
using System;
using ADInteractionFacade.ModelNew;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Directory
{
    /// <summary>
    /// The domain check AddFirstDomain and AddDomain run: ADWebDomainProcessor.GetLdapPath against the Samba DC.
    /// </summary>
    [TestClass]
    public class GetLdapPathTests
    {
        [TestMethod]
        public void RightDomainGivesItsPathWrongOnesAreRefused()
        {
            ADWebDomainProcessor processor = new ADWebDomainProcessor();
            Assert.AreEqual(Samba.Root, processor.GetLdapPath(Samba.Realm.ToLowerInvariant(), "127.0.0.1", Samba.User, Samba.Password));

            ADWebException wrongDomain = Assert.ThrowsException<ADWebException>(
                () => processor.GetLdapPath("other.test", "127.0.0.1", Samba.User, Samba.Password));
            Assert.AreEqual("Invalid Domain", wrongDomain.Message);

            Exception badPassword = Assert.ThrowsException<System.DirectoryServices.DirectoryServicesCOMException>(
                () => processor.GetLdapPath(Samba.Realm, "127.0.0.1", Samba.User, "wrong"));
            StringAssert.Contains(badPassword.Message, "password");
        }
    }
}
