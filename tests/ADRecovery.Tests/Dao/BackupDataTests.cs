/*
 * Builds small backups on a live database through the same staging sequence the workers use, then
 * reads them back through the entry, attribute, restore-item and compare DAOs. The backup helper
 * saves the backup record, creates staging, bulk-inserts entry, attribute and value tables, merges
 * the staged rows and then clears staging. Each test then checks one path over that stored data:
 * paged restore batches, attribute-only restore, comparison marks, lookup by branch URL, or
 * reaching children. All tests share one static DAOFactory and use their own branch ids. Restore
 * tests clear the restore-item tables first because the restore procedures read every queued row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using ADInteractionManager.Dao;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Dao
{
    /// <summary>Backups through staging, bulk copy and the stored procedures, as BackupWorker, CompareWorker and RestoringWorker use them.</summary>
    [TestClass]
    public class BackupDataTests
    {
        static DAOFactory dao = DAOFactory.LazyInstance;
        /// <summary>
        /// Root DN of every helper-built backup; each child's f_parent_dn is this value, which ties
        /// it to the root.
        /// </summary>
        const string Root = "LDAP://dc/DC=x";

        /// <summary>Stores a backup the way BackupWorker does: entries "CN=name,DC=x" under DC=x, each with a description.</summary>
        static BackupData backup(long branchId, params string[] entries)
        {
            // The record is saved first because its generated Id names the staging data and goes
            // into every entry row.
            BackupData b = dao.BackupDataDao.SaveOrUpdate(new BackupData { BranchId = branchId });
            // Staging must exist before the bulk inserts; DaoTests expects a bulk insert for a
            // backup without staging to throw a DbException.
            dao.BackupDataDao.InitializeBackupStaging(b.Id);
            // refEntryID and refParentEntryID are the helper's own keys that tie attributes to
            // entries before stored ids exist.
            DataTable e = table("f_branch_id:int f_backup_id:int f_parent_dn f_schema_class f_guid f_dn f_gpo:int f_selectable:int f_filter_backup:int refEntryID:long refParentEntryID:long");
            DataTable a = table("f_name f_selectable:int f_filter_backup:int refEntryID:long refAttributeId:long");
            DataTable v = table("f_value f_value_type f_selectable:int refAttributeId:long refAttributeValueId:long");
            // The root takes entry ref 1; every row has parent ref 0, so the hierarchy rests on
            // f_parent_dn alone.
            e.Rows.Add(branchId, b.Id, "LDAP://dc/", "domainDNS", "g-root", Root, 0, 0, 0, 1L, 0L);
            for (int i = 0; i < entries.Length; i++)
            {
                // Each argument is "name=value": "bob=one" gives CN=bob,DC=x with GUID g-bob and
                // description "one". An argument without '=' throws IndexOutOfRangeException on
                // nameValue[1].
                string[] nameValue = entries[i].Split('=');
                // Entry refs start at 2 because the root holds 1, so entry i gets ref i+2.
                e.Rows.Add(branchId, b.Id, Root, "user", "g-" + nameValue[0], "LDAP://dc/CN=" + nameValue[0] + ",DC=x", 0, 0, 0, i + 2L, 0L);
                // Attribute i has ref i+1 and points at entry ref i+2: for i=1 that is attribute 2
                // on entry 3.
                a.Rows.Add("description", 0, 0, i + 2L, i + 1L);
                // Each value points at the attribute ref i+1 added just above.
                v.Rows.Add(nameValue[1], "System.String", 0, i + 1L, i + 1L);
            }
            // The last argument picks the target: 0 for entries, 1 for attributes, 2 for values,
            // matching the three tables built above.
            dao.BackupDataDao.BulkInsert(b.Id, e, 0);
            dao.BackupDataDao.BulkInsert(b.Id, a, 1);
            dao.BackupDataDao.BulkInsert(b.Id, v, 2);
            // Merges the staged rows into the stored backup; the reads in the tests depend on this
            // step.
            dao.BackupDataDao.SaveStagingUpdates(b.Id);
            dao.BackupDataDao.ClearBackupStaging(b.Id);
            return b;
        }

        /// <summary>
        /// Builds an empty table from a space-separated spec. A ":int" or ":long" suffix sets that
        /// type, and any other column is a string. Example: "f_gpo:int" gives int column f_gpo, and
        /// "f_dn" gives string column f_dn.
        /// </summary>
        static DataTable table(string columns)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(' '))
            {
                t.Columns.Add(c.Split(':')[0], c.EndsWith(":int") ? typeof(int) : c.EndsWith(":long") ? typeof(long) : typeof(string));
            }
            return t;
        }

        [TestMethod]
        public void StagedBackupIsStoredAndRestoredInBatches()
        {
            // Two children plus the root make the three entries expected next.
            BackupData b = backup(900, "bob=one", "amy=two");
            IList<Entry> entries = dao.EntryDao.RetrieveByBackup(b);
            Assert.AreEqual(3, entries.Count);
            Entry root = entries.Single(x => x.DN == Root);
            // bob's description value is read from the children returned here.
            IList<Entry> children = DAOFactory.Instance.EntryDao.SearchAllChildren(root);
            Assert.AreEqual("one", children.Single(x => x.ObjectGUID == "g-bob").Attributes[0].Values[0].Value);

            // Restore items are one shared queue, so rows from earlier tests would otherwise join
            // these batches.
            dao.RestoreItemDao.DeleteAll();
            // Add, link to parents, then order: this sequence puts the root first in the batches
            // below.
            dao.RestoreItemDao.AddRestoreItemsByBackupId(b.Id);
            dao.RestoreItemDao.UpdateRestoreItemsParentByBackupId(b.Id);
            dao.RestoreItemDao.UpdateRestoreItemOrderByBackupId(b.Id);
            IList<long> attributeOnly;
            // Batch size 2 from start id 0 gives the root plus one child.
            IList<Entry> batch = dao.EntryDao.RetrieveEntriesForRestoreByBackupId(b.Id, 2, 0, out attributeOnly);
            Assert.AreEqual(Root, batch[0].DN);
            Assert.AreEqual(2, batch.Count);
            Assert.AreEqual(1, batch[1].Attributes[0].Values.Count);
            // Paging is keyed on the last id of the previous batch, not on an offset, so this call
            // returns the single remaining child.
            IList<Entry> rest = dao.EntryDao.RetrieveEntriesForRestoreByBackupId(b.Id, 2, batch[1].Id, out attributeOnly);
            Assert.AreEqual(1, rest.Count);
            // Starting after the last entry gives an empty batch, which ends the paging.
            Assert.AreEqual(0, dao.EntryDao.RetrieveEntriesForRestoreByBackupId(b.Id, 2, rest[0].Id, out attributeOnly).Count);

            // Deleting the backup must also remove its entries.
            dao.BackupDataDao.Delete(b);
            Assert.IsNull(dao.BackupDataDao.RetrieveById(b.Id));
            Assert.AreEqual(0, dao.EntryDao.RetrieveByBackup(b).Count);
        }

        [TestMethod]
        public void AttributeRestoreAddsOnlyChosenAttributes()
        {
            BackupData b = backup(901, "bob=one");
            Entry bob = dao.EntryDao.RetrieveByBackup(b).Single(x => x.ObjectGUID == "g-bob");
            Attribute description = dao.AttributeDao.RetrieveByEntry(bob)[0];
            dao.RestoreItemDao.DeleteAll();
            dao.RestoreItemAttributeDao.DeleteAll();
            // Only bob's description attribute is queued, given as an id string, not bob's entry
            // itself.
            dao.RestoreItemAttributeDao.AddAttributes(new List<string> { description.Id.ToString() });
            // the parent DC=x is not chosen: it comes back as a parent to check in the directory
            Assert.AreEqual(Root, dao.EntryDao.RetrieveRestoreParentEntriesByBackupId(b.Id).Single().DN);
            IList<long> attributeOnly;
            // bob is the whole batch, and his id is in attributeOnly because he was reached only
            // through a chosen attribute.
            IList<Entry> batch = dao.EntryDao.RetrieveEntriesForRestoreByBackupId(b.Id, 10, 0, out attributeOnly);
            Assert.AreEqual(bob.Id, batch.Single().Id);
            CollectionAssert.AreEqual(new[] { bob.Id }, attributeOnly.ToArray());
        }

        [TestMethod]
        public void CompareMarksNewDeletedAndChangedEntries()
        {
            // Old: bob, amy, tom; new: bob, amy with a changed value, eve. So tom is deleted, eve
            // added, amy modified and bob unchanged.
            BackupData old = backup(902, "bob=one", "amy=two", "tom=three");
            BackupData now = backup(902, "bob=one", "amy=changed", "eve=four");
            dao.BackupDataDao.UpdateStatistics(old.Id, now.Id, 2);

            // DELETED and ADDED are queried with a null backup id, and MODIFIED with the newer
            // backup's id.
            Assert.AreEqual("g-tom", dao.EntryDao.RetriveDelObjFromComp(FilterBackup.DELETED, null).Single().ObjectGUID);
            Assert.AreEqual("g-eve", dao.EntryDao.RetriveDelObjFromComp(FilterBackup.ADDED, null).Single().ObjectGUID);
            IList<Entry> changed = dao.EntryDao.RetriveDelObjFromComp(FilterBackup.MODIFIED, now.Id);
            Assert.AreEqual("g-amy", changed.Single().ObjectGUID);
            Assert.AreEqual(FilterBackup.MODIFIED, dao.AttributeDao.RetrieveByEntryCompare(changed[0]).Single().FilterBackup);
            // Four entries: the newer backup's root, bob, amy and eve.
            Assert.AreEqual(4, dao.EntryDao.RetrieveByBackupCompare(now).Count);
            CompareData result = dao.BackupDataDao.GetCompareResults();
            Assert.AreEqual(old.Id, result.backup1Id);
            Assert.AreEqual(now.Id, result.backup2Id);
        }

        [TestMethod]
        public void BackupsByDnAreThoseOfTheBranchWithThatUrl()
        {
            // A unique URL keeps the lookup from matching branches left by other tests.
            string url = "LDAP://dc/DC=" + System.Guid.NewGuid().ToString("N");
            Branch branch = dao.BranchDao.SaveOrUpdate(new Branch { Url = url, DomainName = "x", DomainController = "dc", UserName = "u", Password = "p" });
            BackupData b = backup(branch.Id, "bob=one");
            CollectionAssert.AreEqual(new[] { b.Id }, dao.BackupDataDao.RetrieveBackupsByDn(url).Select(x => x.Id).ToArray());
            dao.BranchDao.Delete(branch); // a branch without an account would keep the site's first-domain page away
        }

        [TestMethod]
        public void DomainChildrenIncludeTheConfigurationRootsChildren()
        {
            // A configuration container under the root with Sites beneath it; the root's children
            // must reach Sites two levels down.
            BackupData b = backup(903, "bob=one");
            Entry root = dao.EntryDao.RetrieveByBackup(b).Single(x => x.DN == Root);
            string config = "LDAP://dc/CN=Configuration,DC=x";
            dao.EntryDao.SaveOrUpdate(new Entry { DN = config, ParentDN = Root, BackupId = b.Id, BranchId = 903, SchemaClassName = "configuration", ObjectGUID = "g-config" });
            dao.EntryDao.SaveOrUpdate(new Entry { DN = "LDAP://dc/CN=Sites," + config.Substring(10), ParentDN = config, BackupId = b.Id, BranchId = 903, SchemaClassName = "sitesContainer", ObjectGUID = "g-sites" });
            Assert.IsTrue(dao.EntryDao.SearchAllChildren(root).Any(x => x.ObjectGUID == "g-sites"));
        }

        [TestMethod]
        public void FinishedCompareIsComplete()
        {
            BackupData old = backup(904, "bob=one");
            // One entry whose description differs between the two backups.
            BackupData now = backup(904, "bob=two");
            dao.BackupDataDao.UpdateStatistics(old.Id, now.Id, 2);
            CompareData result = dao.BackupDataDao.GetCompareResults();
            Assert.AreEqual(now.Id, result.backup2Id);
            Assert.IsTrue(result.IsComplete);
        }

        [TestMethod]
        public void RestoreBatchReadsTheResultSetsAfterAnEmptyOne()
        {
            BackupData b = backup(905, "bob=one");
            Entry bob = dao.EntryDao.RetrieveByBackup(b).Single(x => x.ObjectGUID == "g-bob");
            Attribute description = dao.AttributeDao.RetrieveByEntry(bob)[0];
            // the chosen attribute has no values: the batch's value result set is empty
            dao.AttributeValueDao.Delete(dao.AttributeValueDao.RetrieveByAttribute(description)[0]);
            dao.RestoreItemDao.DeleteAll();
            dao.RestoreItemAttributeDao.DeleteAll();
            dao.RestoreItemAttributeDao.AddAttributes(new List<string> { description.Id.ToString() });
            IList<long> attributeOnly;
            // The batch itself is not checked; attributeOnly, read after the empty set, must still
            // list bob.
            dao.EntryDao.RetrieveEntriesForRestoreByBackupId(b.Id, 10, 0, out attributeOnly);
            CollectionAssert.AreEqual(new[] { bob.Id }, attributeOnly.ToArray());
        }
    }
}
