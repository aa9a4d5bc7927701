/*
 * Reads and writes domain account records in the t_domains table, mapping each row to an
 * ADDomainAccount through FillEntity. Each method opens its own SqlConnection from the inherited
 * connectionString and closes it before returning, so no connection or transaction spans calls.
 * Passwords are encrypted with Encrypt.encryptString when saved and decrypted with
 * Encrypt.decryptString in FillEntity, so the column holds the encrypted form written here.
 * SaveOrUpdate chooses between insert and update from the entity's Id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using ADInteractionManager.Security;

namespace ADInteractionManager.Dao
{
    public class DomainAccountDAO : BaseDAO<ADDomainAccount>
    {
        /// <summary>
        /// lazyLoad is passed unchanged to BaseDAO.
        /// </summary>
        public DomainAccountDAO(bool lazyLoad) : base(lazyLoad)
        {
            
        }

        /// <summary>
        /// Concatenated into every SQL statement below; the record values themselves go in as
        /// parameters.
        /// </summary>
        public static string TableName
        {
            get { return "t_domains"; }
        }

        /// <summary>
        /// Returns null when no row has the given f_id, otherwise the first row read.
        /// CloseConnection makes closing the reader also close the connection.
        /// </summary>
        public override ADDomainAccount RetrieveById(long id)
        {
            ADDomainAccount account = null;
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName + " where f_id=@f_id", cn))
                {
                    cmd.Parameters.AddWithValue("@f_id", id);
                    cn.Open();
                    SqlDataReader dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        account = FillEntity(dataReader);
                    }
                    if (!dataReader.IsClosed)
                        dataReader.Close();
                }
                cn.Close();
                cn.Dispose();
            }
            return account;
        }
         
        /// <summary>
        /// When several rows share a branch id, only the first one the server returns is mapped,
        /// and the query sets no ordering.
        /// </summary>
        public ADDomainAccount RetrieveByBranchId(long id)
        {
            ADDomainAccount account = null;
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName + " where f_branch_id=@f_branch_id", cn))
                {
                    cmd.Parameters.AddWithValue("@f_branch_id", id);
                    cn.Open();
                    SqlDataReader dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    if (dataReader.HasRows)
                    {
                        dataReader.Read();
                        account = FillEntity(dataReader);
                    }
                    if (!dataReader.IsClosed)
                        dataReader.Close();
                }
                cn.Close();
                cn.Dispose();
            }
            return account;
        }

        /// <summary>
        /// Returns an empty list, not null, when the table has no rows.
        /// </summary>
        public override IList<ADDomainAccount> RetrieveAll()
        {
            List<ADDomainAccount> defList = new List<ADDomainAccount>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("select * from " + TableName, cn))
                {
                    cn.Open();
                    SqlDataReader dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                    while (dataReader.Read())
                    {
                        ADDomainAccount entity = FillEntity(dataReader);
                        defList.Add(entity);
                    }
                    if (!dataReader.IsClosed)
                        dataReader.Close();
                }
                cn.Close();
                cn.Dispose();
            }
            return defList;
        }

        /// <summary>
        /// An Id above zero updates the existing row. Id 0 inserts, and the insert string's
        /// trailing select returns the new identity from scope_identity as the scalar result.
        /// </summary>
        public override ADDomainAccount SaveOrUpdate(ADDomainAccount entity)
        {
            string cmdStr =
                (entity.Id > 0) ?
                      "update " + TableName + " set f_branch_id=@f_branch_id, f_description=@f_description, f_domain_name=@f_domain_name, f_domain_controller=@f_domain_controller, f_username=@f_username, f_password=@f_password where f_id=@f_id"
                    : "insert into " + TableName + " (f_branch_id, f_description, f_domain_name, f_domain_controller, f_username, f_password)" +
                            "values(@f_branch_id, @f_description, @f_domain_name, @f_domain_controller, @f_username, @f_password);select cast(scope_identity() as int)";

            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(cmdStr, cn))
                {
                    if (entity.Id > 0) cmd.Parameters.AddWithValue("@f_id", entity.Id);
                    cmd.Parameters.AddWithValue("@f_branch_id", entity.BranchId);
                    cmd.Parameters.AddWithValue("@f_description", entity.Description);
                    cmd.Parameters.AddWithValue("@f_domain_name", entity.DomainName);
                    cmd.Parameters.AddWithValue("@f_domain_controller", entity.DomainController);
                    cmd.Parameters.AddWithValue("@f_username", entity.UserName);
                    // The plain password held by the entity is encrypted just before it is stored.
                    cmd.Parameters.AddWithValue("@f_password", Encrypt.encryptString(entity.Password));
                    cn.Open();
                    if (entity.Id == 0)
                    {
                        // ExecuteScalar returns the value of the trailing select, so a new row
                        // with identity 17 sets entity.Id to 17. The entity returned is the same
                        // instance passed in.
                        Int64 inserted_id = Convert.ToInt64(cmd.ExecuteScalar());
                        if (inserted_id > 0)
                            entity.Id = inserted_id;
                    }
                    else
                        cmd.ExecuteNonQuery();
                }
                cn.Close();
            }
            return entity;
        }

        public override void Delete(ADDomainAccount entity)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("delete from " + TableName + " where f_id = @f_id", cn))
                {
                    // Rows are matched by f_id alone, and deleting an Id with no row affects
                    // nothing without raising an error.
                    cmd.Parameters.AddWithValue("@f_id", entity.Id);
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Expects the reader to be positioned on a current row. The password is decrypted here, so
        /// callers always receive the plain value.
        /// </summary>
        public override ADDomainAccount FillEntity(SqlDataReader rdr)
        {
            ADDomainAccount account = new ADDomainAccount
            {
                Id = Convert.ToInt32(rdr["f_id"]),
                BranchId = Convert.ToInt32(rdr["f_branch_id"]),
                Description = rdr["f_description"].ToString(),
                DomainName = rdr["f_domain_name"].ToString(),
                DomainController = rdr["f_domain_controller"].ToString(),
                UserName = rdr["f_username"].ToString(),
                Password = Encrypt.decryptString(rdr["f_password"].ToString())
            };
            return account;
        }
    }
}
