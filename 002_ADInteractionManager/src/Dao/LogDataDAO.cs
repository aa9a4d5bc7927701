/*
 * Writes and reads log messages in t_log through MsSqlHelper. Add cuts each message to at most
 * maxLength characters before inserting it and stores the returned identity on the entry. Reads
 * come as a list of LogData built by the static FillEntity and AddEntity callbacks. RetrieveAllDT
 * returns the same rows as a DataTable instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ADInteractionFacade.Model;
using ADInteractionManager.ActiveDirectory;
using ADInteractionManager.MsSql;

namespace ADInteractionManager.Dao
{
    /// <summary>
    /// Data access for LogData rows. Each row holds an id and a message.
    /// </summary>
    public class LogDataDAO : BaseDAO<LogData>
    {
        MsSqlHelper.FillEntityCallBack fillEntity = new MsSqlHelper.FillEntityCallBack(LogDataDAO.FillEntity);
        MsSqlHelper.AddEntityCallBack addEntity = new MsSqlHelper.AddEntityCallBack(AddEntity);
        /// <summary>
        /// Upper bound on stored message length. It is static, so it applies to every instance.
        /// </summary>
        static int maxLength = 1000;

        public LogDataDAO(bool lazyLoad)
            : base(lazyLoad)
        {
        }

        public static string TableName
        {
            get { return "t_log"; }
        }

        public override LogData RetrieveById(long id)
        {
            return GetById(id);
        }

        public LogData GetById(long id)
        {
            return (LogData) MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_id=@f_id", fillEntity, lazyLoad, "@f_id", id);
        }

        /// <summary>
        /// Inserts one message and sets e.Id from the identity the insert batch selects.
        /// </summary>
        public LogData Add(LogData e)
        {
            // Example: a 1500-character message is stored as its first 1000 characters, and a
            // 20-character message is stored whole. A null Message throws here.
            String msg = e.Message.Substring(0, e.Message.Length < maxLength ? e.Message.Length : maxLength);
            // Only the cut text is stored. e.Message itself keeps the full text.
            e.Id = (long) MsSqlHelper.ExecuteScalar("insert into " + TableName + " (f_message) " +
                "values(@f_message) select cast(scope_identity() as int)",
                "f_message", msg);
            return e;
        }

        public void Update(LogData e)
        {
            throw new NotImplementedException();
        }

        public override LogData SaveOrUpdate(LogData e)
        {
            throw new NotImplementedException();
        }

        public override void Delete(LogData e)
        {
            throw new NotImplementedException();
        }

        /**
         * IEnumerable
         */
        public override IList<LogData> RetrieveAll()
        {
            // Same result as GetList.
            return GetList();
        }

        /**
         * Realized as DataTable
         * for preserving performance
         */
        public DataTable RetrieveAllDT()
        {
			// These typed locals are handed to ExecuteReaderDT next to tilde-prefixed names for
			// the two columns of the table.
			Int64 f_id = 0;
			String f_message = "";
            DataTable result = MsSqlHelper.ExecuteReaderDT("select * from " + TableName,
				"~f_id", f_id,
				"~f_message", f_message);
            return result;
        }

        /**
         * IEnumerable
         */
        public IList<LogData> GetList()
        {
            // Starts with an empty list that the addEntity callback fills once for each row.
            IList<LogData> list = new List<LogData>();
            list = (IList<LogData>)MsSqlHelper.ExecuteReaderList("select * from " + TableName, addEntity, list, lazyLoad);
            return list;
        }

        /// <summary>
        /// Removes every log row with no condition.
        /// </summary>
        public void DeleteAll()
        {
            MsSqlHelper.ExecuteNonQuery("delete from " + TableName);
        }

        /// <summary>
        /// The extra argument p is not read. A DBNull message becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        public static Object FillEntity(SqlDataReader rdr, Object p)
        {
            LogData entity = new LogData();
            entity.Id = Convert.ToInt32(rdr["f_id"]);
            entity.Message = Convert.ToString(rdr["f_message"]);
            return entity;
        }
    

        public static Object AddEntity(Object o, SqlDataReader rdr, Object p)
        {
            IList<LogData> v = (IList<LogData>) o;
            LogData e = (LogData) FillEntity(rdr, p);
            v.Add(e);
            return v;
        }

        public override LogData FillEntity(SqlDataReader rdr)
        {
            throw new NotImplementedException();
        }
	}
}
