/*
 * Holds the single mail configuration in t_Email using plain ADO.NET. Each save runs one batch
 * that deletes every row and then inserts the new settings, so reads pick up that one row. The
 * password is stored through Encrypt.encryptString and read back through Encrypt.decryptString.
 * FillEntity turns a row into a MailConfig, filling in defaults for an empty secure-connection
 * flag and a missing port.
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
    /// Data access for the mail settings. Each call opens and releases its own connection.
    /// </summary>
    public class MailConfigDAO : BaseDAO<MailConfig>
    {
        public MailConfigDAO(Boolean lazyLoad)
            : base(lazyLoad)
        {
        }
        public static string TableName
        {
            get { return "t_Email"; }
        }

        /// <summary>
        /// Reads the table's first row, or null when the table is empty. The id is not part of the
        /// query, which relies on SaveOrUpdate keeping one row.
        /// </summary>
        public override MailConfig RetrieveById(long id)
        {
            MailConfig config = null;
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName ?? "", sqlConn))
                {
                    sqlConn.Open();
                    // Closing this reader also closes the connection because of CloseConnection.
                    SqlDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        config = FillEntity(dataReader);
                    }
                    if (!dataReader.IsClosed) { dataReader.Close(); }
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }

            return config;
        }

        public MailConfig RetrieveByName(string username)
        {
            return null;
        }
 
        /// <summary>
        /// Maps every row of the table in reader order. An empty table gives an empty list.
        /// </summary>
        public override IList<MailConfig> RetrieveAll()
        {
            List<MailConfig> result = new List<MailConfig>();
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
                        MailConfig backupRecord = FillEntity(dataReader);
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
        /// Replaces the table's contents rather than updating by key. The batch deletes all rows,
        /// then inserts one row built from Email, and returns the same object.
        /// </summary>
        public override MailConfig SaveOrUpdate(MailConfig Email)
        {
            // The delete and the insert are sent as one command text.
            String commandText = "delete " + TableName + 
                ";insert into " + TableName + " (f_SMTP_Server,f_FromAddress,f_ToAddress,f_Authenticate,f_UserName,f_Password,f_BackupMail"+
                ",f_DeleteMail,f_UseSecureConn,f_PortNo) " 
                + "values(@f_SMTP_Server,@f_FromAddress,@f_ToAddress,@f_Authenticate,@f_UserName,@f_Password,@f_BackupMail,@f_DeleteMail,@f_UseSecureConn,@f_PortNo);";
            
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand(commandText, sqlConn))
                {
                    // Parameters are bound by name, so their order need not follow the column
                    // list.
                    cmd.Parameters.AddWithValue("@f_SMTP_Server", Email.SMTP);
                    cmd.Parameters.AddWithValue("@f_FromAddress", Email.FromAddress);
                    cmd.Parameters.AddWithValue("@f_ToAddress", Email.ToAddress);
                    cmd.Parameters.AddWithValue("@f_Authenticate", Email.Authenticate);
                    cmd.Parameters.AddWithValue("@f_UserName", Email.UserName);
                    cmd.Parameters.AddWithValue("@f_BackupMail", Email.BackupCreatedMail);
                    cmd.Parameters.AddWithValue("@f_DeleteMail", Email.BackupDeletedMail);
                    cmd.Parameters.AddWithValue("@f_UseSecureConn", Email.UseSecureSSLorTLS);
                    cmd.Parameters.AddWithValue("@f_PortNo", Email.PortNumber);
                    // Stored encrypted, matching the decryptString call in FillEntity.
                    cmd.Parameters.AddWithValue("@f_Password", Encrypt.encryptString(Email.Password));
                    
                    sqlConn.Open();
                    cmd.ExecuteNonQuery();
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }
            return Email;
        }

        /// <summary>
        /// Matches on the stored password column with the entity's password encrypted as it is
        /// stored.
        /// </summary>
        public override void Delete(MailConfig entity)
        {
            using (SqlConnection sqlConn = new SqlConnection(connectionString))
            {
                // Prepare command.
                using (SqlCommand cmd = new SqlCommand("delete from " + TableName + " where f_Password = @password", sqlConn))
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
        /// Maps one row to a MailConfig. Text columns become strings, with DBNull giving an empty
        /// string.
        /// </summary>
        public override MailConfig FillEntity(SqlDataReader rdr)
        {
            MailConfig config = new MailConfig();
            config.SMTP = rdr["f_SMTP_Server"].ToString();
            config.FromAddress = rdr["f_FromAddress"].ToString();
            config.ToAddress = rdr["f_ToAddress"].ToString();
            config.Authenticate = rdr["f_Authenticate"].ToString();
            config.UserName = rdr["f_UserName"].ToString();
            config.BackupCreatedMail = rdr["f_BackupMail"].ToString();
            config.BackupDeletedMail = rdr["f_DeleteMail"].ToString();
            // An empty or DBNull flag, whose ToString is empty, falls back to "No".
            if (rdr["f_UseSecureConn"] != null  && !string.IsNullOrEmpty(rdr["f_UseSecureConn"].ToString()) )
            {
                config.UseSecureSSLorTLS = rdr["f_UseSecureConn"].ToString(); 
            }
            else
            {
                config.UseSecureSSLorTLS = "No"; 
            }
            
            
            // A DBNull port leaves PortNumber at the value a new MailConfig starts with.
            if (rdr["f_PortNo"] != null && rdr["f_PortNo"] != DBNull.Value)
            {
                config.PortNumber = rdr["f_PortNo"].ToString();  
            }
            // Reverses the encryption applied in SaveOrUpdate.
            config.Password = Encrypt.decryptString(rdr["f_Password"].ToString());
            return config;
        }
	}
}
