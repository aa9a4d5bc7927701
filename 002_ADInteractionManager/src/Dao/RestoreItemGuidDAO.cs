/*
 * Keeps pairs of an old and a new guid string in one table, supporting insert, update, delete,
 * lookup by id and reading every row. Writes choose insert or update from whether Id is 0, and
 * reads build each entity through the static FillEntity. No list callback field exists here;
 * instead, RetrieveAll collects rows with a lambda.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using ADInteractionManager.MsSql;
using ADInteractionFacade.Model;

namespace ADInteractionManager.Dao
{
    public class RestoreItemGuidDAO : BaseDAO<RestoreItemGuid>
    {
        private MsSqlHelper.FillEntityCallBack fillEntity = FillEntity;
        public RestoreItemGuidDAO(bool lazyLoad):base(lazyLoad)
        {
        }

        public static string TableName
        {
            get { return "t_restore_item_guid"; }
        }

        public override RestoreItemGuid RetrieveById(long id)
        {
            return GetById(id);
        }

        public RestoreItemGuid GetById(long id)
        {
            return (RestoreItemGuid)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_id=@f_id", fillEntity, lazyLoad, "@f_id", id);
        }

        public RestoreItemGuid Add(RestoreItemGuid e)
        {
            // The insert and the select of scope_identity run as one batch, so the new identity
            // comes back as the scalar and is stored in e.Id.
            e.Id = MsSqlHelper.ExecuteScalar("insert into " + TableName + " (f_guid, f_guid_new) values(@f_guid, @f_guid_new) select cast(scope_identity() as int)", "f_guid", e.Guid, "f_guid_new", e.GuidNew);

            return e;
        }

        public void Update(RestoreItemGuid e)
        {
            MsSqlHelper.ExecuteNonQuery("update " + TableName + " set f_guid=@f_guid, f_guid_new=@f_guid_new where f_id=@f_id",
                "f_id", e.Id,
                "f_guid", e.Guid,
                "f_guid_new", e.GuidNew);
        }

        public override RestoreItemGuid SaveOrUpdate(RestoreItemGuid e)
        {
            // An Id of 0 means the pair is new and is inserted. Any other Id updates that row's
            // two guid columns.
            if (e.Id == 0)
                return Add(e);
            else
                Update(e);

            return e;
        }
        
        public override void Delete(RestoreItemGuid e)
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_id=@f_id", "f_id", e.Id);
        }
        
        public override IList<RestoreItemGuid> RetrieveAll()
        {
            IList<RestoreItemGuid> entities = new List<RestoreItemGuid>();
            // The lambda appends each row to the captured entities list and returns o unchanged.
            // The method returns that list itself rather than the result of ExecuteReaderList.
            MsSqlHelper.ExecuteReaderList("select * from " + TableName, (o, rdr, p) => { entities.Add((RestoreItemGuid)FillEntity(rdr, p)); return o; }, entities, lazyLoad);
            return entities;
        }

        public override RestoreItemGuid FillEntity(SqlDataReader rdr)
        {
            return (RestoreItemGuid)FillEntity(rdr, lazyLoad);
        }

        public static object FillEntity(SqlDataReader rdr, object p)
        {
            RestoreItemGuid e = new RestoreItemGuid();
            e.Id = Convert.ToInt32(rdr["f_id"]);
            // Convert.ToString turns a DBNull column into an empty string rather than null, so
            // Guid and GuidNew are never null after a read.
            e.Guid = Convert.ToString(rdr["f_guid"]);
            e.GuidNew = Convert.ToString(rdr["f_guid_new"]);
            return e;
        }
    }
}
