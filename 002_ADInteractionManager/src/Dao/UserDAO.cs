/*
 * Reads and writes application users keyed by f_user_id, using plain SqlConnection and SqlCommand
 * on the base connectionString. Every method opens its own connection inside using blocks and runs
 * one parameterized statement. Lookups by id, by username and of every row share FillEntity.
 * SaveOrUpdate chooses update or insert depending on whether Id is above 0 and reads back the
 * identity as the new Id after an insert. Delete removes the row with the entity's id.
 */
using System;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.Security;
using System.Collections.Generic;

namespace ADInteractionManager.Dao
{
    /// <summary>
    /// Data access for application users. Passwords are hashed on write and read back as the stored
    /// hash, which Encrypt.verifyHash checks a password against.
    /// </summary>
    public class UserDAO : BaseDAO<User>
    {
        public UserDAO(bool lazyLoad)
            : base(lazyLoad)
        { }

        public static string TableName
        {
            get { return "t_users"; }
        }

        public override User RetrieveById(long id)
        {
            User entity = null;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName + " where f_user_id=@f_user_id", myConnection))
            {
                // Users are keyed by f_user_id, not the f_id column the other tables use.
                myCommand.Parameters.AddWithValue("@f_user_id", id);

                myConnection.Open();
                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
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

        public User RetrieveByName(String username)
        {
            User entity = null;
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName + " where f_username=@f_username", myConnection))
            {
                // Only the first row read is returned, so if several rows share a username, one of
                // them is picked. No match returns null.
                myCommand.Parameters.AddWithValue("@f_username", username);

                myConnection.Open();
                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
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

        public override IList<User> RetrieveAll()
        {
            List<User> entityList = new List<User>();
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("select * from " + TableName, myConnection))
            {
                myConnection.Open();
                SqlDataReader rdr = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // Every user is read, including the stored password hash in Password.
                while (rdr.Read())
                {
                    User entity = FillEntity(rdr);
                    entityList.Add(entity);
                }
                if (!rdr.IsClosed)
                    rdr.Close();
                myConnection.Close();
                myConnection.Dispose();
            }
            return entityList;
        }

        public override User SaveOrUpdate(User entity)
        {
            String sql;
            // An Id above 0 marks an existing user and builds the update.
            if (entity.Id > 0)
            {
                // The update always rewrites the password, so the entity must hold the new plain
                // password: a hash loaded through FillEntity would be hashed again.
                sql = "update " + TableName + " set f_username=@f_username,f_password=@f_password where f_user_id=@f_user_id";
            }
            else
            {
                sql = "insert into " + TableName + " (f_username, f_password) values(@f_username, @f_password);select cast(scope_identity() as int)";
            }
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand(sql, myConnection))
            {
                if (entity.Id > 0)
                {
                    // @f_user_id is bound only for the update, because the insert text does not
                    // reference it.
                    myCommand.Parameters.AddWithValue("@f_user_id", entity.Id);
                }
                myCommand.Parameters.AddWithValue("@f_username", entity.Username);
                // The password is hashed here for both insert and update, so the database never
                // receives the Password value as given.
                myCommand.Parameters.AddWithValue("@f_password", Encrypt.hashString(entity.Password));

                myConnection.Open();
                // The new identity is read back only when Id is 0, and kept only if it is
                // positive.
                if (entity.Id == 0)
                {
                    long newId = Convert.ToInt64(myCommand.ExecuteScalar());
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

        public override void Delete(User entity)
        {
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            using (SqlCommand myCommand = new SqlCommand("delete from " + TableName + " where f_user_id = @f_user_id", myConnection))
            {
                // Deletes by f_user_id. If no row matches, nothing is removed and no error is
                // raised.
                myCommand.Parameters.AddWithValue("@f_user_id", entity.Id);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        public override User FillEntity(SqlDataReader rdr)
        {
            User entity = new User();
            entity.Id = Convert.ToInt32(rdr["f_user_id"]);
            entity.Username = rdr["f_username"].ToString();
            // Password receives the hash column, so an entity read here holds a hash rather than a
            // plain password.
            entity.Password = rdr["f_password"].ToString();
            return entity;
        }
    }
}
