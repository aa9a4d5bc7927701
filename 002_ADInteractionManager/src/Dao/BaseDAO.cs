/*
 * Common base of the DAOs: holds the lazyLoad flag each subclass passes to its readers and
 * declares the retrieve, save, delete and row-mapping members they implement.
 */
using ADInteractionManager.Configuration;
using ADInteractionFacade.Model;
using System.Configuration;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;

namespace ADInteractionManager.Dao
{
	public abstract class BaseDAO<T> : IGenericDAO<T>
	{
		/// <summary>
		/// Static initializers run when the type is first used. Each closed type BaseDAO&lt;T&gt;
		/// keeps its own copy, but every copy reads the same configuration section.
		/// </summary>
		protected static DirectoryProcessorConfiguration config = (DirectoryProcessorConfiguration)ConfigurationManager.GetSection("directoryProcessorConfiguration");
		/// <summary>
		/// If the section is missing, config is null and this read throws during type
		/// initialization.
		/// </summary>
		protected static String connectionString = config.DatabaseConfig.ConnectionString.Value;
		protected bool lazyLoad;
		public abstract T RetrieveById(long id);
		public abstract IList<T> RetrieveAll();
		public abstract T SaveOrUpdate(T entity);
	    public abstract void Delete(T entity);
		public abstract T FillEntity(SqlDataReader rdr);
	    public BaseDAO(bool lazyLoad)
		{
			this.lazyLoad = lazyLoad;
		}
	}
}
