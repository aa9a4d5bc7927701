/*
 * Keeps a history of configured passwords in t_pwd_config, where the row with a null ndate is the
 * current one. SaveOrUpdate first stamps the current row's ndate with the present time, then
 * inserts the new password with ndate null, which makes it current. RetrieveById returns that
 * current row. RetrieveAll returns past and current rows together. Passwords go through
 * Encrypt.encryptString before they are written and Encrypt.decryptString when they are read.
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
    /// Data access for the password configuration. Each call opens its own connection.
    /// </summary>
    public class PwdConfigDAO : BaseDAO<PwdConfig>
    {
        public PwdConfigDAO(Boolean lazyLoad)
            : base(lazyLoad)
        {
        }
        public static string TableName
        {
            get { return "t_pwd_config"; }
        }

        public override PwdConfig RetrieveById(long id)
        {
            // Returns the current password, the row whose ndate is null, or null when there is
            // none. The id plays no part in the query.
            PwdConfig config = null;
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName + " where ndate is null", sqlConn))
                {
                 
                    sqlConn.Open();
                    // CloseConnection ties the connection's lifetime to the reader.
                    SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    // When several rows have a null ndate, only the first one returned is mapped.
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        config = FillEntity(dataReader);
                    }
                    if (!dataReader.IsClosed) { dataReader.Close(); }
                }
                sqlConn.Close();
            }

            return config;
        }

        public PwdConfig RetrieveByName(string username)
        {
            return null;
        }
 
        /// <summary>
        /// Includes past rows, which have a stamped ndate, and the current one. Only the password
        /// is mapped, so the list does not show which row is current.
        /// </summary>
        public override IList<PwdConfig> RetrieveAll()
        {
            List<PwdConfig> result = new List<PwdConfig>();
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                var selectQ = "select * from " + TableName;

                using (SqlCommand cmd = new SqlCommand(selectQ, sqlConn))
                {
                    sqlConn.Open();
                    SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    while (dataReader.Read())
                    {
                        PwdConfig backupRecord = FillEntity(dataReader);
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
        /// Order matters within the batch. The update runs first so that it closes only the old
        /// current row and not the one just inserted.
        /// </summary>
        public override PwdConfig SaveOrUpdate(PwdConfig pwd)
        {
            // Example: with current row A (ndate null), saving B stamps A's ndate and inserts B
            // with ndate null, so RetrieveById then returns B.
            String commandText = "update " + TableName + " set ndate=@ndate where ndate is null;insert into " + TableName + " (password,ndate) " +
                 "values(@password,null);";
            
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand(commandText, sqlConn))
                {
                    cmd.Parameters.AddWithValue("@password", Encrypt.encryptString(pwd.Password));
                    // The timestamp is sent as a string formatted in the current culture, not as a
                    // DateTime.
                    cmd.Parameters.AddWithValue("@ndate",  DateTime.Now.ToString());
                    
                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }
            return pwd;
        }

        /// <summary>
        /// Matches on the stored password column with the entity's password encrypted as it is
        /// stored.
        /// </summary>
        public override void Delete(PwdConfig entity)
        {
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("delete from " + TableName + " where password = @password", sqlConn))
                {
                    cmd.Parameters.AddWithValue("@password", Encrypt.encryptString(entity.Password));
                    
                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Only the password column is read, so every other column is left out of the entity.
        /// </summary>
        public override PwdConfig FillEntity(SqlDataReader rdr)
        {
            PwdConfig config = new PwdConfig();
            
            // Decrypts the stored value written by SaveOrUpdate.
            config.Password = Encrypt.decryptString(rdr["password"].ToString());
            return config;
        }
	}
}
