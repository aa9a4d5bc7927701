/*
 * Reads and writes rows of the t_entries table as Entry objects through MsSqlHelper, passing two
 * callbacks: fillEntity builds one Entry from the current reader row, and addEntity builds one and
 * appends it to the list the query carries along. The lazyLoad flag from the base class goes along
 * with these callbacks and, when false, makes each Entry built load its attributes as well.
 * Lookups cover id, DN, GUID, backup and parent DN; filtered variants keep only entries joined to
 * filter data, compare variants read a separate result table, and the restore batch reads four
 * result sets and links values to attributes to entries in memory.
 */
using System;
using System.Reflection;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.Collections.Generic;
using ADInteractionManager.MsSql;
using System.Data.SqlClient;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.Dao {
	public class EntryDAO : BaseDAO<Entry> {

		/// <summary>
		/// FillEntity casts its object argument straight to bool, so every query using these
		/// callbacks passes a bool such as lazyLoad right after them.
		/// </summary>
		MsSqlHelper.FillEntityCallBack fillEntity		= new MsSqlHelper.FillEntityCallBack(FillEntity);
		MsSqlHelper.AddEntityCallBack addEntity			= new MsSqlHelper.AddEntityCallBack(AddEntity);


		public EntryDAO(bool lazyLoad)
			: base(lazyLoad)
		{
		}

		public static string TableName {
			get { return "t_entries"; }
		}

		public override Entry RetrieveById(long id)
		{
			return GetById(id);
		}

		public override IList<Entry> RetrieveAll()
		{
			IList<Entry> entities = new List<Entry>();
			return (IList<Entry>)MsSqlHelper.ExecuteReaderList("select * from " + TableName, addEntity, entities, lazyLoad);
		}

		public Entry GetById(long id)
		{
			return (Entry)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_entry_id=@f_entry_id",
												 fillEntity, lazyLoad, "@f_entry_id", id);
		}

		/// <summary>
		/// Searches across all backups; the join to the backup table supplies f_backup_date so
		/// matching rows come newest backup first.
		/// </summary>
		public Entry SearchLatestByDn(string dn)
		{
			return (Entry)MsSqlHelper.ExecuteReader("select distinct * from " + TableName + " inner join " + BackupDataDAO.TableName + " on " + TableName + ".f_backup_id=" + BackupDataDAO.TableName + ".f_backup_id where f_dn=@f_dn order by f_backup_date desc",
													 fillEntity, lazyLoad, "@f_dn", dn);
		}
		/// <summary>
		/// Finds the entry of schema class configuration whose parent DN is the given entry's DN,
		/// within that entry's branch and backup.
		/// </summary>
		public Entry GetConfigRootEntryByDomainEntry(Entry entry)
		{
			return (Entry)MsSqlHelper.ExecuteReader(" select distinct * from " + TableName 
					+ " where f_schema_class='configuration'"
					+ "    AND f_parent_dn=@f_parent_dn"
					+ "    AND f_branch_id=@f_branch_id"
					+ "    AND f_backup_id=@f_backup_id ",
												 fillEntity, lazyLoad, 
					"@f_parent_dn", entry.DN,
					"@f_branch_id", entry.BranchId,
					"@f_backup_id", entry.BackupId);
		}

		/// <summary>
		/// Returns the direct children of entry.DN in entry's backup, plus, for a domainDNS entry,
		/// the children of its configuration root, merged by UNION so a row found both ways appears
		/// once. With filtered true both halves join the filter table, so only entries with at
		/// least one filter row are kept, and distinct collapses the repeats the join yields for
		/// entries with several filter rows.
		/// </summary>
		protected IList<Entry> searchAllChildren(Entry entry, bool filtered)
		{
			IList<Entry> list = new List<Entry>();
			var dn = entry.DN;
			string configRootPath = "";

			// Only domain entries look up a configuration root; for any other schema class
			// configRootPath stays empty.
			if (entry.SchemaClassName == "domainDNS")
			{
				try
				{
					var configRootEntry = GetConfigRootEntryByDomainEntry(entry);
					// The config root is used when it sits directly under this entry; otherwise the
					// empty path makes the second branch match only rows with an empty parent DN.
					configRootPath = (configRootEntry != null && configRootEntry.ParentDN == entry.DN) ? configRootEntry.DN : string.Empty;
					Logger.LogMessage("EntryDAO:searchAllChildren:configRootPath:" + configRootPath, MethodInfo.GetCurrentMethod());
				}
				catch (Exception ex)
				{
					// A failed lookup is logged and not rethrown, so the children query below
					// still runs with the empty path.
					Logger.LogException(ex);
					Logger.LogMessage("EntryDAO:searchAllChildren:configRootPath: configRootEntry throws exception as there is no entry available", MethodInfo.GetCurrentMethod());
				}
			}

				// The filtered form lists its ten columns instead of using select *, which keeps
				// the joined filter table's columns out of the rows; the list includes every
				// column FillEntity reads.
				list = (IList<Entry>)MsSqlHelper.ExecuteReaderList(
					!filtered ? "select * from " + TableName + " where f_parent_dn=@f_parent_dn  and f_backup_id=@f_backup_id UNION " +
					"select * from " + TableName + " where f_parent_dn=@f_SITE_parent_dn  and f_backup_id=@f_backup_id" :
					"select distinct  " + TableName + ".f_entry_id, " + TableName + ".f_branch_id, " + TableName + ".f_backup_id, "
					+ "" + TableName + ".f_parent_dn, " + TableName + ".f_schema_class, " + TableName + ".f_guid, " + TableName + ".f_dn, "
					+ "" + TableName + ".f_gpo, " + TableName + ".f_selectable, " + TableName + ".f_filter_backup"
					+ " from " + TableName + " inner join " + FilterDataDAO.TableName + " "
					+ "on " + TableName + ".f_entry_id=" + FilterDataDAO.TableName + ".f_entry_id "
					+ "where " + TableName + ".f_parent_dn=@f_parent_dn  and " + TableName + ".f_backup_id=@f_backup_id " +
					"UNION " +
					"select distinct  " + TableName + ".f_entry_id, " + TableName + ".f_branch_id, " + TableName + ".f_backup_id, "
					+ "" + TableName + ".f_parent_dn, " + TableName + ".f_schema_class, " + TableName + ".f_guid, " + TableName + ".f_dn, "
					+ "" + TableName + ".f_gpo, " + TableName + ".f_selectable, " + TableName + ".f_filter_backup"
					+ " from " + TableName + " inner join " + FilterDataDAO.TableName + " "
					+ "on " + TableName + ".f_entry_id=" + FilterDataDAO.TableName + ".f_entry_id "
					+ "where " + TableName + ".f_parent_dn=@f_SITE_parent_dn  and " + TableName + ".f_backup_id=@f_backup_id",
					addEntity, list, lazyLoad, "@f_parent_dn", entry.DN, "@f_backup_id", entry.BackupId, "@f_SITE_parent_dn", configRootPath
				);

			return list;
		}

		public IList<Entry> SearchAllChildren(Entry entry)
		{
			return searchAllChildren(entry, false);
		}

		public IList<Entry> SearchAllChildrenFilter(Entry entry)
		{
			return searchAllChildren(entry, true);
		}

		/// <summary>
		/// Reads [CompareResultEntries] instead of t_entries and leaves out rows whose
		/// f_filter_backup equals the string form of a None FilterBackup, so only rows carrying
		/// some other filter value are returned.
		/// </summary>
		public IList<Entry> SearchAllChildrenCompare(Entry entry)
		{
			IList < Entry > list = new List<Entry>();
			string TableNameCompare = "[CompareResultEntries]";
			list = (IList<Entry>)MsSqlHelper.ExecuteReaderList("select * from " + TableNameCompare + " where f_parent_dn=@f_parent_dn and f_backup_id=@f_backup_id and not f_filter_backup=@f_filter_backup",
									  addEntity, list, lazyLoad, "@f_parent_dn", entry.DN, "@f_backup_id", entry.BackupId, "@f_filter_backup", (new FilterBackup(FilterBackup.Type.None)).ToString());
			return list;
		}

		/// <summary>
		/// Scoped to one backup, unlike SearchLatestByDn, so the same DN in other backups is not
		/// considered.
		/// </summary>
		public Entry SearchByDn(string dn, long backupId)
		{
			return (Entry)MsSqlHelper.ExecuteReader("select * from " + TableName + " where f_dn=@f_dn and " +
													"f_backup_id=@f_backup_id", fillEntity, lazyLoad, "@f_dn", dn, "@f_backup_id", backupId);
		}

		/// <summary>
		/// Same shape as SearchLatestByDn but matched on GUID, with the table names written out
		/// rather than taken from the TableName properties.
		/// </summary>
		public Entry SearchByGuid(string guid)
		{
			return (Entry)MsSqlHelper.ExecuteReader("select distinct * from t_entries inner join t_backups on t_entries.f_backup_id=t_backups.f_backup_id where f_guid=@f_guid order by f_backup_date desc",
													 fillEntity, lazyLoad, "@f_guid", guid);
		}

		public Entry SearchByBackupGuid(long backupId, string guid)
		{
			return (Entry)MsSqlHelper.ExecuteReader("select distinct * from " + TableName + " where t_entries.f_backup_id=@f_backup_id and f_guid=@f_guid",
													 fillEntity, lazyLoad, "@f_backup_id", backupId, "@f_guid", guid);
		}

		/// <summary>
		/// isDomainOnly narrows only the unfiltered query to domainDNS rows; the filtered query
		/// joins the filter table and does not use it.
		/// </summary>
		protected IList<Entry> retrieveByBackup(BackupData backup, bool filtered, bool isDomainOnly = false)
		{
			IList<Entry> list = new List<Entry>();

			list = (IList<Entry>)MsSqlHelper.ExecuteReaderList(
				!filtered ?
				"select * from " + TableName + " where f_backup_id=@f_backup_id "+(isDomainOnly?"and f_schema_class ='domainDNS'":"") :
				"select distinct  " + TableName + ".f_entry_id, " + TableName + ".f_branch_id, " + TableName + ".f_backup_id, "
				+ "" + TableName + ".f_parent_dn, " + TableName + ".f_schema_class, " + TableName + ".f_guid, " + TableName + ".f_dn, "
				+ "" + TableName + ".f_gpo, " + TableName + ".f_selectable, " + TableName + ".f_filter_backup"
				+ " from " + TableName + " inner join " + FilterDataDAO.TableName + " "
				+ "on " + TableName + ".f_entry_id=" + FilterDataDAO.TableName + ".f_entry_id "
				+ "where " + TableName + ".f_backup_id=@f_backup_id",
				addEntity, list, lazyLoad, "@f_backup_id", backup.Id)
				;
			return list;
		}

		public IList<Entry> RetrieveByBackup(BackupData backup, bool isDomainOnly = false)
		{
			return retrieveByBackup(backup, false, isDomainOnly);
		}

		public IList<Entry> RetrieveByBackupFilter(BackupData backup, bool isDomainOnly = false)
		{
			return retrieveByBackup(backup, true, isDomainOnly);
		}
		/// <summary>
		/// A non-null BackUpID is converted to int and narrows the match to that backup; with null,
		/// entries carrying the given f_filter_backup value are taken from every backup.
		/// </summary>
		public IList<Entry> RetriveDelObjFromComp(long id, Object BackUpID)
		{
			IList<Entry> list = new List<Entry>();
			if (BackUpID != null)
			{
				list = (IList<Entry>)MsSqlHelper.ExecuteReaderList("select * from " + TableName + " where f_filter_backup=@f_filter_backup and f_backup_id=@f_backup_id",
				addEntity, list, lazyLoad, "@f_filter_backup", (id), "f_backup_id", Convert.ToInt32(BackUpID)
				)
				;
			}
			else
				list = (IList<Entry>)MsSqlHelper.ExecuteReaderList("select * from " + TableName + " where f_filter_backup=@f_filter_backup",
				addEntity, list, lazyLoad, "@f_filter_backup", (id)
				)
				;
			return list;
		}

		/// <summary>
		/// Backup-wide counterpart of SearchAllChildrenCompare, with the same exclusion of rows
		/// whose value is the None FilterBackup.
		/// </summary>
		public IList<Entry> RetrieveByBackupCompare(BackupData backup)
		{
			IList<Entry> list = new List<Entry>();
			string TableNameCompare = "[CompareResultEntries]";
			list = (IList<Entry>)MsSqlHelper.ExecuteReaderList("select * from " + TableNameCompare + " where f_backup_id=@f_backup_id and not f_filter_backup=@f_filter_backup",
				addEntity, list, lazyLoad, "@f_backup_id", backup.Id, "@f_filter_backup", (new FilterBackup(FilterBackup.Type.None)).ToString())
				;
			return list;
		}

		/// <summary>
		/// An Id above zero means the row exists and is updated; zero or a negative Id inserts a
		/// new row.
		/// </summary>
		public override Entry SaveOrUpdate(Entry entity)
		{
			// The update leaves f_selectable and f_filter_backup as they are, while the insert
			// starts both at 0 and returns the new key from scope_identity cast to int.
			string query = (entity.Id > 0) ?
					"update " + TableName + " set f_dn=@f_dn, f_backup_id=@f_backup_id,f_parent_dn=@f_parent_dn, f_schema_class=@f_schema_class, f_branch_id=@f_branch_id, f_guid=@f_guid, f_gpo=@f_gpo where f_entry_id=@f_entry_id"
					: "insert into " + TableName + " (f_dn, f_parent_dn, f_backup_id, f_schema_class, f_branch_id, f_guid, f_gpo, f_selectable, f_filter_backup) values(@f_dn, @f_parent_dn, @f_backup_id, @f_schema_class, @f_branch_id, @f_guid, @f_gpo, 0, 0);select cast(scope_identity() as int)";

			if (entity.Id > 0) {
				MsSqlHelper.ExecuteNonQuery(query,
					"@f_entry_id", entity.Id,
					"@f_dn", entity.DN,
					"@f_parent_dn", entity.ParentDN,
					"@f_backup_id", entity.BackupId,
					"@f_branch_id", entity.BranchId,
					"@f_schema_class", entity.SchemaClassName,
					"@f_guid", entity.ObjectGUID,
					"@f_gpo", entity.IsGPO ? 1 : 0);
			} else {
				long entryId = Convert.ToInt64(MsSqlHelper.ExecuteScalar(query,
					"@f_dn", entity.DN,
					"@f_parent_dn", entity.ParentDN,
					"@f_backup_id", entity.BackupId,
					"@f_branch_id", entity.BranchId,
					"@f_schema_class", entity.SchemaClassName,
					"@f_guid", entity.ObjectGUID,
					"@f_gpo", entity.IsGPO ? 1 : 0));

				// The entity passed in is changed in place and returned, so callers holding it see
				// the new Id; it keeps its old Id if the returned key is not above zero.
				if (entryId > 0) {
					entity.Id = entryId;
				}
			}

			return entity;
		}

		/// <summary>
		/// Leaves the insert-or-update choice to the SaveEntry stored procedure, passing the
		/// current Id along, and takes the returned key as the entity's Id only when it is above
		/// zero.
		/// </summary>
		public Entry SaveOrUpdatev1(Entry entity)
		{
				long entryId = Convert.ToInt64(MsSqlHelper.ExecuteScalarSP("SaveEntry",
					"@f_entry_id", entity.Id,
					"@f_dn", entity.DN,
					"@f_parent_dn", entity.ParentDN,
					"@f_backup_id", entity.BackupId,
					"@f_branch_id", entity.BranchId,
					"@f_schema_class", entity.SchemaClassName,
					"@f_guid", entity.ObjectGUID,
					"@f_gpo", entity.IsGPO ? 1 : 0));

				if (entryId > 0) {
					entity.Id = entryId;
				}
			

			return entity;
		}

		public override void Delete(Entry entity)
		{
			MsSqlHelper.ExecuteNonQuery("delete from " + TableName + " where f_entry_id = @f_entry_id", "@f_entry_id", entity.Id);
		}

		/// <summary>
		/// When both a backup and an entry are given, the backup takes precedence and every entry
		/// of that backup gets the value, which is written as filterBackup.ToString().
		/// </summary>
		public void FilterBackupSet1(BackupData backup, Entry entry, FilterBackup filterBackup)
		{
			string query = "update " + TableName + " set f_filter_backup = @f_filter_backup";
			long filterId = 0;
			if (backup != null) {
				query += " where f_backup_id = @f_filter_id";
				filterId = backup.Id;
			}
			else if (entry != null)
			{
				query += " where f_entry_id = @f_filter_id";
				filterId = entry.Id;
			}
			MsSqlHelper.ExecuteNonQuery(query, "@f_filter_backup", filterBackup.ToString(), "@f_filter_id", filterId);
		}
		public void FilterBackupSet(Entry entry, FilterBackup filterBackup)
		{
			FilterBackupSet1(null, entry, filterBackup);
		}

		public void FilterBackupSetByBackupId(BackupData backup, FilterBackup filterBackup)
		{
			FilterBackupSet1(backup, null, filterBackup);
		}

		/// <summary>
		/// Instance form used through the base class; it reuses the static builder with this DAO's
		/// own loading flag.
		/// </summary>
		public override Entry FillEntity(SqlDataReader rdr)
		{
			return (Entry)FillEntity(rdr, lazyLoad);
		}

		/// <summary>
		/// p must be a boxed bool because it is cast directly. Any nonzero f_gpo byte gives IsGPO
		/// true, and with lazyLoad false each entry costs one more attribute query through
		/// DAOFactory.Instance, whichever factory created this DAO.
		/// </summary>
		public static object FillEntity(SqlDataReader rdr, object p)
		{
			bool lazyLoad = (bool)p;

			Entry entry = new Entry();
			entry.Id = Convert.ToInt32(rdr["f_entry_id"]);

			entry.DN = rdr["f_dn"].ToString();
			entry.ParentDN = rdr["f_parent_dn"].ToString();
			entry.SchemaClassName = rdr["f_schema_class"].ToString();
			entry.BackupId = Convert.ToInt64(rdr["f_backup_id"]);
			entry.BranchId = Convert.ToInt64(rdr["f_branch_id"]);
			entry.ObjectGUID = rdr["f_guid"].ToString();

			entry.IsGPO = ((Convert.ToByte(rdr["f_gpo"]) == 0) ? false : true);
			entry.FilterBackup = Convert.ToInt32(rdr["f_filter_backup"]);

			if (!lazyLoad) {
				// load attributes
				entry.Attributes = DAOFactory.Instance.AttributeDao.RetrieveByEntry(entry);
			}

			return entry;
		}

		/// <summary>
		/// Callback for list queries: o is the list being built, and it is returned after each row
		/// so the same list grows row by row.
		/// </summary>
		public static object AddEntity(object o, SqlDataReader rdr, object p)
		{
			IList<Entry> list = (IList<Entry>)o;
			Entry entry = (Entry)FillEntity(rdr, p);
			list.Add(entry);
			return list;
		}

		/// <summary>
		/// Collects only each row's f_entry_id, read as int and widened to long; the restore batch
		/// uses it for its fourth result set.
		/// </summary>
		public static object AddEntityId(object o, SqlDataReader rdr, object p)
		{
			IList<long> list = (IList<long>)o;
			long id = Convert.ToInt32(rdr["f_entry_id"]);
			list.Add(id);
			return list;
		}

		/// <summary>
		/// Entries come from the GetRestoreParentsByBackupId stored procedure and are built with
		/// this DAO's loading flag.
		/// </summary>
		public IList<Entry> RetrieveRestoreParentEntriesByBackupId(long backupId)
		{
			IList<Entry> list = new List<Entry>();

				list = (IList<Entry>)MsSqlHelper.ExecuteReaderListSP("GetRestoreParentsByBackupId",
													addEntity, list, lazyLoad, "@backupId", backupId);

			return list;
		}

		public IList<Entry> RetrieveRestoreGPEntriesByBackupId(long backupId)
		{
			IList<Entry> list = new List<Entry>();

			list = (IList<Entry>)MsSqlHelper.ExecuteReaderListSP("GetRestoreEntryGPByBackupId",
												addEntity, list, lazyLoad, "@backupId", backupId);

			return list;
		}

		/// <summary>
		/// Reads one batch through GetEntriesForRestoreByBackupId, whose four result sets go in
		/// order to AddEntity, AttributeDAO.AddEntity, AttributeValueDAO.AddEntity and AddEntityId,
		/// each filling the matching list in the object array. batchsize and lastEntryId are passed
		/// to the procedure as given, and the ids from the fourth set come back through
		/// attributeOnlyEntryIds.
		/// </summary>
		public IList<Entry> RetrieveEntriesForRestoreByBackupId(long backupId, int batchsize, long lastEntryId, out IList<long> attributeOnlyEntryIds)
		{
			object[] list = new object[4];
			IList<Entry> restoreItems = new List<Entry>();
			IList<Attribute> attributes = new List<Attribute>();
			IList<AttributeValue> attributeValues = new List<AttributeValue>();
			attributeOnlyEntryIds = new List<long>();

			list[0] = restoreItems;
			list[1] = attributes;
			list[2] = attributeValues;
			list[3] = attributeOnlyEntryIds;

			// The loading flag is true here so FillEntity does not query attributes per entry; the
			// second and third result sets already carry them.
			list = (object[])MsSqlHelper.ExecuteReaderListSPMultiple("GetEntriesForRestoreByBackupId", new MsSqlHelper.AddEntityCallBack[] { AddEntity, AttributeDAO.AddEntity, AttributeValueDAO.AddEntity, AddEntityId }, list, true, "@backupId", backupId, "@batchsize", batchsize, "@lastEntryId", lastEntryId);

			// Walks backward so RemoveAt does not shift items still to be visited, and inserts at
			// index 0 so the original order survives: values v1 and v2 of attribute 7 are met as
			// v2 then v1, which leaves [v1, v2]. Values that match no attribute stay in this local
			// list and are dropped.
			for (int i = attributeValues.Count - 1; i >= 0; i--) {
				AttributeValue attributeValue = attributeValues[i];
				for (int m = attributes.Count - 1; m >= 0; m--) {
					Attribute attribute = attributes[m];
					if (attribute.Id == attributeValue.AttributeId) {
						attribute.Values.Insert(0, attributeValue);
						attributeValues.RemoveAt(i);
						break;
					}
				}
			}

			// Same pattern one level up: each attribute, already holding its values, is moved onto
			// the entry whose Id equals its EntryId, and attributes whose entry is not in this
			// batch are not returned.
			for (int i = attributes.Count - 1; i >= 0; i--) {
				Attribute attribute = attributes[i];
				for (int m = restoreItems.Count - 1; m >= 0; m--) {
					Entry restoreItem = restoreItems[m];
					if (restoreItem.Id == attribute.EntryId) {
						restoreItem.Attributes.Insert(0, attribute);
						attributes.RemoveAt(i);
						break;
					}
				}
			}

			return (IList<Entry>)list[0];
		}
	}
}
