/*
 * Runs SQL text, stored procedures and bulk copies against SQL Server, using one connection string
 * read from the directoryProcessorConfiguration section when the class is first used. Every public
 * execute method follows the same sequence: wait on a named mutex, open a new connection, bind the
 * name/value parameter pairs, run the command, then close the connection and release the mutex in
 * finally. Calls are therefore serialized across threads and across processes that use the same
 * mutex name. Row mapping is handed to callbacks supplied by the caller, which receive the reader
 * and an opaque extra argument. Failures are logged with the query text and parameters, then
 * rethrown.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using System.Reflection;

namespace ADInteractionManager.MsSql
{
    
    /// <summary>
    /// MsSqlHelper - class with static low-level methods working with Microsoft SQL Server.
    /// For the high-level methods use BaseDAO and its descendants
    /// </summary>
    public class MsSqlHelper
    {
        /// <summary>
        /// Read once during type initialization. If the section is absent, config is null and the
        /// next initializer throws, so the first use of any member fails with a
        /// TypeInitializationException.
        /// </summary>
        protected static Configuration.DirectoryProcessorConfiguration config = (Configuration.DirectoryProcessorConfiguration)System.Configuration.ConfigurationManager.GetSection("directoryProcessorConfiguration");
        /// <summary>
        /// Every connection opened by this class uses this string. The chain from the section
        /// through databaseConfig and connectionString to value is marked required in the
        /// configuration classes.
        /// </summary>
        protected static string connectionString = config.DatabaseConfig.ConnectionString.Value;
        /// <summary>
        /// Upper bound that openConnection compares currentConnection against.
        /// </summary>
        protected static int maxConnections = 100;
        protected static int currentConnection = 0;
        protected static SqlConnection[] connections = new SqlConnection[maxConnections];
        public static SqlConnection myConnection = new SqlConnection(connectionString);

        /// <summary>
        /// Defines a callback method marshaller delegate for filling filled entity callback method.
        /// </summary>
        public delegate object FillEntityCallBack(SqlDataReader rdr, object p);

        /// <summary>
        /// Defines a callback method marshaller delegate for adding entity to IList callback method.
        /// </summary>
        public delegate object AddEntityCallBack(object o, SqlDataReader rdr, object p);

        /// <summary>
        /// A named system mutex, created unowned. It serializes callers between threads of this
        /// process and also with any other process on the machine that opens a mutex of the same
        /// name. Each execute method holds it for the whole database round trip.
        /// </summary>
        private static Mutex mutex = new Mutex(false, "mssqlmutex");

        public static void Init()
        {
            for (int i = 0; i < maxConnections; i++)
            {
            }
        }

        public static void Release()
        {
            for (int i = 0; i < maxConnections; i++)
            {
                if (connections[i] != null)
                {
                    System.Data.ConnectionState state = connections[i].State;
                }
            }
        }

        /// <summary>
        /// Allocates new connection with SQL Server DB
        /// </summary>
        /// <returns></returns>
        private static SqlConnection openConnection()
        {
            // Each call creates and opens a new connection. Null is returned when
            // currentConnection has reached maxConnections; a SqlCommand built on that null
            // connection then throws when executed, and the callers log and rethrow the exception.
            if (currentConnection < maxConnections)
            {
                SqlConnection cn = new SqlConnection(connectionString);
                cn.Open();
                return cn;
            }
            return null;

        }

        /// <summary>
        /// Closes any connection
        /// </summary>
        /// <param name="cn"></param>
        private static void closeConnection(SqlConnection cn)
        {
            // Accepts null and already-closed connections, so every finally block can call it on
            // every path, including when openConnection failed or returned null.
            if(cn != null && cn.State != System.Data.ConnectionState.Closed)
                cn.Close();
        }

        /// <summary>
        /// Adds parameters to the SqlCommand instance
        /// </summary>
        /// <param name="cmd">SqlCommand instance</param>
        /// <param name="parameters">list of command parameters</param>
        private static void addParametrs(SqlCommand cmd, object[] parameters)
        {
            // parameters is a flat array of alternating names and values. For example, {"@id", 5,
            // "~@total", 0} binds input @id = 5 and output @total with initial value 0. A null or
            // empty array adds nothing. An odd length makes the final read of parameters[i + 1]
            // throw IndexOutOfRangeException.
            if (parameters != null && parameters.Length != 0)
            {
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    bool isOutput = false;
                    // Each name slot must hold a non-empty string. A non-string value throws
                    // InvalidCastException, and an empty string makes Substring(0, 1) throw
                    // ArgumentOutOfRangeException.
                    string parameterName = (string)parameters[i];

                    // Id the paraemter wants to be treated as OUTPUT, we put the ~ character at the beginning of it.
                    if (parameterName.Substring(0, 1) == "~")
                    {
                        parameterName = parameterName.Substring(1);    // Remove the ~ from the name
                        isOutput = true;
                    }
                    object parameterValue = parameters[i + 1];
                    // SqlParameter infers the database type from the value; an output parameter
                    // keeps this value as its initial value.
                    SqlParameter parameter = new SqlParameter(parameterName, parameterValue);
                    if (isOutput)
                        parameter.Direction = System.Data.ParameterDirection.Output;

                    cmd.Parameters.Add(parameter);
                }
            }
        }

        private static string ListParameters(object[] parameters)
        {
            StringBuilder desc = new StringBuilder();
            // When a command like ExecuteReader fails, we want to log the parameters passed in
            if (parameters.Length == 1)
            {
                // There is only one parameter, so list it here
                desc.Append("The single parameter value is \"");
                desc.Append(parameters[0]);
                desc.Append("\"");
            }
            else if (parameters.Length > 1)
            {
                // There are multiple parameters, so list them here
                desc.Append("There are a total of ");
                desc.Append(parameters.Length);
                desc.AppendLine(" parameters. The values are:");

                int counter = 1;
                foreach (object parameter in parameters)
                {
                    desc.Append("Parameter ");
                    desc.Append(counter++);
                    desc.Append(": \"");
                    desc.Append(parameter);
                    desc.AppendLine("\"");
                }
            }
            return desc.ToString();
        }

        /// <summary>
        /// Executing of database SqlCommand with callback-filling of entity
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="fillEntity">callback entity filling</param>
        /// <param name="p">separate parameter for framework callback</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>result</returns>
        public static object ExecuteReader(string sqlQuery, FillEntityCallBack fillEntity, object p, params object[] parametrs)
        {
            object result = null;
            SqlDataReader rdr = null;
            // Taken before the try, so the ReleaseMutex in finally runs only after a successful
            // wait, and then on every exit path.
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();
                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    addParametrs(cmd, parametrs);

                    rdr = cmd.ExecuteReader();

                    // Only the first row is mapped and any further rows are ignored. With no rows,
                    // fillEntity is never called and the method returns null.
                    if (rdr.HasRows)
                    {
                        rdr.Read();
                        // The callback sees the reader positioned on that row plus the caller's
                        // opaque p, and its return value becomes the result.
                        result = fillEntity(rdr, p);
                    }
                    // Closes the reader before the command is disposed and before finally closes
                    // the connection.
                    Close(rdr);
                }
            }
            catch (Exception ex)
            {
                // Logs the SQL text, then the parameter listing if there are parameters, then the
                // exception; the bare throw keeps the original stack trace.
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed and the mutex
                // released even when the callback throws.
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Executing of database SqlCommand with callback-adding entities to IList
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="addEntity">callback for adding entity to IList</param>
        /// <param name="o">result IList (always empty list!)</param>
        /// <param name="p">separate parameter for framework callback</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns></returns>
        public static object ExecuteReaderList(string sqlQuery, AddEntityCallBack addEntity, object o, object p, params object[] parametrs)
        {
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();
                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    addParametrs(cmd, parametrs);

                    SqlDataReader rdr = cmd.ExecuteReader();

                    // Each row is passed to addEntity with the current accumulator, and the
                    // callback's return value replaces o. For example, passing an empty list and
                    // returning it after each Add yields all rows in reader order. With no rows, o
                    // comes back unchanged.
                    while (rdr.Read())
                    {
                        // we pass the list by parameter for preventing forwarding actual type of list 
                        // to the upper levels of DAO
                        o = addEntity(o, rdr, p);
                    }
                    Close(rdr);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return o;
        }

        /// <summary>
        /// Executing of database Stored Procedure with callback-adding entities to IList
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="addEntity">callback for adding entity to IList</param>
        /// <param name="o">result IList (always empty list!)</param>
        /// <param name="p">separate parameter for framework callback</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns></returns>
        public static object ExecuteReaderListSP(string sqlQuery, AddEntityCallBack addEntity, object o, object p, params object[] parametrs)
        {
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();
                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    // Same flow as ExecuteReaderList, except that sqlQuery is treated as a stored
                    // procedure name, so the parameters bind by name to the procedure's declared
                    // parameters.
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    addParametrs(cmd, parametrs);

                    SqlDataReader rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        // we pass the list by parameter for preventing forwarding actual type of list 
                        // to the upper levels of DAO
                        o = addEntity(o, rdr, p);
                    }
                    Close(rdr);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return o;
        }

        /// <summary>
        /// Maps a stored procedure that returns several result sets: result set k is read with
        /// addEntity[k] into o[k]. For example, with two result sets, the first fills o[0] through
        /// addEntity[0] and the second fills o[1] through addEntity[1]. Both arrays need at least
        /// as many entries as there are result sets, or the indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static object[] ExecuteReaderListSPMultiple(string sqlQuery, AddEntityCallBack[] addEntity, object[] o, object p, params object[] parametrs)
        {
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();
                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    addParametrs(cmd, parametrs);

                    SqlDataReader rdr = cmd.ExecuteReader();

                    // i counts result sets, empty ones included, so each set stays aligned with
                    // its callback even when some sets have no rows.
                    int i = 0;
                    do
                    {
                        while (rdr.Read())
                        {
                            o[i] = addEntity[i](o[i], rdr, p);
                        }
                        ++i;

                    } while (rdr.NextResult());  // move to the next recordset
                    Close(rdr);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return o;
        }
        /// <summary>
        /// Executing of database SqlCommand with returning of DataTable
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>DataTable</returns>
        public static System.Data.DataTable ExecuteReaderDT(string sqlQuery, params object[] parametrs)
        {
            // Filled by SqlDataAdapter, which leaves the connection open because it was already
            // open when Fill ran; the connection is still closed in finally.
            System.Data.DataTable result = new System.Data.DataTable();
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    // 0 disables the command timeout, so a long query waits indefinitely while
                    // holding the mutex and blocks every other call through this class.
                    cmd.CommandTimeout = 0;
                    addParametrs(cmd, parametrs);
                    cmd.CommandType = System.Data.CommandType.Text;
                    // For each output parameter (a name prefixed with ~ in parametrs), a column of
                    // the same name is added before Fill, typed from the parameter's initial
                    // value. A null initial value makes GetType throw NullReferenceException.
                    for (int i = 0; i < cmd.Parameters.Count; i++)
                    {
                        SqlParameter parameter = cmd.Parameters[i];
                        if (parameter.Direction == System.Data.ParameterDirection.Output)
                            result.Columns.Add(parameter.ParameterName, parameter.Value.GetType());
                    }
                    using (SqlDataAdapter sqlda = new SqlDataAdapter(cmd))
                    {
                        sqlda.Fill(result);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Executing of database SqlCommand in scalar mode
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>result</returns>
        public static long ExecuteScalar(string sqlQuery, params object[] parametrs)
        {
            long result = 0;
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    addParametrs(cmd, parametrs);
                    // Convert.ToInt64 turns a null scalar, which occurs when there are no rows,
                    // into 0. A DBNull or non-numeric value throws, and the exception is logged
                    // and rethrown.
                    result = Convert.ToInt64(cmd.ExecuteScalar());

                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Executing of database SqlCommand in non-query mode
        /// </summary>
        /// <param name="sqlQuery">database SqlCommand</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>result</returns>
        public static long ExecuteNonQuery(string sqlQuery, params object[] parametrs)
        {
            // The value returned is always this 0; the affected-row count from the ExecuteNonQuery
            // call below is not stored.
            long result = 0;
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                using (SqlCommand cmd = new SqlCommand(sqlQuery, cn))
                {
                    addParametrs(cmd, parametrs);
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Executing of database Stored Procedure in non-query mode
        /// </summary>
        /// <param name="strSPame">name of Stored Procedure</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>result</returns>
        public static long ExecuteNonQuerySP(string strSPame, params object[] parametrs)
        {
            // Returned as 0 on every path; the row count from ExecuteNonQuery is not stored.
            long result = 0;
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                SqlCommand cmd = new SqlCommand();

                cmd.CommandText = strSPame;
                cmd.Connection = cn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // 0 means no timeout, so the procedure can hold the mutex for as long as it runs.
                cmd.CommandTimeout = 0;

                addParametrs(cmd, parametrs);
                cmd.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                Logger.LogMessage("strSPame command is \"" + strSPame + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Executing of database Stored Procedure in scalar mode
        /// </summary>
        /// <param name="sqlQuery">name of Stored Procedure</param>
        /// <param name="parametrs">prepared command parameters</param>
        /// <returns>result</returns>
        public static long ExecuteScalarSP(string sqlQuery, params object[] parametrs)
        {
            long result = 0;
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                SqlCommand cmd = new SqlCommand();

                cmd.CommandText = sqlQuery;
                cmd.Connection = cn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;

                addParametrs(cmd, parametrs);

                // Returns the first column of the first row as a long. No rows gives null, which
                // converts to 0.
                result = Convert.ToInt64(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }


        /// <summary>
        /// Same steps as ExecuteScalarSP, except that the mutex wait is inside the try block.
        /// </summary>
        public static long ExecuteBackupScalarSP(string sqlQuery, params object[] parametrs)
        {
            long result = 0;
            

            SqlConnection cn = null;
            try
            {
                mutex.WaitOne();
                cn = openConnection();

                SqlCommand cmd = new SqlCommand();

                cmd.CommandText = sqlQuery;
                cmd.Connection = cn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;

                addParametrs(cmd, parametrs);

                result = Convert.ToInt64(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                Logger.LogMessage("sqlQuery command is \"" + sqlQuery + "\"", MethodBase.GetCurrentMethod());
                if (parametrs.Length > 0)
                    Logger.LogMessage(ListParameters(parametrs), MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw ex;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Copies all rows of data into strTableName with one SqlBulkCopy. No column mappings are
        /// set, so columns map by position. Returns 0 on every path.
        /// </summary>
        public static long ExecuteBulkInsert(string strTableName, System.Data.DataTable data)
        {
            long result = 0;
            mutex.WaitOne();
            SqlConnection cn = null;
            try
            {
                cn = openConnection();

                // TableLock takes a bulk update lock on the destination table for the copy.
                // UseInternalTransaction commits each batch in its own transaction, so with
                // BatchSize 5000 a 12000-row table is sent as 5000, 5000 and 2000 rows, and a
                // failure in the third batch leaves the first 10000 rows committed.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cn, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.UseInternalTransaction, null))
                {
                    // 180 seconds for the whole copy; exceeding it throws, and the exception is
                    // logged and rethrown.
                    bulkCopy.BulkCopyTimeout = 3 * 60;
                    bulkCopy.BatchSize = 5000;
                    bulkCopy.DestinationTableName = strTableName;
                    bulkCopy.WriteToServer(data);
                }

            }
            catch (Exception ex)
            {
                Logger.LogMessage("Destination TableName  is \"" + strTableName + "\"", MethodBase.GetCurrentMethod());
                Logger.LogException(ex);
                throw;
            }
            finally
            {
                closeConnection(cn);
                mutex.ReleaseMutex();
            }
            return result;
        }
        /// <summary>
        /// Closes the reader only if it is still open; a null reader throws NullReferenceException.
        /// </summary>
        public static void Close(SqlDataReader rdr)
        {
            if (!rdr.IsClosed)
                rdr.Close();
        }

    }
}
