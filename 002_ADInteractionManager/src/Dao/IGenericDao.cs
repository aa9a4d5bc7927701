/*
 * Data-access contract for T: load by id or all, save or update, delete, and build T from a
 * SqlDataReader row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ADInteractionManager.Dao
{
    public interface IGenericDAO<T>
    {
        T RetrieveById(Int64 id);
        IList<T> RetrieveAll();
        T SaveOrUpdate(T entity);
        void Delete(T entity);
        T FillEntity(SqlDataReader rdr);
    }
}
