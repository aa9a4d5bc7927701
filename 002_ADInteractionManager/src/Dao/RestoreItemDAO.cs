/*
 * Persists restore items, each tying a backup id to an entry id and a parent entry id. When
 * lazyLoad is false, it also saves and loads each item's attributes through the
 * RestoreItemAttributeDao from DAOFactory.Instance. Single and list reads map rows through the
 * static FillEntity, using the same callback pattern as the attribute data access. Bulk creation,
 * parent linking and ordering of items are handed to stored procedures, given a backup id or a
 * comma-joined list of entry ids. Two scalar queries, the highest backup id and the row count, log
 * any exception and return 0 instead.
 */
using System;
using ADInteractionFacade.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao
{

    public class RestoreItemDAO : BaseDAO<RestoreItem>
    {
        private MsSqlHelper.FillEntityCallBack fillEntity = FillEntity;
        private MsSqlHelper.AddEntityCallBack addEntity = AddEntity;
        public RestoreItemDAO(bool lazyLoad):base(lazyLoad)
        {
        }

        public static string TableName
        {
            get { return "t_restore_item"; }
        }

        public override RestoreItem RetrieveById(long id)
        {
            return GetById(id);
        }

        public RestoreItem GetById(long id)
        {
            return (RestoreItem)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_id=@f_id", fillEntity, lazyLoad, "@f_id", id);
        }

        public RestoreItem GetByEntryId(long entryId)
        {
            // Matches on f_entry_id, so this finds the item for an entry rather than by the item's
            // own id.
            return (RestoreItem)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_entry_id=@f_entry_id", fillEntity, lazyLoad, "@f_entry_id", entryId);
        }

        public RestoreItem Add(RestoreItem e)
        {
            // The insert and the select of scope_identity run as one batch, so the scalar is the
            // new row's identity and becomes e.Id.
            e.Id = MsSqlHelper.ExecuteScalar("insert into " + TableName + " (f_backup_id, f_entry_id, f_parent_entry_id) values(@f_backup_id, @f_entry_id, @f_parent_entry_id) select cast(scope_identity() as int)", "f_backup_id", e.BackupId, "f_entry_id", e.EntryId, "f_parent_entry_id", e.ParentEntryId);
            // With eager loading, the item's Attributes are saved after the item. Each attribute
            // is inserted or updated by its own Id, and their EntryId is not set here, so the
            // caller must set it. Attributes must not be null, because SaveOrUpdateList loops over
            // it.
            if (!lazyLoad)
            {
                DAOFactory.Instance.RestoreItemAttributeDao.SaveOrUpdateList(e.Attributes);
            }
            return e;
        }

        public void Update(RestoreItem e)
        {
            MsSqlHelper.ExecuteNonQuery("update " + TableName + " set f_backup_id=@f_backup_id, f_entry_id=@f_entry_id, f_parent_entry_id=@f_parent_entry_id where f_id=@f_id",
                "f_id", e.Id,
                "f_backup_id", e.BackupId,
                "f_entry_id", e.EntryId,
                "f_parent_entry_id", e.ParentEntryId);
            if (!lazyLoad)
            {
                DAOFactory.Instance.RestoreItemAttributeDao.SaveOrUpdateList(e.Attributes);
            }
        }

        public override RestoreItem SaveOrUpdate(RestoreItem e)
        {
            // An Id of 0 inserts, and any other Id updates the row with that f_id.
            if (e.Id == 0)
                return Add(e);
            else
                Update(e);

            return e;
        }
        
        public override void Delete(RestoreItem e)
        {
            // Only this table is touched here; this method deletes no attribute rows.
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_id=@f_id", "f_id", e.Id);
        }

        public void DeleteAll()
        {
            MsSqlHelper.ExecuteNonQuery("truncate table " + TableName);
        }

        public long getBackUpID() {

            long id = 0;
            try
            {
                // The maximum f_backup_id is the highest backup id recorded. Any exception is
                // logged and 0 is returned, so a 0 result can also mean the query failed.
                id = MsSqlHelper.ExecuteScalar("select max(f_backup_id) from " + TableName, null);
            }
            catch (Exception ex) { 
            Logger.LogException(ex);
            }
            return id;
        }
        public IList<RestoreItem> GetListByBackupId(long backupId)
        {
            IList<RestoreItem> entities = new List<RestoreItem>();
            entities = (IList<RestoreItem>)MsSqlHelper.ExecuteReaderList("select * from " + TableName + " where f_backup_id=@f_backup_id", addEntity, entities, lazyLoad, "f_backup_id", backupId);
            return entities;
        }

        public override IList<RestoreItem> RetrieveAll()
        {
            IList<RestoreItem> entities = new List<RestoreItem>();
            return (IList<RestoreItem>)MsSqlHelper.ExecuteReaderList("select * from " + TableName, addEntity, entities, lazyLoad);
        }

        public override RestoreItem FillEntity(SqlDataReader rdr)
        {
            return (RestoreItem)FillEntity(rdr, lazyLoad);
        }

        public static object FillEntity(SqlDataReader rdr, object p)
        {
            bool lazyLoad = (bool)p;
            RestoreItem e = new RestoreItem();
            e.Id = Convert.ToInt32(rdr["f_id"]);
            e.BackupId = Convert.ToInt32(rdr["f_backup_id"]);
            e.EntryId = Convert.ToInt32(rdr["f_entry_id"]);
            e.ParentEntryId = Convert.ToInt32(rdr["f_parent_entry_id"]);
            if (!lazyLoad)
            {
                // Attributes are matched by the item's EntryId, not its Id. Each row read this way
                // runs one more query for its attributes.
                e.Attributes = DAOFactory.Instance.RestoreItemAttributeDao.GetListByEntryId(e.EntryId);
            }
            return e;
        }

        public static object AddEntity(object o, SqlDataReader rdr, object p)
        {
            IList<RestoreItem> l = (IList<RestoreItem>)o;
            // Each row is built by FillEntity, which may also load attributes, and is appended to
            // the list passed as o, which is returned for the next row.
            RestoreItem e = (RestoreItem)FillEntity(rdr, p);
            l.Add(e);
            return l;
        }

        public void AddRestoreItemsByBackupId(long backupId)
        {
            // The whole backup's selection is handed to the stored procedure as the single
            // @backupId parameter.
            MsSqlHelper.ExecuteNonQuerySP("AddRestoreEntriesByBackupId", "@backupId", backupId);
        }

        public void AddRestoreItemsByEntryId(IList<string> entryIds)
        {
            // The entry ids are joined with commas, so "12" and "40" become "12,40", the one
            // @entryIds value the procedure receives.
            var arrayEntryIds = new string[entryIds.Count];
            entryIds.CopyTo(arrayEntryIds, 0);
            MsSqlHelper.ExecuteNonQuerySP("AddRestoreEntriesByEntryIds", "@entryIds", String.Join(",", arrayEntryIds));
        }

        public void AddRestoreItemsByTreeEntryId(IList<string> entryIds)
        {
            // The joining is the same as in AddRestoreItemsByEntryId, but the string is sent to
            // the tree-based procedure instead.
            var arrayEntryIds = new string[entryIds.Count];
            entryIds.CopyTo(arrayEntryIds, 0);
            MsSqlHelper.ExecuteNonQuerySP("AddRestoreEntriesByTreeEntryIds", "@entryIds", String.Join(",", arrayEntryIds));
        }
        
        public void UpdateRestoreItemOrderByBackupId(long backupId)
        {
            // Ordering is done inside the stored procedure; this method only passes the backup id.
            MsSqlHelper.ExecuteNonQuerySP("UpdateRestoreItemOrderByBackupId", "@backupId", backupId);
        }        

        public void UpdateRestoreItemsParentByBackupId(long backupId)
        {
            // Parent links are set inside the stored procedure for the given backup id.
            MsSqlHelper.ExecuteNonQuerySP("UpdateRestoreItemsParentByBackupId", "@backupId", backupId);
        }
        public long GetRestoreItemTotalCount()
        {
            long size = 0;
            try
            {
                // Counts every row in the table. A failed query is logged and gives 0, the same
                // value as an empty table.
                size = MsSqlHelper.ExecuteScalar("select count(*) from " + TableName, null);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return size;
        }
    }
}
