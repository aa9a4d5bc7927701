/*
 * Keeps branch connection settings in t_branches using plain ADO.NET calls, without MsSqlHelper.
 * Each method opens its own connection from the base class's connectionString and runs one
 * parameterized command. Rows map to Branch objects through FillEntity. Passwords are always run
 * through Encrypt.encryptString before they are written and Encrypt.decryptString when they are
 * read, so the column never holds the plain value passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.Security;

namespace ADInteractionManager.Dao
{
    /// <summary>
    /// Data access for Branch rows. Each call opens and releases its own SqlConnection, so no
    /// connection state is shared between calls.
    /// </summary>
    public class BranchDAO : BaseDAO<Branch>
    {
        public BranchDAO(Boolean lazyLoad)
            : base(lazyLoad)
        {
        }
        public static string TableName
        {
            get { return "t_branches"; }
        }

        /// <summary>
        /// Returns the branch with the given id, or null when no row matches.
        /// </summary>
        public override Branch RetrieveById(long id)
        {
            Branch entity = null;
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName + " where f_branch_id=@f_branch_id", sqlConn))
                {
                    cmd.Parameters.AddWithValue("@f_branch_id", id);

                    sqlConn.Open();
                    // CloseConnection makes closing the reader also close the connection.
                    SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // HasRows guards the single Read, so an unknown id yields null instead of
                    // mapping an empty row.
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        entity = FillEntity(dataReader);
                    }
                    // Closes the reader here, which also closes the connection, before the using
                    // blocks end.
                    if (!dataReader.IsClosed) { dataReader.Close(); }
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }

            return entity;
        }

        /// <summary>
        /// Maps every row of the table in reader order. An empty table returns an empty list, not
        /// null.
        /// </summary>
        public override IList<Branch> RetrieveAll()
        {
            List<Branch> result = new List<Branch>();
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                var selectQ = "select * from " + TableName;

                using (SqlCommand cmd = new SqlCommand(selectQ, sqlConn))
                {
                    sqlConn.Open();
                    SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // Each Read moves to the next row, and FillEntity maps the current row.
                    while (dataReader.Read())
                    {
                        Branch backupRecord = FillEntity(dataReader);
                        result.Add(backupRecord);
                    }
                    if (!dataReader.IsClosed) { dataReader.Close(); }
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }

            return result;
        }

       

        /// <summary>
        /// Any Id above 0 updates all six columns of that row. Otherwise one batch inserts the row
        /// and selects the new identity as an int.
        /// </summary>
        public override Branch SaveOrUpdate(Branch entity)
        {
            String commandText = "";

            // Both SQL texts use the same six value parameters. Only the update also needs
            // @f_branch_id.
            if (entity.Id > 0)
            {
                commandText = "update " + TableName + " set f_update_interval=@f_update_interval, f_url=@f_url, " +
                    "f_domain_name=@f_domain_name, f_domain_controller=@f_domain_controller, " +
                    "f_username=@f_username, f_password=@f_password where f_branch_id=@f_branch_id";
            }
            else
            {
                commandText = "insert into " + TableName + " (f_update_interval, f_url, f_domain_name, f_domain_controller, f_username, f_password) " +
                "values(@f_update_interval,@f_url, @f_domain_name, @f_domain_controller, @f_username, @f_password);select cast(scope_identity() as int)";
            }

            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand(commandText, sqlConn))
                {
                    // The branch id is bound only for updates because the insert text has no
                    // @f_branch_id placeholder.
                    if (entity.Id > 0)
                    {
                        cmd.Parameters.AddWithValue("@f_branch_id", entity.Id);
                    }

                    // AddWithValue infers each SQL type from the property's runtime value.
                    cmd.Parameters.AddWithValue("@f_update_interval", entity.UpdateInterval);
                    cmd.Parameters.AddWithValue("@f_url", entity.Url);
                    cmd.Parameters.AddWithValue("@f_domain_name", entity.DomainName);
                    cmd.Parameters.AddWithValue("@f_domain_controller", entity.DomainController);
                    cmd.Parameters.AddWithValue("@f_username", entity.UserName);
                    // The password is encrypted before binding, which is the form FillEntity
                    // expects to decrypt.
                    cmd.Parameters.AddWithValue("@f_password", Encrypt.encryptString(entity.Password));

                    sqlConn.Open();
                    // Any Id not above 0 built the insert statement, so its new identity is read
                    // back.
                    if (entity.Id <= 0)
                    {
                        // The scalar is the identity selected after the insert. Example: a new row
                        // numbered 12 sets entity.Id to 12.
                        long result = Convert.ToInt64(cmd.ExecuteScalar());
                        if (result > 0)
                            entity.Id = result;
                    }
                    else
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }
            return entity;
        }

        public override void Delete(Branch entity)
        {
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("delete from " + TableName + " where f_branch_id = @f_branch_id", sqlConn))
                {
                    cmd.Parameters.AddWithValue("@f_branch_id", entity.Id);

                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Column-to-property mapping shared by both reads. The id is read through Convert.ToInt32.
        /// </summary>
        public override Branch FillEntity(SqlDataReader rdr)
        {
            Branch entity = new Branch();
            entity.Id = Convert.ToInt32(rdr["f_branch_id"]);
            entity.UpdateInterval = Convert.ToInt32(rdr["f_update_interval"]);
            entity.Url = rdr["f_url"].ToString();
            entity.DomainName = rdr["f_domain_name"].ToString();
            entity.DomainController = rdr["f_domain_controller"].ToString();
            entity.UserName = rdr["f_username"].ToString();
            // Reverses the encryption applied in SaveOrUpdate so callers receive the readable
            // password.
            entity.Password = Encrypt.decryptString(rdr["f_password"].ToString());
            return entity;
        }
	}
}
