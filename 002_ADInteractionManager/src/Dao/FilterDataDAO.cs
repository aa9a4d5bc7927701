/*
 * Persists FilterData records, each linking a backup, an entry and an attribute, in t_filter_data
 * through MsSqlHelper. Reads pass static callbacks to the helper. FillEntity maps one row, and
 * AddEntity appends mapped rows to a list the caller passes in. SaveOrUpdate sends an Id of 0 to
 * Add, which inserts and takes the new identity, and sends any other Id to Update.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao
{
    /// <summary>
    /// Data access for FilterData rows. All row mapping goes through the static FillEntity, used by
    /// both callbacks.
    /// </summary>
    public class FilterDataDAO : BaseDAO<FilterData>
    {
        /// <summary>
        /// Callback for single-row reads, used by GetById and GetByEntryId.
        /// </summary>
        MsSqlHelper.FillEntityCallBack fillEntity = new MsSqlHelper.FillEntityCallBack(FilterDataDAO.FillEntity);
        /// <summary>
        /// Callback for list reads. RetrieveAll passes it with its list as the accumulator.
        /// </summary>
        MsSqlHelper.AddEntityCallBack addEntity = new MsSqlHelper.AddEntityCallBack(AddEntity);

        public FilterDataDAO(bool lazyLoad)
            : base(lazyLoad)
        {
        }

        public static string TableName
        {
            get { return "t_filter_data"; }
        }

        public override FilterData RetrieveById(long id)
        {
            return GetById(id);
        }

        public FilterData GetById(long id)
        {
            return (FilterData)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_id=@f_id", fillEntity, lazyLoad, "@f_id", id);
        }

        /// <summary>
        /// Looks up by the entry column rather than the row id, using the same single-row callback
        /// as GetById.
        /// </summary>
        public FilterData GetByEntryId(Int64 entryId)
        {
			return (FilterData)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_entry_id=@f_entry_id", fillEntity, lazyLoad, "@f_entry_id", entryId);
        }

        /// <summary>
        /// Inserts the three link columns and stores the selected identity on e, then returns that
        /// same object.
        /// </summary>
        public FilterData Add(FilterData e)
        {
            // MsSqlHelper.ExecuteScalar converts the scope_identity cast to int into a long.
            e.Id = (long) MsSqlHelper.ExecuteScalar("insert into " + TableName + " (f_backup_id, f_entry_id, f_attribute_id) " +
                "values(@f_backup_id, @f_entry_id, @f_attribute_id) select cast(scope_identity() as int)",
                "f_backup_id", e.BackupId, "f_entry_id", e.EntryId, "f_attribute_id", e.AttributeId);
            return e;
        }

        public void Update(FilterData e)
        {
            MsSqlHelper.ExecuteNonQuery("update " + TableName + " set f_backup_id=@f_backup_id, f_entry_id=@f_entry_id, f_attribute_id=@f_attribute_id where f_id=@f_id",
                "f_id", e.Id, "f_backup_id", e.BackupId, "f_entry_id", e.EntryId, "f_attribute_id", e.AttributeId);
        }

        /// <summary>
        /// Example: Id 0 inserts and receives a new Id. Ids 7 and -1 both fall through to Update,
        /// which changes only a row whose f_id matches.
        /// </summary>
        public override FilterData SaveOrUpdate(FilterData e)
        {
            if(e.Id == 0)
                return Add(e);

            // Rewrites all three link columns of the row matching e.Id.
            Update(e);
            return e;
        }

        public override void Delete(FilterData e)
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_id=@f_id", "f_id", e.Id);
        }

        /// <summary>
        /// Empties the whole table with no condition.
        /// </summary>
        public void DeleteAll()
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName);
        }



        /**
         * IEnumerable
         */
        public override IList<FilterData> RetrieveAll()
        {
            // The list starts empty and is filled by addEntity once for each row the query
            // returns. An empty table returns an empty list.
            IList<FilterData> list = new List<FilterData>();
            list = (IList<FilterData>)MsSqlHelper.ExecuteReaderList("select * from " + TableName, addEntity, list, lazyLoad);
            return list;
        }

        /// <summary>
        /// The extra argument p is not read. Every id column goes through Convert.ToInt32, so
        /// stored values must fit the Int32 range.
        /// </summary>
        public static Object FillEntity(SqlDataReader rdr, Object p)
        {
            FilterData entity = new FilterData();
            entity.Id = Convert.ToInt32(rdr["f_id"]);
            entity.BackupId = Convert.ToInt32(rdr["f_backup_id"]);
            entity.EntryId = Convert.ToInt32(rdr["f_entry_id"]);
            entity.AttributeId = Convert.ToInt32(rdr["f_attribute_id"]);
            return entity;
        }
    

        public static Object AddEntity(Object o, SqlDataReader rdr, Object p)
        {
            IList<FilterData> v = (IList<FilterData>)o;
            FilterData e = (FilterData)FillEntity(rdr, p);
            v.Add(e);
            return v;
        }

        public override FilterData FillEntity(SqlDataReader rdr)
        {
            throw new NotImplementedException();
        }
    }
}
