using System;
using System.Collections.Generic;
using System.DirectoryServices;
using ADInteractionFacade.Model;
using ADInteractionManager.ActiveDirectory;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Directory
{
    [TestClass]
    public class TombstoneManagerTests
    {
        static Entry find(IEnumerable<Entry> entries, string guid)
        {
            foreach (Entry e in entries)
            {
                Entry found = e.ObjectGUID == guid ? e : find(e.Children, guid);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// An object deleted here is listed with its name before deletion (the "\0ADEL:guid"
        /// mangling removed) and its last known parent.
        /// </summary>
        [TestMethod]
        public void FindTombstonesListsObjectDeletedHere()
        {
            DirectoryEntry contact = Samba.Create("contact", "adr-t-");
            string guid = contact.Guid.ToString();
            string name = contact.Name;
            contact.Parent.Children.Remove(contact);

            Entry entry = find(TombstoneManager.FindTombstones(Samba.Root, Samba.User, Samba.Password), guid);

            Assert.IsNotNull(entry);
            Assert.AreEqual("LDAP://127.0.0.1/" + name + ",CN=Deleted Objects," + Samba.BaseDn, entry.DN);
            Assert.AreEqual("CN=Users," + Samba.BaseDn, entry.ParentDN);
            StringAssert.StartsWith(entry.DeletedDN, "LDAP://127.0.0.1/" + name + "\\0ADEL:" + guid);
        }
    }
}
