/*
 * Deletes real objects on the Samba DC and checks how TombstoneManager lists and undoes the
 * deletion. FindTombstones returns a tree of entries, so find searches it depth first by GUID
 * string. deleteAndRestore is shared by the restore tests: it removes the object, looks up its
 * tombstone by GUID and passes the tombstone's DeletedDN to RestoreEntry. Each restore test
 * removes the restored object again.
 */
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
                // An entry matches on its own GUID or else through its children; null means the
                // subtree has no match.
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
            // GUID and name are read before removal because the object is gone afterwards.
            string guid = contact.Guid.ToString();
            string name = contact.Name;
            contact.Parent.Children.Remove(contact);

            Entry entry = find(TombstoneManager.FindTombstones(Samba.Root, Samba.User, Samba.Password), guid);

            Assert.IsNotNull(entry);
            // The listed DN is the pre-deletion RDN under CN=Deleted Objects, while ParentDN is
            // the short CN=Users DN with no server prefix.
            Assert.AreEqual("LDAP://127.0.0.1/" + name + ",CN=Deleted Objects," + Samba.BaseDn, entry.DN);
            Assert.AreEqual("CN=Users," + Samba.BaseDn, entry.ParentDN);
            StringAssert.StartsWith(entry.DeletedDN, "LDAP://127.0.0.1/" + name + "\\0ADEL:" + guid);
        }

        /// <summary>
        /// Deletes the object and undeletes it from its tombstone; returns the path RestoreEntry gives.
        /// </summary>
        static string deleteAndRestore(DirectoryEntry e)
        {
            string guid = e.Guid.ToString();
            e.Parent.Children.Remove(e);
            // The tombstone is looked up by GUID because its name has changed.
            Entry entry = find(TombstoneManager.FindTombstones(Samba.Root, Samba.User, Samba.Password), guid);
            return TombstoneManager.RestoreEntry(entry.DeletedDN, null, Samba.User, Samba.Password, Samba.Realm);
        }

        /// <summary>
        /// A surname-first name (escaped comma in the RDN) comes back at its own DN.
        /// </summary>
        [TestMethod]
        public void RestoreEntryKeepsNameWithEscapedComma()
        {
            // The backslash escapes the comma inside the RDN, so the CN is "adr-t-Doe, " followed
            // by eight hex characters.
            DirectoryEntry contact = Samba.Entry("CN=Users," + Samba.BaseDn).Children.Add("CN=adr-t-Doe\\, " + Guid.NewGuid().ToString("N").Substring(0, 8), "contact");
            contact.CommitChanges();
            string dn = (string)contact.Properties["distinguishedName"].Value;
            string guid = contact.Guid.ToString();

            // RestoreEntry must return the full LDAP path of the original DN, escaped comma
            // included.
            Assert.AreEqual("LDAP://127.0.0.1/" + dn, deleteAndRestore(contact));
            DirectoryEntry restored = Samba.Entry(dn);
            Assert.AreEqual(guid, restored.Guid.ToString());
            restored.Parent.Children.Remove(restored);
        }

        /// <summary>
        /// An undeleted computer account stays a workstation trust account.
        /// </summary>
        [TestMethod]
        public void RestoreEntryKeepsComputerAWorkstationAccount()
        {
            DirectoryEntry computer = Samba.Create("computer", "adr-c-");
            string dn = (string)computer.Properties["distinguishedName"].Value;

            deleteAndRestore(computer);
            DirectoryEntry restored = Samba.Entry(dn);
            // Read before the cleanup removes the restored object.
            int control = Convert.ToInt32(restored.Properties["userAccountControl"].Value);
            restored.Parent.Children.Remove(restored);
            // The 0x1200 mask keeps the workstation trust bit 0x1000 and the normal account bit
            // 0x200; only 0x1000 may be set.
            Assert.AreEqual(0x1000, control & 0x1200, "WORKSTATION_TRUST_ACCOUNT, not NORMAL_ACCOUNT");
        }
    }
}
