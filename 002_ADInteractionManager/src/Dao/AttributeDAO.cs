/*
 * Maps rows of the t_attributes table to Attribute objects and back, for one entry at a time or by
 * id or name. Reads go through MsSqlHelper with one of two callbacks: FillEntity builds a single
 * Attribute from the current row, and AddEntity appends such an Attribute to the list handed in,
 * so list queries return that list filled. Both carry the lazyLoad flag from the constructor, and
 * when it is false each Attribute read also loads its values through the attribute value DAO.
 * Writes use plain update or insert SQL or the SaveAttribute stored procedure. The filter-backup
 * setters change f_filter_backup for one attribute or for a whole backup.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ADInteractionManager.ActiveDirectory;
using ADInteractionManager.MsSql;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.Dao
{
	public class AttributeDAO : BaseDAO<Attribute>
	{
		public static string TableName
		{
			get
			{
				return "t_attributes";
			}
		}
		/// <summary>
		/// Delegates built once per instance from the static FillEntity and AddEntity, so every
		/// query of this DAO hands the same callbacks to MsSqlHelper.
		/// </summary>
		MsSqlHelper.FillEntityCallBack fillEntity = new MsSqlHelper.FillEntityCallBack(FillEntity);
		MsSqlHelper.AddEntityCallBack addEntity = new MsSqlHelper.AddEntityCallBack(AddEntity);

		public AttributeDAO(bool lazyLoad)
			: base(lazyLoad)
		{
		}

		/// <summary>
		/// lazyLoad is passed as the extra argument that FillEntity casts to bool, and the helper's
		/// result is cast straight to Attribute.
		/// </summary>
		public Attribute GetById(long id)
		{
			return (Attribute)MsSqlHelper.ExecuteReader(
					"select * from " + TableName + " where f_attribute_id=@f_attribute_id",
					fillEntity, lazyLoad, new object[] { "@f_attribute_id", id });
		}

		public override Attribute RetrieveById(long id)
		{
			return GetById(id);
		}

		/// <summary>
		/// Listing all attributes is not offered, so callers must go through an entry, an id or a
		/// name.
		/// </summary>
		public override IList<Attribute> RetrieveAll()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// With filtered false it reads every attribute row of the entry. With filtered true it
		/// inner-joins the filter data table on f_attribute_id, so only attributes with at least
		/// one filter data row are kept, and distinct collapses the copies that several filter rows
		/// per attribute would produce. entry must not be null, since entry.Id is read.
		/// </summary>
		protected IList<Attribute> retrieveByEntry(Entry entry, bool filtered)
		{
			// The empty list is the object AddEntity appends to; the assignment then takes
			// whatever ExecuteReaderList returns.
			IList<Attribute> attributes = new List<Attribute>();

			attributes = (IList<Attribute>)MsSqlHelper.ExecuteReaderList(!filtered ?
				"select * from " + TableName + " where f_entry_id=@f_entry_id"
				:
				"select distinct  " + TableName + ".f_attribute_id, " + TableName + ".f_name, " + TableName + ".f_entry_id, " + TableName + ".f_filter_backup from " + TableName + " inner join " + FilterDataDAO.TableName + " on " + TableName + ".f_attribute_id=" + FilterDataDAO.TableName + ".f_attribute_id where " + TableName + ".f_entry_id=@f_entry_id",
				addEntity, attributes, lazyLoad, new object[] { "@f_entry_id", entry.Id });

			return attributes;
		}

		public IList<Attribute> RetrieveByEntry(Entry entry)
		{
			return retrieveByEntry(entry, false);
		}

		public IList<Attribute> RetrieveByEntryFilter(Entry entry)
		{
			return retrieveByEntry(entry, true);
		}

		/// <summary>
		/// The where clause tests the restore item attribute table's f_entry_id, not
		/// t_attributes.f_entry_id, so an attribute is returned when a restore item of this entry
		/// refers to it through the join on f_attribute_id.
		/// </summary>
		public IList<Attribute> RetrieveByEntryForRestore(Entry entry)
		{
			IList<Attribute> attributes = new List<Attribute>();

			attributes = (IList<Attribute>)MsSqlHelper.ExecuteReaderList(
				"select distinct  " + TableName + ".f_attribute_id, " + TableName + ".f_name, " + TableName + ".f_entry_id, " + TableName + ".f_filter_backup from " + TableName + " inner join " + RestoreItemAttributeDAO.TableName + " on " + TableName + ".f_attribute_id=" + RestoreItemAttributeDAO.TableName + ".f_attribute_id where " + RestoreItemAttributeDAO.TableName + ".f_entry_id=@f_entry_id",
				addEntity, attributes, lazyLoad, new object[] { "@f_entry_id", entry.Id });
			return attributes;
		}
		/// <summary>
		/// Leaves out attributes whose f_filter_backup text equals the string form of a
		/// FilterBackup of type None.
		/// </summary>
		public IList<Attribute> RetrieveByEntryCompare(Entry entry)
		{
			IList<Attribute> attributes = new List<Attribute>();

			attributes = (IList<Attribute>)MsSqlHelper.ExecuteReaderList(
					"select * from " + TableName + " where f_entry_id=@f_entry_id and not f_filter_backup=@f_filter_backup",
					addEntity, attributes, lazyLoad, new object[] { "@f_entry_id", entry.Id, "@f_filter_backup", new FilterBackup(FilterBackup.Type.None).ToString() });

			return attributes;
		}


		/// <summary>
		/// An Id above 0 updates the name and entry of the existing row. Otherwise it inserts with
		/// f_selectable and f_filter_backup both 0 and reads the new identity back through
		/// scope_identity. The update leaves f_filter_backup as it is, and within this class that
		/// column changes after insert only through FilterBackupSet1. Example: an entity with Id 0
		/// stored as identity 57 comes back with Id 57.
		/// </summary>
		public override Attribute SaveOrUpdate(Attribute entity)
		{
			string sqlStr;

			if (entity.Id > 0)
			{
				sqlStr = "update " + TableName + " set f_name=@f_name,f_entry_id=@f_entry_id where f_attribute_id=@f_attribute_id";
			}
			else
			{
				sqlStr = "insert into " + TableName + " (f_name, f_entry_id, f_selectable, f_filter_backup) values(@f_name, @f_entry_id, 0, 0);select cast(scope_identity() as int)";
			}

			if (entity.Id > 0)
			{
				MsSqlHelper.ExecuteNonQuery(sqlStr,
					"@f_attribute_id", (long)entity.Id,
					"@f_name", (string)entity.Name,
					"@f_entry_id", (long)entity.EntryId);
			}
			else
			{
				
				long newId = Convert.ToInt64(MsSqlHelper.ExecuteScalar(sqlStr,
					"@f_name", (string)entity.Name,
					"@f_entry_id", (long)entity.EntryId));
				// Id stays unchanged when the scalar comes back as 0 or less.
				if (newId > 0)
				{
					entity.Id = newId;
				}

			}

			return entity;
		}

		/// <summary>
		/// Stores the attribute and one value in a single stored procedure call. entity.Id is sent
		/// whatever its value, including 0 for an attribute not yet saved, and attrVal must not be
		/// null because its Value is marshalled first.
		/// </summary>
		public Attribute SaveOrUpdate(Attribute entity, AttributeValue attrVal)
		{
			string spName = "SaveAttribute";
			// The value is marshalled and stored with the attribute, its data and its type.
			ObjectMarshaller.MarshallingData md = ObjectMarshaller.MarshalValue(attrVal.Value);

			long newId = Convert.ToInt64(MsSqlHelper.ExecuteScalarSP(spName,
					"@f_attribute_id", (long)entity.Id,
					"@f_name", (string)entity.Name,
					"@f_entry_id", (long)entity.EntryId,
					"@f_value", md.Data,
					"@f_value_type", md.AdsType));

			// The new id is the attribute's; the value belongs to that attribute.
			if (newId > 0)
			{
				entity.Id = newId;
				attrVal.AttributeId = newId;
			}

			return entity;
		}

		public override void Delete(Attribute entity)
		{
			MsSqlHelper.ExecuteNonQuery(
				"delete from " + TableName + " where f_attribute_id = @f_attribute_id",
				"@f_attribute_id", (long)entity.Id);
		}

		public Attribute RetrieveByName(Entry entry, string name)
		{
			return (Attribute)MsSqlHelper.ExecuteReader(
				"select * from " + TableName + " where f_name=@f_name and f_entry_id=@f_entry_id",
				fillEntity, lazyLoad, new object[] { "@f_name", name, "@f_entry_id", entry.Id });
		}

		/// <summary>
		/// A non-null backup takes precedence: the update joins t_entries and sets the column on
		/// every attribute whose entry has that f_backup_id. Otherwise a non-null attribute limits
		/// the update to that one row. With both null the statement has no where clause and sets
		/// f_filter_backup on every row of the table.
		/// </summary>
		public void FilterBackupSet1(BackupData backup, Attribute attribute, FilterBackup filterBackup)
		{
			string sqlStr = "update " + TableName + " set f_filter_backup = @f_filter_backup";
			if (backup != null)
			{
				sqlStr += " from t_entries where " + TableName + ".f_entry_id = t_entries.f_entry_id and f_backup_id=" + backup.Id;
			}
			else if (attribute != null)
			{
				sqlStr += " where f_attribute_id = " + attribute.Id;
			}
			MsSqlHelper.ExecuteNonQuery(sqlStr, "@f_filter_backup", filterBackup.ToString());
		}

		/// <summary>
		/// Passes only the attribute, so the single-row branch of FilterBackupSet1 applies.
		/// </summary>
		public void FilterBackupSet(Attribute attribute, FilterBackup filterBackup)
		{
			FilterBackupSet1(null, attribute, filterBackup);
		}
		/// <summary>
		/// Passes only the backup, so every attribute of that backup's entries is updated.
		/// </summary>
		public void FilterBackupSetByBackupId(BackupData backup, FilterBackup filterBackup)
		{
			FilterBackupSet1(backup, null, filterBackup);
		}

		/// <summary>
		/// Reads the current row only, so the caller must already have advanced the reader. p is
		/// cast to bool and must be the boxed lazyLoad flag. When it is false, RetrieveByAttribute
		/// is called once for each attribute row built.
		/// </summary>
		public static object FillEntity(SqlDataReader rdr, Object p)
		{
			bool lazyLoad = (bool)p;

			Attribute attribute = new Attribute();
			attribute.Id = Convert.ToInt32(rdr["f_attribute_id"]);
			attribute.Name = rdr["f_name"].ToString();
			attribute.EntryId = Convert.ToInt64(rdr["f_entry_id"]);
			// Convert.ToInt32 needs the stored f_filter_backup to be a number or numeric text.
			attribute.FilterBackup = Convert.ToInt32(rdr["f_filter_backup"]);

			if (!lazyLoad)
			{
				attribute.Values = DAOFactory.Instance.AttributeValueDao.RetrieveByAttribute(attribute);
			}

			return attribute;
		}

		/// <summary>
		/// Instance form required by BaseDAO, which supplies this DAO's own lazyLoad flag to the
		/// static reader.
		/// </summary>
		override public Attribute FillEntity(SqlDataReader rdr)
		{
			return (Attribute)FillEntity(rdr, lazyLoad);
		}

		/// <summary>
		/// List callback: o is the list given to ExecuteReaderList, and each call adds one row's
		/// Attribute and returns that same list.
		/// </summary>
		public static object AddEntity(Object o, SqlDataReader rdr, object p)
		{
			var list = (IList<Attribute>)o;
			Attribute attribute = (Attribute)FillEntity(rdr, p);
			list.Add(attribute);
			return list;
		}
	}
}
