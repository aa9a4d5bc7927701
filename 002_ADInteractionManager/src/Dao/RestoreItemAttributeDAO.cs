/*
 * Stores and loads rows that link an entry id to an attribute id in one table, using MsSqlHelper
 * with parameterized SQL. Reads pass each row to the static FillEntity through the fillEntity or
 * addEntity delegate. Writes choose insert or update from whether Id is 0. A list of attribute ids
 * can also be joined with commas and sent to a stored procedure in one call.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using ADInteractionManager.MsSql;
using ADInteractionFacade.Model;

namespace ADInteractionManager.Dao
{

    public class RestoreItemAttributeDAO : BaseDAO<RestoreItemAttribute>
    {
        /// <summary>
        /// Both delegate fields bind to the static overloads, whose signatures match the callback
        /// types; the instance FillEntity(SqlDataReader) does not match.
        /// </summary>
        private MsSqlHelper.FillEntityCallBack fillEntity = FillEntity;
        private MsSqlHelper.AddEntityCallBack addEntity = AddEntity;
        public RestoreItemAttributeDAO(bool lazyLoad):base(lazyLoad)
        {
        }

        public static string TableName
        {
            get { return "t_restore_item_attribute"; }
        }

        public override RestoreItemAttribute RetrieveById(long id)
        {
            return GetById(id);
        }

        public RestoreItemAttribute GetById(long id)
        {
            return (RestoreItemAttribute)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_id=@f_id", fillEntity, lazyLoad, "@f_id", id);
        }

        public RestoreItemAttribute Add(RestoreItemAttribute e)
        {
            // The insert and the select of scope_identity run as one batch, so the scalar returned
            // is the identity created by this insert, and it becomes e.Id.
            e.Id = MsSqlHelper.ExecuteScalar("insert into " + TableName + " (f_entry_id, f_attribute_id) values(@f_entry_id, @f_attribute_id) select cast(scope_identity() as int)", "f_entry_id", e.EntryId, "f_attribute_id", e.AttributeId);

            return e;
        }

        public void Update(RestoreItemAttribute e)
        {
            MsSqlHelper.ExecuteNonQuery("update " + TableName + " set f_entry_id=@f_entry_id, f_attribute_id=@f_attribute_id where f_id=@f_id",
                "f_id", e.Id,
                "f_entry_id", e.EntryId,
                "f_attribute_id", e.AttributeId);
        }

        public override RestoreItemAttribute SaveOrUpdate(RestoreItemAttribute e)
        {
            // An Id of 0 marks an entity that has not been stored. For example, a new entity is
            // inserted and gets, say, Id 17; saving it again updates row 17.
            if (e.Id == 0)
                return Add(e);
            else
                Update(e);

            return e;
        }

        public void SaveOrUpdateList(IList<RestoreItemAttribute> l)
        {
            // Each item goes through SaveOrUpdate separately, so new items get their own Id and
            // stored ones are updated in place.
            foreach (RestoreItemAttribute e in l)
                SaveOrUpdate(e);
        }

        public override void Delete(RestoreItemAttribute e)
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_id=@f_id", "f_id", e.Id);
        }

        public void DeleteAll()
        {
            // truncate removes every row of the table, not just the attributes of one entry.
            MsSqlHelper.ExecuteNonQuery("truncate table " + TableName);
        }

        public IList<RestoreItemAttribute> GetListByEntryId(long entryId)
        {
            IList<RestoreItemAttribute> entities = new List<RestoreItemAttribute>();
            // The list is the state object that addEntity appends each row to, and the returned
            // object is cast back to that list.
            entities = (IList<RestoreItemAttribute>) MsSqlHelper.ExecuteReaderList("select * from " + TableName + " where f_entry_id=@f_entry_id", addEntity, entities, lazyLoad, "f_entry_id", entryId);
            return entities;
        }

        public override IList<RestoreItemAttribute> RetrieveAll()
        {
            IList<RestoreItemAttribute> entities = new List<RestoreItemAttribute>();
            return (IList<RestoreItemAttribute>)MsSqlHelper.ExecuteReaderList("select * from " + TableName, addEntity, entities, lazyLoad);
        }

        public override RestoreItemAttribute FillEntity(SqlDataReader rdr)
        {
            return (RestoreItemAttribute)FillEntity(rdr, lazyLoad);
        }

        public static object FillEntity(SqlDataReader rdr, object p)
        {
            // p carries the lazyLoad flag that the callers hand to MsSqlHelper; this type loads no
            // related data.
            bool lazyLoad = (bool)p;
            RestoreItemAttribute e = new RestoreItemAttribute();
            e.Id = Convert.ToInt32(rdr["f_id"]);
            e.EntryId = Convert.ToInt32(rdr["f_entry_id"]);
            e.AttributeId = Convert.ToInt32(rdr["f_attribute_id"]);
            return e;
        }

        public static object AddEntity(object o, SqlDataReader rdr, object p)
        {
            IList<RestoreItemAttribute> l = (IList<RestoreItemAttribute>)o;
            // Each row is built by FillEntity and appended to the list given as o. The list is
            // returned so the next row appends to the same list.
            RestoreItemAttribute e = (RestoreItemAttribute)FillEntity(rdr, p);
            l.Add(e);
            return l;
        }

        public void AddAttributes(IList<string> attributeIds)
        {
            // The ids are copied into an array and joined with commas, so "5" and "9" become
            // "5,9", the single parameter the stored procedure receives.
            var arrayIds = new string[attributeIds.Count];
            attributeIds.CopyTo(arrayIds, 0);
            MsSqlHelper.ExecuteNonQuerySP("AddRestoreAttributes", "@attributeIds", String.Join(",", arrayIds));
        }
    }
}
