/*
 * Stores schedule entries, each holding a branch id, a description, a start date, a repeat count
 * and a repeat interval in hours. It calls SqlConnection and SqlCommand directly with the base
 * class connectionString. Every method opens its own connection, runs one parameterized statement,
 * and lets using blocks dispose the connection and command. SaveOrUpdate builds update or insert
 * text depending on whether Id is above 0, binds the matching parameters, and reads back the new
 * id after an insert. FillEntity maps one reader row and is shared by all three reads.
 */
using System;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using System.Collections.Generic;

namespace ADInteractionManager.Dao
{
    public class ScheduleDAO : BaseDAO<ADScheduleEntry>
    {
        public ScheduleDAO(bool lazyLoad)
            : base(lazyLoad)
        { }

        public static string TableName
        {
            get { return "t_schedules"; }
        }

        public override ADScheduleEntry RetrieveById(long id)
        {
            ADScheduleEntry entity = null;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName + " where f_id=@f_id", myConnection))
            {
                myCommand.Parameters.AddWithValue("@f_id", id);

                myConnection.Open();
                // With CloseConnection, closing the reader also closes the connection. The using
                // blocks still dispose the connection and command if Read or FillEntity throws.
                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // HasRows followed by one Read takes only the first row. With no match, entity
                // stays null and null is returned.
                if (rdr.HasRows)
                {
                    rdr.Read();
                    entity = FillEntity(rdr);
                }
                if (!rdr.IsClosed)
                    rdr.Close();
                myConnection.Close();
                myConnection.Dispose();
            }
            return entity;
        }

        public override IList<ADScheduleEntry> RetrieveAll()
        {
            List<ADScheduleEntry> entityList = new List<ADScheduleEntry>();
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName, myConnection))
            {
                myConnection.Open();
                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // Each row read becomes one entry, so an empty table returns an empty list, not
                // null.
                while (rdr.Read())
                {
                    ADScheduleEntry entity = FillEntity(rdr);
                    entityList.Add(entity);
                }
                if (!rdr.IsClosed)
                    rdr.Close();
                myConnection.Close();
                myConnection.Dispose();
            }
            return entityList;
        }

        public IList<ADScheduleEntry> GetByBranchId(long branchId)
        {
            List<ADScheduleEntry> entityList = new List<ADScheduleEntry>();
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName + " where f_branch_id=@f_branch_id", myConnection))
            {
                myConnection.Open();
                myCommand.Parameters.AddWithValue("@f_branch_id", branchId);

                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                while (rdr.Read())
                {
                    ADScheduleEntry entity = FillEntity(rdr);
                    entityList.Add(entity);
                }
                if (!rdr.IsClosed)
                    rdr.Close();
                myConnection.Close();
                myConnection.Dispose();
            }
            return entityList;
        }
        
        public override ADScheduleEntry SaveOrUpdate(ADScheduleEntry entity)
        {
            string sql;
            // An Id above 0 marks a stored row; 0 or a negative Id builds the insert.
            if (entity.Id > 0)
            {
                sql = "update " + TableName + " set f_branch_id=@f_branch_id," +
                       "f_description=@f_description, f_datetime=@f_datetime, f_repeat_count=@f_repeat_count, f_repeat_interval_hours=@f_repeat_interval_hours" +
                       " where f_id=@f_id";
            }
            else
            {
                // The semicolon separates the insert from the scope_identity select, so
                // ExecuteScalar returns the new row's id.
                sql = "insert into " + TableName + " (f_branch_id, f_description, f_datetime, f_repeat_count, f_repeat_interval_hours) values(@f_branch_id, @f_description, @f_datetime, @f_repeat_count, @f_repeat_interval_hours);select cast(scope_identity() as int)";
            }
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand(sql, myConnection))
            {
                if (entity.Id > 0)
                {
                    // @f_id is bound only for the update, because the insert text does not
                    // reference it.
                    myCommand.Parameters.AddWithValue("@f_id", entity.Id);
                }
                myCommand.Parameters.AddWithValue("@f_branch_id", entity.BranchId);
                myCommand.Parameters.AddWithValue("@f_description", entity.Description);
                // Only the DateTime held in StartTime.Date is written to f_datetime.
                myCommand.Parameters.AddWithValue("@f_datetime", entity.StartTime.Date);
                myCommand.Parameters.AddWithValue("@f_repeat_count", entity.RepeatCount);
                myCommand.Parameters.AddWithValue("@f_repeat_interval_hours", entity.RepeatIntervalHours);
                    

                myConnection.Open();
                // Any id not above 0 built the insert statement, so its new id is read back.
                if (entity.Id <= 0)
                {
                    long newId = Convert.ToInt64(myCommand.ExecuteScalar());
                    // The new id is taken only when it is positive, so a reply of 0 leaves
                    // entity.Id unchanged.
                    if (newId > 0)
                    {
                        entity.Id = newId;
                    }
                }
                else
                {
                    myCommand.ExecuteNonQuery();
                }
                myConnection.Close();
                myConnection.Dispose();
            }
            return entity;
        }

        public override void Delete(ADScheduleEntry entity)
        {
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("delete from " + TableName + " where f_id = @f_id", myConnection))
            {
                // Deletes by f_id. If no row matches, no rows are affected and no error is raised.
                myCommand.Parameters.AddWithValue("@f_id", entity.Id);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        public override ADScheduleEntry FillEntity(SqlDataReader rdr)
        {
            ADScheduleEntry entity = new ADScheduleEntry();
            // Columns are read by name, so their order in the select * result does not matter.
            entity.Id = Convert.ToInt32(rdr["f_id"]);
            entity.BranchId = Convert.ToInt32(rdr["f_branch_id"]);
            entity.Description = rdr["f_description"].ToString();
            // The column is turned into text and parsed back with DateTime.Parse, both in the
            // current culture. The result is written into the StartTime object, which must already
            // exist on a new ADScheduleEntry.
            entity.StartTime.Date = DateTime.Parse(rdr["f_datetime"].ToString());
            entity.RepeatCount = Convert.ToInt32(rdr["f_repeat_count"]);
            entity.RepeatIntervalHours = Convert.ToInt32(rdr["f_repeat_interval_hours"]);
            return entity;
        }
    }
}
