/*
 * Reads and writes backup records of the t_backups table and drives the stored procedures that
 * stage, save, compare and delete backup data. Some reads open their own SqlConnection from the
 * shared connectionString and loop over a SqlDataReader, while others go through MsSqlHelper with
 * the FillEntity and AddEntity callbacks. Both paths build BackupData through the same static
 * FillEntity, which also loads the backup's entries when lazyLoad is false. The per-backup staging
 * tables made by InitializeBackupStaging are the ones BulkInsert writes to, so they must exist
 * first, and ClearBackupStaging drops them.
 */
using System;
using System.Data;
using ADInteractionManager.ActiveDirectory;
using ADInteractionManager.MsSql;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using ADInteractionFacade;

namespace ADInteractionManager.Dao
{
	public class BackupDataDAO : BaseDAO<BackupData>
	{
		public static string TableName
		{
			get
			{
				return "t_backups";
			}
		}

		/// <summary>
		/// Same callbacks for every MsSqlHelper query of this instance; lazyLoad travels with them
		/// as the extra argument.
		/// </summary>
		MsSqlHelper.FillEntityCallBack fillEntity = new MsSqlHelper.FillEntityCallBack(FillEntity);
		MsSqlHelper.AddEntityCallBack addEntity = new MsSqlHelper.AddEntityCallBack(AddEntity);

		public BackupDataDAO(bool lazyLoad)
			: base(lazyLoad)
		{
		}

		/// <summary>
		/// Only the first row is read, and with no match it returns null.
		/// CommandBehavior.CloseConnection closes the connection when the reader closes, and the
		/// using block closes it again in any case.
		/// </summary>
		public override BackupData RetrieveById(long id)
		{
			BackupData backup = null;
			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("select * from " + TableName + " where f_backup_id=@f_backup_id", conn))
				{
					cmd.Parameters.AddWithValue("@f_backup_id", id);
					conn.Open();
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
					if (rdr.HasRows)
					{
						rdr.Read();
						backup = FillEntity(rdr);
					}
					if (!rdr.IsClosed)
					{
						rdr.Close();
					}
				}

				conn.Close();
			}

			return backup;
		}


		/// <summary>
		/// Takes f_backup_id from the first row ordered by f_backup_date descending, which is the
		/// newest backup by date and not the highest id. It returns 0 when the table is empty.
		/// </summary>
		public long RetrieveLatestBackupId()
		{
			long maxBackup = 0;

			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("select * from " + TableName + " order by f_backup_date desc", conn))
				{
					conn.Open();
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
					if (rdr.HasRows)
					{
						rdr.Read();
						maxBackup = Convert.ToInt64(rdr["f_backup_id"]);
					}
					if (!rdr.IsClosed)
					{
						rdr.Close();
					}
				}

				conn.Close();
			}

			return maxBackup;
		}

		/// <summary>
		/// Returns every backup with the newest date first; an empty table gives an empty list.
		/// </summary>
		public override IList<BackupData> RetrieveAll()
		{
			List<BackupData> backups = new List<BackupData>();

			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("select * from " + TableName + " order by f_backup_date desc", conn))
				{
					conn.Open();
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					while (rdr.Read())
					{
						var backup = FillEntity(rdr);
						backups.Add(backup);
					}
					if (!rdr.IsClosed)
					{
						rdr.Close();
					}
				}
				conn.Close();
			}

			return backups;
		}


		/// <summary>
		/// Returns the backups whose branch has f_url equal to dn. select * returns the columns of
		/// both tables, and FillEntity picks out its columns by name.
		/// </summary>
		public IList<BackupData> RetrieveBackupsByDn(string dn)
		{
			List<BackupData> backups = new List<BackupData>();

			using (var conn = new SqlConnection(connectionString))
			{

				// The join matches each backup's branch id against the branch, and the url parameter
				// is bound without the "@" prefix.
				using (var cmd = new SqlCommand("select * from t_backups inner join t_branches on t_backups.f_branch_id = t_branches.f_branch_id where f_url=@f_url", conn))
				{
					conn.Open();
					cmd.Parameters.AddWithValue("f_url", dn);
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					while (rdr.Read())
					{
						var backup = FillEntity(rdr);
						backups.Add(backup);
					}

					if (!rdr.IsClosed)
					{
						rdr.Close();
					}

				}
				conn.Close();
			}
			return backups;
		}


		/// <summary>
		/// Unfiltered, it returns every backup of the branch. Filtered, it keeps only backups with
		/// at least one filter data row, with distinct removing the copies the join makes. The
		/// column list names exactly the five columns FillEntity reads.
		/// </summary>
		protected IList<BackupData> retrieveBackupsByBranchIdFilter(long branchId, bool filtered)
		{
			IList<BackupData> backups = new List<BackupData>();

			backups = (IList<BackupData>)MsSqlHelper.ExecuteReaderList(!filtered ?
				"select * from " + TableName + " where f_branch_id=@f_branch_id"
				:
				"select distinct t_backups.f_backup_id, f_backup_date, f_branch_id, f_complete, f_restoring from " + TableName + " inner join " + FilterDataDAO.TableName + " on " + TableName + ".f_backup_id=" + FilterDataDAO.TableName + ".f_backup_id where f_branch_id=@f_branch_id",
				addEntity, backups, lazyLoad, new object[] { "@f_branch_id", branchId });

			return backups;
		}

		public IList<BackupData> RetrieveBackupsByBranchId(long branchId)
		{
			return retrieveBackupsByBranchIdFilter(branchId, false);
		}

		public IList<BackupData> RetrieveBackupsByBranchIdFilter(long branchId)
		{
			return retrieveBackupsByBranchIdFilter(branchId, true);
		}


		/// <summary>
		/// Sends 1 for true and 0 for false. It returns true whatever happens, so a failure shows
		/// only as an exception.
		/// </summary>
		public bool EnableIndexes(bool enable)
		{
			string spName = "EnableIndexes";

			MsSqlHelper.ExecuteNonQuerySP(spName, "@Enable", enable == true ? 1 : 0);
			return true;
		}

		/// <summary>
		/// An insert sets f_selectable to 0 and reads the new identity back. The date parameter is
		/// typed DateTime explicitly rather than inferred from the value. After the connection
		/// closes, every connection pool of the process is cleared, so later opens build new
		/// physical connections.
		/// </summary>
		public override BackupData SaveOrUpdate(BackupData entity)
		{
			string sqlStr;
			if (entity.Id > 0)
			{
				sqlStr = "update " + TableName + " set f_backup_date=@f_backup_date,f_branch_id=@f_branch_id,f_complete=@f_complete,f_restoring=@f_restoring where f_backup_id=@f_backup_id";
			}
			else
			{
				sqlStr = "insert into " + TableName + " (f_backup_date, f_branch_id, f_selectable, f_complete, f_restoring) values(@f_backup_date, @f_branch_id, 0, @f_complete, @f_restoring);select cast(scope_identity() as int)"; 
			}

			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand(sqlStr, conn))
				{
					if (entity.Id > 0)
					{
						cmd.Parameters.AddWithValue("@f_backup_id", entity.Id);
					}
					cmd.Parameters.Add("@f_backup_date", SqlDbType.DateTime);
					cmd.Parameters["@f_backup_date"].Value = entity.Date;
					cmd.Parameters.AddWithValue("@f_branch_id", entity.BranchId);
					// Flags are stored as 1 or 0, which FillEntity turns back into bool by testing
					// for nonzero.
					cmd.Parameters.AddWithValue("@f_complete", (entity.IsComplete ? 1 : 0));
					cmd.Parameters.AddWithValue("@f_restoring", (entity.IsRestoring ? 1 : 0));

					conn.Open();

					// Any Id not above 0 chose the insert text above, so its new id is read back.
					if (entity.Id <= 0)
					{
						long id = Convert.ToInt64(cmd.ExecuteScalar());
						// The entity keeps its Id when the scalar returns 0 or less.
						if (id > 0)
						{
							entity.Id = id;
						}
					}
					else
					{
						cmd.ExecuteNonQuery();

					}
				}
				conn.Close();
				SqlConnection.ClearAllPools();
			}

			return entity;
		}


		/// <summary>
		/// Hands three XML strings to SaveXMLEntries in one call, ignores the scalar result and
		/// returns true.
		/// </summary>
		public bool SaveOrUpdate(string strEntry, string strAttribute, string strAttributeValue)
		{
			string spName = "SaveXMLEntries";

			MsSqlHelper.ExecuteScalarSP(spName,
											"@EntryXML", strEntry,
											"@AttributeXML", strAttribute,
											"@AttributeValueXML", strAttributeValue);

			return true;
		}

		/// <summary>
		/// Only intType 2 writes anything: each row's RAId, RAVID, FV, FVT and SEL columns go into
		/// t_values with one insert and one log line per row. Any other type returns true without
		/// writing.
		/// </summary>
		public bool SaveOrUpdate(DataTable dtAttributes, int intType)
		{
			foreach (DataRow dr in dtAttributes.Rows)
			{
				if (intType == 2)
				{
					Logger.LogMessage("BackupDataDAO:SaveOrUpdate:RAId:" + dr["RAId"] + "-" + dr["RAVID"], MethodInfo.GetCurrentMethod());
					MsSqlHelper.ExecuteScalar(@"INSERT INTO [ldap].[dbo].[t_values]
															([refAttributeId]
															,[refAttributeValueID]
															,[f_value]
															,[f_value_type]
															,[f_selectable])
															VALUES(@RAId,
															@RAVID,
															@FV,
															@FVT,
															@SEL)",
															"@RAId", dr["RAId"],
															"@RAVID", dr["RAVID"],
															"@FV", dr["FV"],
															"@FVT", dr["FVT"],
															"@SEL", dr["SEL"]);
				}

			}

			return true;
		}



		/// <summary>
		/// intType picks the procedure and its single parameter name: 0 for entry XML, 1 for
		/// attribute XML, 2 for attribute value XML and 3 for ExecuteAllUpdates. Any other value
		/// leaves both names empty and still calls ExecuteBackupScalarSP with them.
		/// </summary>
		public bool SaveOrUpdate(string strEntry, int intType)
		{
			string spName = "";
			string strParam = "";
			if (intType == 0)
			{
				spName = "SaveXMLEntry";
				strParam = "@EntryXML";
			}
			else if (intType == 1)
			{
				spName = "SaveXMLAttribute";
				strParam = "@AttributeXML";
			}
			else if (intType == 2)
			{
				spName = "SaveXMLAttributeValue";
				strParam = "@AttributeValueXML";
			}
			else if (intType == 3)
			{
				spName = "ExecuteAllUpdates";
				strParam = "@testParam";
			}
			MsSqlHelper.ExecuteBackupScalarSP(spName, strParam, strEntry);

			return true;
		}


		public void InitializeBackupStaging(long backupId)
		{
			// SELECT TOP 1 ... INTO ... WHERE 1<>1 copies each staging table's column layout into
			// a new table named with the backup id, but copies no rows because the condition is
			// never true. Example: backupId 12 creates T_VALUES_STAGING_12,
			// T_ATTRIBUTES_STAGING_12 and T_ENTRIES_STAGING_12.
			MsSqlHelper.ExecuteNonQuery(string.Format(" SELECT TOP 1 * INTO T_VALUES_STAGING_{0} FROM T_VALUES_STAGING WHERE 1<>1; SELECT TOP 1 * INTO T_ATTRIBUTES_STAGING_{0} FROM T_ATTRIBUTES_STAGING WHERE 1<>1;SELECT TOP 1 * INTO T_ENTRIES_STAGING_{0} FROM T_ENTRIES_STAGING WHERE 1<>1;", backupId));
		}

		/// <summary>
		/// Drops the three tables named with backupId, so they must have been created for that id
		/// beforehand or the statement fails.
		/// </summary>
		public void ClearBackupStaging(long backupId)
		{
			MsSqlHelper.ExecuteNonQuery(string.Format("DROP TABLE T_VALUES_STAGING_{0};DROP TABLE T_ATTRIBUTES_STAGING_{0};DROP TABLE T_ENTRIES_STAGING_{0};", backupId));
		}


		public bool SaveStagingUpdates(long backupId)
		{
			MsSqlHelper.ExecuteBackupScalarSP("ExecuteAllUpdates_staging", "@backupID", backupId);
			return true;
		}


		/// <summary>
		/// intType 0, 1 and 2 target the entries, attributes and values staging tables of backupId.
		/// Any other value leaves the table name empty before the bulk insert, and the method
		/// returns true in every case.
		/// </summary>
		public bool BulkInsert(long backupId, DataTable data, int intType)
		{
			string sqlType = "";
			if (intType == 0)
			{
				sqlType = string.Format("t_entries_staging_{0}", backupId);
			}
			else if (intType == 1)
			{
				sqlType = string.Format("t_attributes_staging_{0}", backupId);
			}
			else if (intType == 2)
			{
				sqlType = string.Format("t_values_staging_{0}", backupId);
			}


			MsSqlHelper.ExecuteBulkInsert(sqlType, data);

			return true;
		}


		/// <summary>
		/// The two overloads call different procedures: this one runs UpdateStatistics, and the
		/// three-argument one runs CompareBackups.
		/// </summary>
		public bool UpdateStatistics(long backupId1, long backupId2)
		{
			MsSqlHelper.ExecuteScalarSP("UpdateStatistics", "@backup1ID", backupId1, "@backup2ID", backupId2);
			return true;
		}

		/// <summary>
		/// The current local time is sent as a string formatted in the culture of the running
		/// thread.
		/// </summary>
		public bool UpdateStatistics(long backupId1, long backupId2, long backupType)
		{
			MsSqlHelper.ExecuteNonQuerySP("CompareBackups",
							"@backup1ID", backupId1,
							"@backup2ID", backupId2,
								"@backupType", backupType,
								"@CurrentTime", DateTime.Now.ToString());

			return true;
		}


		/// <summary>
		/// Each row replaces objCompareData, so only the last row's values survive, and with no
		/// rows it returns null. StartTime is parsed from its text form with the current culture.
		/// </summary>
		public CompareData GetCompareResults()
		{
			CompareData objCompareData = null;
			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("GetCompareResults", conn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					conn.Open();
					cmd.Parameters.AddWithValue("@tempParam", "0");
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					while (rdr.Read())
					{
						objCompareData = new CompareData();

						objCompareData.backup1Id = Convert.ToInt32(rdr["backupId1"]);
						objCompareData.backup2Id = Convert.ToInt32(rdr["backupId2"]);
						// IsComplete is the negation of the inProgress column, whose text must parse
						// as "True" or "False".
						bool isCompleted = !bool.Parse(rdr["inProgress"].ToString());
						objCompareData.IsComplete = isCompleted;
						objCompareData.startDate = DateTime.Parse(rdr["StartTime"].ToString());
					}

					if (!rdr.IsClosed)
					{
						rdr.Close();
					}
				}

				conn.Close();
			}

			return objCompareData;
		}

		public void DeleteBackUps(int count, bool forCount)
		{
			string strSp = string.Empty;
			if (forCount)
			{
				strSp = "DeleteBackUpsOnCount";
				count = count - 1; // decrement by count as we have to include baseline also
			}
			else
			{
				strSp = "DeleteBackUpsOnDays";
			}


			string strParam = "@id";
			MsSqlHelper.ExecuteBackupScalarSP(strSp,
											strParam, count);
		}




		/// <summary>
		/// Deletes through the DeleteBackup procedure by id, while DeleteV1 below removes only the
		/// t_backups row with a direct delete.
		/// </summary>
		public override void Delete(BackupData entity)
		{
			string spName = "DeleteBackup";
			string strParam = "@backupID";

			MsSqlHelper.ExecuteBackupScalarSP(spName, strParam, entity.Id);
		}

		public void ClearConnectionPool()
		{
			SqlConnection.ClearAllPools();
		}
        public void DeleteV1(BackupData entity)
		{
			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("delete from " + TableName + " where f_backup_id = @f_backup_id", conn))
				{
					cmd.Parameters.AddWithValue("@f_backup_id", entity.Id);
					conn.Open();
					cmd.ExecuteNonQuery();
				}
				conn.Close();
			}
		}

		/// <summary>
		/// No where clause: every backup is marked complete and not restoring.
		/// </summary>
		public void SetAllCompleteFlag()
		{
			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("update " +TableName+ " set f_complete=1, f_restoring=0", conn))
				{
					conn.Open();
					cmd.ExecuteNonQuery();
				}
				conn.Close();
			}
		}

		/// <summary>
		/// Returns backups of the branch that hold an entry with this GUID, with both filters
		/// inside the join condition. A backup with several matching entries comes back once per
		/// matching entry.
		/// </summary>
		public IList<BackupData> RetrieveByObjectGUID(long branchId, string objectGUID)
		{
			List<BackupData> backups = new List<BackupData>();

			using (var conn = new SqlConnection(connectionString))
			{
				using (var cmd = new SqlCommand("select * from " + TableName + " a join t_entries b on b.f_backup_id=a.f_backup_id and b.f_guid=@f_guid and a.f_branch_id=@f_branch_id", conn))
				{
					conn.Open();
					cmd.Parameters.AddWithValue("@f_branch_id", branchId);
					cmd.Parameters.AddWithValue("@f_guid", objectGUID);
					SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					while (rdr.Read())
					{
						var backup = FillEntity(rdr);
						backups.Add(backup);
					}
					if (!rdr.IsClosed)
					{
						rdr.Close();
					}
				}

				conn.Close();
			}
			return backups;
		}

		public override BackupData FillEntity(SqlDataReader rdr)
		{
			return (BackupData)FillEntity(rdr, lazyLoad);
		}
		/// <summary>
		/// Reads the five backup columns from the current row. f_complete and f_restoring count as
		/// true for any nonzero value, and the date is parsed from its string form. With lazyLoad
		/// false, the backup's entries are loaded through EntryDao and stored in Branches.
		/// </summary>
		public static object FillEntity(SqlDataReader rdr, object p)
		{
			bool lazyLoad = (bool)p;

			BackupData backup = new BackupData();
			backup.Id = Convert.ToInt32(rdr["f_backup_id"]);
			backup.BranchId = Convert.ToInt32(rdr["f_branch_id"]);
			backup.Date = DateTime.Parse(rdr["f_backup_date"].ToString());
			backup.IsComplete = (Convert.ToInt32(rdr["f_complete"]) == 0 ? false : true);
			backup.IsRestoring = (Convert.ToInt32(rdr["f_restoring"]) == 0 ? false : true);
			if (!lazyLoad)
			{
				backup.Branches = DAOFactory.Instance.EntryDao.RetrieveByBackup(backup, false);
			}

			return backup;
		}
		/// <summary>
		/// List callback: each call adds one row's BackupData to the list given to
		/// ExecuteReaderList and returns that same list.
		/// </summary>
		public static object AddEntity(object o, SqlDataReader rdr, object p)
		{
			var list = (IList<BackupData>)o;
			BackupData backup = (BackupData)FillEntity(rdr, p);
			list.Add(backup);
			return list;
		}
	}
}
