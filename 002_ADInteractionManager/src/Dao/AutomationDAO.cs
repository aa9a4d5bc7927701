/*
 * Reads and writes automation settings in the t_Automation table through ADO.NET. Each call opens
 * its own connection using the connectionString inherited from the base DAO. RetrieveById selects
 * a row by f_id and maps the first row with FillEntity. SaveOrUpdate writes the three settings
 * fields back to the row whose f_id is 1. Listing all rows and deleting are not supported and
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao
{
    public class AutomationDAO:BaseDAO<Automation>
    {
        public AutomationDAO(bool lazyLoad) : base(lazyLoad){
        }
      
        public static string TableName
        {
            get { return "t_Automation"; }
        }

        public override Automation RetrieveById(long id)
        {
            Automation automation = null;
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName+" where f_id=@id", cn))
                {
                    cmd.Parameters.AddWithValue("@id", id);


                    cn.Open();
                    // CloseConnection ties the connection to the reader, so closing the reader
                    // also closes the connection.
                    SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    // Only the first matching row is mapped; when no row matches, the method
                    // returns null.
                    if (rdr.HasRows)
                    {
                        rdr.Read();
                        automation = FillEntity(rdr);
                    }
                    if (!rdr.IsClosed)
                        rdr.Close();

                }
                cn.Close();
                cn.Dispose();
            }
            return automation;
        }

        public override IList<Automation> RetrieveAll()
        {

            throw new NotSupportedException();
        }

        public override Automation SaveOrUpdate(Automation entity)
        {

            // Always updates the row with f_id 1, whatever entity is passed in, and returns that
            // same entity instance unchanged.
            String strSQL = "update " + TableName + " set f_count=@f_count,f_isshedule=@f_isshedule,f_forcount=@f_forcount where f_id=1";


            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Parameters.AddWithValue("@f_count", entity.Count);
                    cmd.Parameters.AddWithValue("@f_isshedule", entity.IsShedule);
                    cmd.Parameters.AddWithValue("@f_forcount", entity.ForCount);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                cn.Close();
                cn.Dispose();
            }

            return entity;

        }

        public override void Delete(Automation entity)
        {
            throw new NotSupportedException();
        }

        

        /// <summary>
        /// Maps only f_count, f_isshedule and f_forcount, and sets no other field. A DBNull in any
        /// of these columns makes its Convert call throw InvalidCastException.
        /// </summary>
        public override Automation FillEntity(SqlDataReader rdr)
        {
            Automation automation = new Automation { 
                Count = Convert.ToInt32(rdr["f_count"]),
                IsShedule = Convert.ToBoolean(rdr["f_isshedule"]),
                ForCount = Convert.ToBoolean(rdr["f_forcount"])
            };
            return automation;
        }
    }
}
