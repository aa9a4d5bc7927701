/*
 * Restores Active Directory objects from stored backup data, either one deleted object at a time
 * or a whole backup in batches. DoWork revives a single tombstoned object through TombstoneManager
 * and, when asked, reapplies its latest backed-up attributes through RestoreEntry and
 * RestorAttribute, which use the branch1 account. DoWork(long, bool) hands off to DoWorkNew, which
 * flags the backup as restoring, prepares RestoreItem rows in the database, and lets
 * StartEntryRestore open or create each entry and write its attributes through
 * directoryRestoreAttribute and SetAttribute with the branch account. Cancel sets a flag that the
 * loops check between items, and progress is kept in the WorkerState returned by State. Further
 * helpers plan items in memory, giving parents and linked entries earlier pass numbers than the
 * items that need them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Text;
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADInteractionManager.Dao;
using ADInteractionManager.ActiveDirectory;
using System.DirectoryServices;
using ADInteractionFacade.ModelNew;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.Workers
{
	/// <summary>
	/// Built with the hosting ServiceBase, which goes to BaseWorker. The constructor and the entry
	/// method chosen decide which fields are filled: the single-entry revive fields, or the batch
	/// context that DoWorkNew loads.
	/// </summary>
	class RestoringWorker : BaseWorker

	{
		/// <summary>
		/// Domain handed to Gpos.CreateGPO and to ProcessDeletedEntry; only the seven-argument
		/// constructor sets it, so with the other constructors it stays an empty string.
		/// </summary>
		private string DomainName = string.Empty;
		/// <summary>
		/// DN or path of the object to revive; DoWork does nothing while it is null, which is the
		/// case with the ServiceBase-only constructor.
		/// </summary>
		private readonly string deletedEntry;
		/// <summary>
		/// Passed with username and password to TombstoneManager for the tombstone search and the
		/// revive.
		/// </summary>
		private string Name;
		private readonly string username;
		private readonly string password;
		/// <summary>
		/// When true, a successful revive is followed by reapplying the newest backed-up copy of
		/// the entry; when false, only the revive happens.
		/// </summary>
		private bool lastest;
		/// <summary>
		/// Zero selects the tombstone path in ProcessDeletedEntry; any other value restores that
		/// backup's copy of the entry instead.
		/// </summary>
		private long backupId;
		/// <summary>
		/// Only Cancel sets this flag and nothing in this class clears it, so once set every later
		/// loop in this worker stops at its next check.
		/// </summary>
		private Boolean canceled;
		/// <summary>
		/// Progress snapshot (counts, last item, status, times) updated while a restore runs and
		/// read through State.
		/// </summary>
		private WorkerState state = new WorkerState();

		/// <summary>
		/// In-memory restore plan, one RestoreItem per entry; the items* helpers search it linearly
		/// by entry id, and itemsAdd keeps state.ItemsTotalCount equal to its size.
		/// </summary>
		private IList<RestoreItem> items;
		/// <summary>
		/// Dependency edges as from/to entry id pairs; compileLinks gives the "from" item a later
		/// pass than the "to" item, so the target is restored first.
		/// </summary>
		private IList<RestoreItemLink> itemLinks;
		private IList<RestoreItemGuid> itemGuids;
		/// <summary>
		/// Branch of the backup being restored, loaded by DoWorkNew; its URL and account are used
		/// by every directory* helper, directoryRestoreAttribute and fnClearAttributes, so it must
		/// be set before any of them run.
		/// </summary>
		private Branch branch = null;
		/// <summary>
		/// Branch of the entry handled by RestoreEntry; RestorAttribute takes its account for moves
		/// and its URL for memberOf, so RestoreEntry loads it before the attribute loop.
		/// </summary>
		private Branch branch1 = null;
		/// <summary>
		/// Filter handed to RestoreItem.SetAttribute when itemsAddEntry offers each attribute of a
		/// planned entry.
		/// </summary>
		private FilterManager filterRestore = null;
		/// <summary>
		/// Filter for attributes whose values point at other entries the planned item depends on;
		/// used by itemGetLinkToEntries.
		/// </summary>
		private FilterManager filterLinkTo = null;
		private FilterManager filterLinkFrom = null;
		/// <summary>
		/// Largest pass number recorded by compileSetMinMaxPass; restoreEntries walks passes 0
		/// through this value.
		/// </summary>
		private int maxPass = 0;
		#region Constructors

		/// <summary>
		/// Leaves every restore setting at its default, so DoWork has nothing to do; only the batch
		/// methods that take a backup id are useful with this instance.
		/// </summary>
		public RestoringWorker(ServiceBase parent) :

				  base(parent)
		{

		}
		public RestoringWorker(ServiceBase parent, string deletedEntry, string name, string username, string password, bool lastest, string domainName)
				  :
				  base(parent)
		{
			this.deletedEntry = deletedEntry;
			this.username = username;
			this.password = password;
			this.lastest = lastest;
			this.Name = name;
			this.DomainName = domainName;
		}

		/// <summary>
		/// Same as the seven-argument form except DomainName, which keeps its empty-string initial
		/// value.
		/// </summary>
		public RestoringWorker(ServiceBase parent, string deletedEntry, string name, string username, string password, bool lastest)
				  :
				  base(parent)
		{
			this.deletedEntry = deletedEntry;
			this.username = username;
			this.password = password;
			this.lastest = lastest;
			this.Name = name;
		}


		/// <summary>
		/// Backup path: username, password and Name stay null, so ProcessDeletedEntry takes the
		/// account from the entry's branch instead.
		/// </summary>
		public RestoringWorker(ServiceBase parent, string deletedEntry, long backupId)
				  :
				  base(parent)
		{
			this.deletedEntry = deletedEntry;
			this.backupId = backupId;
		}
		#endregion
		#region RestoreProcess

		/// <summary>
		/// Writes at index 0: for a present attribute the first value is overwritten, or removed
		/// when val is null or empty.
		/// </summary>
		private static void SetAttribute(DirectoryEntry entry, string attributeName, object val)
		{
			SetAttribute(entry, attributeName, 0, val);
		}



		/// <summary>
		/// Casts the ADSI object behind the entry to the Terminal Services user extension
		/// interface; an object that does not implement it makes the cast throw, which
		/// SetAttribute's handler logs.
		/// </summary>
		private static TSUSEREXLib.IADsTSUserEx TerminalUser(DirectoryEntry entry)
		{
			return (TSUSEREXLib.IADsTSUserEx)entry.NativeObject;
		}

		/// <summary>
		/// Terminal Services settings go through the COM interface and are committed at once, with
		/// integer settings converted by Convert.ToInt32. Every other name edits the cached
		/// property collection only; the caller must commit. Any exception is logged and swallowed,
		/// so callers cannot tell whether the write took effect.
		/// </summary>
		private static void SetAttribute(DirectoryEntry entry, string attributeName, int idx, object val)
		{
			try
			{
				switch (attributeName)
				{
					case "TerminalServicesProfilePath":
						TerminalUser(entry).TerminalServicesProfilePath = val.ToString();
						entry.CommitChanges();
						break;
					case "TerminalServicesHomeDrive":
						TerminalUser(entry).TerminalServicesHomeDrive = val.ToString();
						entry.CommitChanges();
						break;
					case "TerminalServicesHomeDirectory":
						TerminalUser(entry).TerminalServicesHomeDirectory = val.ToString();
						entry.CommitChanges();
						break;
					case "AllowLogon":
						TerminalUser(entry).AllowLogon = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "TerminalServicesInitialProgram":
						TerminalUser(entry).TerminalServicesInitialProgram = val.ToString();
						entry.CommitChanges();
						break;
					case "TerminalServicesWorkDirectory":
						TerminalUser(entry).TerminalServicesWorkDirectory = val.ToString();
						entry.CommitChanges();
						break;
					case "ConnectClientDrivesAtLogon":
						TerminalUser(entry).ConnectClientDrivesAtLogon = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "ConnectClientPrintersAtLogon":
						TerminalUser(entry).ConnectClientPrintersAtLogon = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "DefaultToMainPrinter":
						TerminalUser(entry).DefaultToMainPrinter = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "MaxDisconnectionTime":
						TerminalUser(entry).MaxDisconnectionTime = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "MaxConnectionTime":
						TerminalUser(entry).MaxConnectionTime = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "MaxIdleTime":
						TerminalUser(entry).MaxIdleTime = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "BrokenConnectionAction":
						TerminalUser(entry).BrokenConnectionAction = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "ReconnectionAction":
						TerminalUser(entry).ReconnectionAction = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					case "EnableRemoteControl":
						TerminalUser(entry).EnableRemoteControl = Convert.ToInt32(val);
						entry.CommitChanges();
						break;
					default:
						if (entry.Properties.Contains(attributeName))
						{
							// A null or empty value clears the value at idx; an idx that is
							// negative or past the end makes RemoveAt throw, which ends up in the
							// log only.
							if (val == null || val.ToString() == string.Empty)
							{
								entry.Properties[attributeName].RemoveAt(idx);
							}
							else if (idx >= 0 && idx < entry.Properties[attributeName].Count)
							{
								//This case handles the following scenario. 
								//Assume one entry moved to another container first.
								//Since the Move operation commits changes, value distinguishedName is verified before the MoveTo proc
								//In this case, another attribute memberOf is appended to the Properties[attributeName] collection, once on Move,
								//And again once the whole entry is restored.
								//Thus, existing attribute values are overwritten.
								entry.Properties[attributeName][idx] = val;
							}
							else
							{
								// An idx outside the current values appends. Callers pass 0, 1, 2
								// and so on per value, so with two values present and three to
								// restore, the first two are overwritten and the third is
								// appended; -1 always appends.
								entry.Properties[attributeName].Add(val);
							}
						}
						else if (val != null && val.ToString() != string.Empty)
						{
							// The attribute has no values in the cache yet, so the first non-empty
							// value creates it; null or empty values are skipped.
							entry.Properties[attributeName].Add(val);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
			}
		}




		/// <summary>
		/// Only the single-object revive path; the batch restore runs through DoWork(long, bool).
		/// </summary>
		public override void DoWork()
		{
			if (deletedEntry != null)
				ProcessDeletedEntry(this.deletedEntry, this.DomainName);
		}

		/// <summary>
		/// If no tombstone is found or the revive fails, the input DN is returned unchanged.
		/// </summary>
		public string RestoreDeletedEntry(string deletedEntry, string DomainName)
		{
			// The search and revive use the Name, username and password fields, not the branch
			// account.
			var resultTomebstone = TombstoneManager.FindTombstone(deletedEntry, this.Name, this.username, this.password);
			if (resultTomebstone != null)
			{
				try
				{
					// The revive call gets the path of the found tombstone, and the path it
					// returns is what this method gives back.
					deletedEntry = resultTomebstone.GetDirectoryEntry().Path;
					deletedEntry = TombstoneManager.RestoreEntry(deletedEntry, Name, username, password, DomainName);
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
				}
			}
			return deletedEntry;
		}

		/// <summary>
		/// Single-entry counterpart of directoryRestoreAttribute. It uses branch1, reloads the
		/// whole property cache for each value, and logs errors per value and carries on instead of
		/// throwing; objectClass is never written.
		/// </summary>
		public void RestorAttribute(DirectoryEntry domainEntry, DirectoryEntry dirEntry, Attribute attr)
		{
			try
			{

				if (attr.Name == "objectClass")
				{
					return;
				}

				int valCount = 0;
				foreach (AttributeValue val in attr.Values)
				{
					// Each stored value is a string tagged with its ADS type; ObjectMarshaller
					// turns the pair back into a directory value.
					var md = new ObjectMarshaller.MarshallingData();
					md.AdsType = val.Type;
					md.Data = (string)(val.Value);

					object v = ObjectMarshaller.UnmarshalValue(md);
					// Reloading before each value lets the comparisons below see what earlier
					// commits (renames, moves, value writes) changed.
					dirEntry.RefreshCache();
					bool continueFlag = true;

					#region add attributes as events

					try
					{
						if (attr.Name.ToLower() == "distinguishedname")
						{
							String distinguishedName = v.ToString();
							// Escaped commas are shielded before splitting so the first RDN stays
							// whole: "CN=Smith\, Ann,OU=Sales,DC=x" becomes "CN=Smith\2C Ann",
							// then "CN=Smith\, Ann" after the swap back.
							string cn = distinguishedName.Replace("\\,", "\\2C").Split(',')[0].Replace("\\2C", "\\,");
							if (cn.Contains("\\0ACNF:"))
							{
								cn = cn.Substring(0, cn.IndexOf("\\0ACNF:"));
							}
							// Nothing is done when the live DN already equals the backed-up one,
							// ignoring case.
							if (!dirEntry.Properties[attr.Name].Value.ToString().Equals(distinguishedName, StringComparison.CurrentCultureIgnoreCase))
							{
								var parentEntry = getEntryParentById(attr.EntryId);
								// When the backed-up parent path ends with "/" plus the current
								// parent's DN, the object is still in the right container and only
								// needs a rename; otherwise it is moved under the backed-up
								// parent, opened by GUID, and renamed in the same step when the
								// RDN differs.
								if (parentEntry.DN.EndsWith("/" + dirEntry.Parent.Properties[attr.Name].Value.ToString(), StringComparison.CurrentCultureIgnoreCase))
								{
									dirEntry.Rename(cn);
								}
								else
								{
									DirectoryEntry ReadEntry = OpenDirEntry(parentEntry, branch1.UserName, branch1.Password);
									ReadEntry.RefreshCache();
									if (dirEntry.Name.Equals(cn, StringComparison.CurrentCultureIgnoreCase))
										dirEntry.MoveTo(ReadEntry);
									else
										dirEntry.MoveTo(ReadEntry, cn);
								}
								dirEntry.CommitChanges();
							}

							// The DN is applied by renaming or moving, never written as a plain
							// value.
							continueFlag = false;
						}

						if (attr.Name.ToLower() == "cn")
						{
							// Commas in the value are escaped so the RDN stays one component:
							// "Smith, Ann" gives "cn=Smith\, Ann". The cut below looks for a real
							// newline before "CNF:", unlike the escaped "\0A" text searched in
							// DNs.
							string newName = string.Format("cn={0}", v.ToString().Replace(",", "\\,"));
							if (newName.Contains("\nCNF:"))
							{
								newName = newName.Substring(0, newName.IndexOf("\nCNF:"));
							}
							if (!dirEntry.Name.Equals(newName, StringComparison.CurrentCultureIgnoreCase))
							{
								dirEntry.Rename(newName);
								dirEntry.CommitChanges();
							}

							continueFlag = false;
						}
						if (attr.Name.ToLower() == "name")
						{
							// The value is passed to Rename as is, with no "cn=" prefix added.
							string newName = v.ToString();
							if (newName.Contains("\nCNF:"))
							{
								newName = newName.Substring(0, newName.IndexOf("\nCNF:"));
							}
							if (!dirEntry.Properties[attr.Name].Value.ToString().Equals(newName, StringComparison.CurrentCultureIgnoreCase))
							{
								dirEntry.Rename(newName);
								dirEntry.CommitChanges();
							}

							continueFlag = false;
						}
						if (attr.Name.ToLower() == "member")
						{

							// A member value is written only when IsUserExist finds that DN in the
							// domain; members missing from the directory are skipped.
							continueFlag = IsUserExist(domainEntry, Convert.ToString(v));
						}

						if (attr.Name.ToLower() == "memberof")
						{
							continueFlag = false;
							DirectoryEntry ParentGroup = new DirectoryEntry(branch1.Url.Substring(0, branch1.Url.LastIndexOf("/") + 1) + Convert.ToString(v), branch1.UserName, branch1.Password);

							// The object's DN is taken from its path after the last slash and
							// appended to the group's member values with index -1.
							string mls = dirEntry.Path.Substring(dirEntry.Path.LastIndexOf("/") + 1);
							SetAttribute(ParentGroup, "member", -1, mls);
							ParentGroup.CommitChanges();
						}
						if (attr.Name.ToLower() == "accountexpires")
						{
							// This one stored value is swapped for "0" and unmarshalled again; any
							// other value is written as stored.
							if (md.Data == "9223372032559808511")
							{
								md.Data = "0";
							}
							v = ObjectMarshaller.UnmarshalValue(md);
						}




						if (continueFlag)
						{
							// Each value goes in at the next index and is committed at once, so a
							// later value that fails leaves the earlier ones in place.
							SetAttribute(dirEntry, attr.Name,valCount++, v);

              
              dirEntry.CommitChanges();

						}
					}
					catch (Exception ex)
					{
            Logger.LogException(ex);
          }

					#endregion
				}
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
			}
		}

		#endregion
		public DirectoryEntry OpenDirEntry(Entry entry, string userName, string password)
		{
			DirectoryEntry dirEntry = null;

			try
			{
				string containerPath = entry.DN.Substring(0, entry.DN.LastIndexOf('/'));
				dirEntry = new DirectoryEntry(string.Format("{0}/<GUID={1}>", containerPath, entry.ObjectGUID), userName, password);
				//////// force ADsPath to be up to date; otherwise - it will point to the deleted item
				dirEntry.RefreshCache(new[] { "objectGUID" });
				dirEntry.Path = string.Format("{0}/{1}", containerPath, dirEntry.Properties["distinguishedName"].Value);
			}
			catch (Exception)
			{
				//till we get backup db updated(or) some other scenario, we are forcefully checking and bypassing 
				//the "\0ACNF" issue
				if (entry.DN.Contains("\\0ACNF:"))
				{
					// Fallback bind by the stored DN after cutting from the "\0ACNF:" marker to
					// the next comma: "CN=Ann\0ACNF:x,OU=B" becomes "CN=Ann,OU=B". This changes
					// entry.DN on the caller's object, and a failure here propagates to the
					// caller.
					entry.DN = entry.DN.Substring(0, entry.DN.IndexOf("\\0ACNF:")) + entry.DN.Substring(entry.DN.IndexOf(',', entry.DN.IndexOf("\\0ACNF:")));
				}
				dirEntry = new DirectoryEntry(entry.DN, userName, password);
				dirEntry.RefreshCache(new[] { "objectGUID" });
			}
			// Any group policy container that opens also goes through Gpos.CreateGPO with the
			// DomainName field, including when the call is only an existence check.
			if (dirEntry.SchemaClassName.ToUpper() == "GROUPPOLICYCONTAINER")
			{
				Gpos gpos = new Gpos();
				gpos.CreateGPO(this.DomainName, entry);
			}
			return dirEntry;
																	}

		/// <summary>
		/// The first groupType value is set before the first commit; any other attribute of the
		/// entry is left to the later attribute restore.
		/// </summary>
		public DirectoryEntry CreateGroupEntry(string relDn, Entry entry, DirectoryEntry rootEntry)
		{
			DirectoryEntry curEntry;
			curEntry = rootEntry.Children.Add(relDn, entry.SchemaClassName);
			foreach (Attribute attr in entry.Attributes)
			{

				if (attr.Name.ToUpper() == "GROUPTYPE")
				{
					curEntry.Properties[attr.Name].Value = attr.Values[0].Value;
					break;
				}
			}
			curEntry.CommitChanges();
			return curEntry;
		}

		/// <summary>
		/// Same as CreateGroupEntry, but uNCName is the value set before the first commit.
		/// </summary>
		public DirectoryEntry CreateShareFolderEntry(string relDn, Entry entry, DirectoryEntry rootEntry)
		{
			DirectoryEntry curEntry;
			curEntry = rootEntry.Children.Add(relDn, entry.SchemaClassName);

			foreach (Attribute attr in entry.Attributes)
			{
				if (attr.Name.ToUpper() == "UNCNAME")
				{
					curEntry.Properties[attr.Name].Value = attr.Values[0].Value;
					break;
				}
			}
			curEntry.CommitChanges();
			return curEntry;
		}

		/// <summary>
		/// Creates the object under its backed-up parent DN, using the first RDN of the short DN
		/// with the same comma shielding and "\0ACNF:" cut as the attribute restore. Only
		/// class-specific required values are set here; the rest comes from the attribute restore.
		/// </summary>
		public DirectoryEntry CreateDirEntry(Entry entry, string userName, string password)
		{
			DirectoryEntry rootEntry = new DirectoryEntry(entry.ParentDN, userName, password);
			string cn = DnUtils.ExtractShortDn(entry.DN).Replace("\\,", "\\2C").Replace("//","").Split(',')[0].Replace("\\2C", "\\,");
			if (cn.Contains("\\0ACNF:"))
			{
				cn = cn.Substring(0, cn.IndexOf("\\0ACNF:"));
			}
			DirectoryEntry dirEntry = null;
			if (entry.SchemaClassName.ToUpper() == "GROUP")
			{
				dirEntry = this.CreateGroupEntry(cn, entry, rootEntry);
			}
			else if (entry.SchemaClassName.ToUpper() == "VOLUME")
			{
				dirEntry = this.CreateShareFolderEntry(cn, entry, rootEntry);
			}
			else if (entry.SchemaClassName.ToUpper() == "GROUPPOLICYCONTAINER")
			{
				// For group policy containers the GPO is set up through Gpos first, then the
				// directory object is added.
				Gpos gpos = new Gpos();
				gpos.CreateGPO(this.DomainName, entry);
				dirEntry = rootEntry.Children.Add(cn, entry.SchemaClassName);
				dirEntry.CommitChanges();
			}
			else
			{
				dirEntry = rootEntry.Children.Add(cn, entry.SchemaClassName);
				dirEntry.CommitChanges();
			}
			return dirEntry;
		}
		/// <summary>
		/// Returns null when both opening and creating fail; that failure is logged with the
		/// entry's DN, GUID, id and class.
		/// </summary>
		public DirectoryEntry OpenOrCreateDirEntry(Entry entry, string userName, string password)
		{
			DirectoryEntry dirEntry = null;
			try
			{
				try
				{
					dirEntry = OpenDirEntry(entry, userName, password);
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					dirEntry = this.CreateDirEntry(entry, userName, password);
				}
			}
			catch (Exception e)
			{
				Logger.LogMessage("Error creating entry Name: " + entry.DN + "  ObjectGUID: " + entry.ObjectGUID + "  EntryId: " + entry.Id + "  SchemaClassName: " + entry.SchemaClassName, System.Reflection.MethodBase.GetCurrentMethod());
				Logger.LogException(e);
			}
			return dirEntry;
		}
		/// <summary>
		/// Opens or creates the object with the given account, then loads branch1 and a domain root
		/// for member lookups, then replays every stored attribute in stored order. A null object
		/// skips the attributes, and a branch that cannot be loaded throws before any attribute is
		/// written.
		/// </summary>
		public override void RestoreEntry(Entry entry, string userName, string password)
		{
			Logger.LogMessage("Restoring entry Name: " + entry.DN + "  ObjectGUID: " + entry.ObjectGUID + "  EntryId: " + entry.Id + "  SchemaClassName: " + entry.SchemaClassName, System.Reflection.MethodBase.GetCurrentMethod());
			DirectoryEntry dirEntry = OpenOrCreateDirEntry(entry, userName, password);
			branch1 = DAOFactory.LazyInstance.BranchDao.RetrieveById(entry.BranchId);
			DirectoryEntry domainEntry = new DirectoryEntry(branch1.Url,branch1.UserName, branch1.Password);
      if (dirEntry != null)
      {
        foreach (Attribute attr in entry.Attributes)
        {
          this.RestorAttribute(domainEntry, dirEntry, attr);
        }
      }
		}
		public void ProcessDeletedEntry(string deletedEntry, string DomainName)
		{
			Entry entry = null;
			// Without a backup id, the object is revived from tombstone; with lastest false, or when
			// no tombstone was revived, no attributes are restored. With a backup id, the entry of
			// that backup is restored (opened or created) with its branch's account.
			if (this.backupId == 0)
			{
				// RestoreDeletedEntry hands back its input when no tombstone is found, so
				// comparing with the original shows whether a revive took place.
				string tombstone = deletedEntry;
				deletedEntry = this.RestoreDeletedEntry(deletedEntry, DomainName);
				if (this.lastest && deletedEntry != tombstone)
				{
					// The newest backed-up copy is looked up by the revived path, not by the
					// caller's DN.
					entry = DAOFactory.Instance.EntryDao.SearchLatestByDn(deletedEntry);
					if (entry != null)
					{
						this.RestoreEntry(entry, this.username, this.password);
					}
				}
			}
			else
			{
				entry = DAOFactory.Instance.EntryDao.SearchByDn(deletedEntry, this.backupId);
				if (entry != null)
				{
					// The branch account of the backup is used because this constructor leaves
					// username and password null.
					Branch entryBranch = DAOFactory.LazyInstance.BranchDao.RetrieveById(entry.BranchId);
					this.RestoreEntry(entry, entryBranch.UserName, entryBranch.Password);
				}
			}
		}
		public Boolean DoWorkNew(long backupId, bool isRestoreAll)
		{
			var result = false;
			try
			{
				Logger.LogMessage("Started Restore process for backup Id: " + backupId, System.Reflection.MethodBase.GetCurrentMethod());
				if (backupId == 0)
				{
					// A zero id is replaced by whatever backup the restore item store reports.
					backupId = getBackUpID();
				}
				BackupData backupData = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
				// The backup is flagged as restoring before any work; the finally block below
				// clears the flags whether the restore succeeds or fails.
				backupData.IsComplete = false;
				backupData.IsRestoring = true;
				DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(backupData);
				// Loading branch here is what lets the directory helpers used in the steps below
				// bind with the branch account.
				branch = DAOFactory.LazyInstance.BranchDao.RetrieveById(backupData.BranchId);
				state.DomainName = this.branch.DomainName;
				state.BackupId = backupData.Id;
				state.StartTime = DateTime.Now;
				state.Status = WorkerState.WorkerStatus.PROCESSING;
				try
				{
					// The database preparation runs before the restore: parent links are updated,
					// missing parents are added and items are ordered, and the item count
					// StartEntryRestore reports comes from the table these calls fill.
					DAOFactory.LazyInstance.RestoreItemDao.UpdateRestoreItemsParentByBackupId(backupId);

					IncludeRestoreItemParentsByBackupId(backupId);
					StartEntryRestore(backupId, isRestoreAll);
					// Restore work tables are emptied only when the restore ends without an error,
					// stopped or not. After a failure they stay for inspection or a retry.
					DAOFactory.LazyInstance.RestoreItemAttributeDao.DeleteAll();
					DAOFactory.LazyInstance.RestoreItemDao.DeleteAll();
					// A restore stopped by Cancel ends as canceled, otherwise as ready; the
					// per-entry result of StartEntryRestore does not change the status.
					state.Status = canceled ? WorkerState.WorkerStatus.CANCELED : WorkerState.WorkerStatus.READY;
					state.StopTime = DateTime.Now;


				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					result = false;
					state.Status = WorkerState.WorkerStatus.FAILED;
				}
				finally
				{
					backupData.IsComplete = true;
					backupData.IsRestoring = false;
					DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(backupData);
				}

			}
			catch (ADException e)
			{
				Logger.LogException(e);
			}
			catch (Exception e)
			{
				Logger.LogException(e);
				state.Status = WorkerState.WorkerStatus.FAILED;
			}
			return result;
		}

		/// <summary>
		/// This method adds the Requried parents on the RestorItem table.
		/// This method is created for the CFWs.
		/// </summary>
		/// <param name="backupId">Backup to be processed</param>
		private void IncludeRestoreItemParentsByBackupId(long backupId)
		{
			// Parent entries the database reports for this backup are added as restore items only
			// when they cannot be opened in the directory. Opening needs the branch account, so
			// branch must be loaded first. The reorder call runs even when nothing was added.
			IList<Entry> parentsResults = DAOFactory.LazyInstance.EntryDao.RetrieveRestoreParentEntriesByBackupId(backupId);
			List<string> entryIds = new List<string>();
			foreach (Entry item in parentsResults)
			{
				if (!directoryIsContainsEntry(item))
				{
					entryIds.Add(item.Id.ToString());
				}
			}
			if (entryIds.Count > 0)
			{
				DAOFactory.LazyInstance.RestoreItemDao.AddRestoreItemsByEntryId(entryIds);
			}
			DAOFactory.LazyInstance.RestoreItemDao.UpdateRestoreItemOrderByBackupId(backupId);
		}

		/// <summary>
		/// This method adds the required group policy entries on the RestorItem table.
		/// This method is created for the CFWs.
		/// </summary>
		/// <param name="backupId">Backup to be processed</param>
		private void IncludeRestoreItemGPLinksByBackupId(long backupId)
		{
			// Same as the parent step but for group policy entries, and the reorder only runs when
			// at least one entry was added.
			IList<Entry> parentsResults = DAOFactory.LazyInstance.EntryDao.RetrieveRestoreGPEntriesByBackupId(backupId);
			List<string> entryIds = new List<string>();
			foreach (Entry item in parentsResults)
			{
				if (!directoryIsContainsEntry(item))
				{
					entryIds.Add(item.Id.ToString());
				}
			}
			if (entryIds.Count > 0)
			{
				DAOFactory.LazyInstance.RestoreItemDao.AddRestoreItemsByEntryId(entryIds);
				//This step is required to avoid retriving the CFW and its mem objects again. (and this was causing NONE/Null exception on AD Restore)
				DAOFactory.LazyInstance.RestoreItemDao.UpdateRestoreItemOrderByBackupId(backupId);
			}
		}

		protected bool StartEntryRestore(long backupId, bool isRestoreAll)
		{
			bool result = true;
			// Reading NativeObject forces the bind, so a bad branch URL or account fails here,
			// before the try, and reaches DoWorkNew's handler.
			DirectoryEntry domainEntry = new DirectoryEntry(branch.Url, branch.UserName, branch.Password);
			var domainNative = domainEntry.NativeObject;
			try
			{
				bool fetch = false;

				int batchSize = 1000;
				long lastProcessedEntryId = 0;
				// The total comes from the restore item table and is cast to int for the progress
				// state.
				long totalEntriesCount = DAOFactory.Instance.RestoreItemDao.GetRestoreItemTotalCount();
				state.ItemsTotalCount = (int)totalEntriesCount;
				do
				{
					StringBuilder entryLog = new StringBuilder();
					entryLog.Append("Fetching entries started." + System.Environment.NewLine);
					IList<long> ItemGUIDEntryIDs;
					// Keyset paging: each call asks for up to 1000 entries after the last
					// processed id. ItemGUIDEntryIDs comes back from the same call and decides
					// below which entries are cleared first.
					IList<Entry> entries = DAOFactory.Instance.EntryDao.RetrieveEntriesForRestoreByBackupId(backupId, batchSize, lastProcessedEntryId, out ItemGUIDEntryIDs);
					entryLog.Append("Fetching entries completed. Count: " + entries.Count + System.Environment.NewLine);
					foreach (Entry entry in entries)
					{
						if (canceled)
						{
							break;
						}
						entryLog.Append("Restoring Entry Name: " + entry.DN + " EntryId: " + entry.Id + "  ObjectGUID: " + entry.ObjectGUID + System.Environment.NewLine);
						string entryDn = entry.DN;
						state.ItemsCount = state.ItemsCount + 1;
						state.LastItem = entry.DN;
						state.LastItemTime = DateTime.Now;
						try
						{
							DirectoryEntry dirEntry = this.directoryOpenOrCreateEntry(entry);
							// allowedAttributesEffective is a constructed attribute listing what
							// the bound account may write on this object, so it has to be
							// requested by name.
							dirEntry.RefreshCache(new string[] { "allowedAttributesEffective" });
							PropertyValueCollection attributes = dirEntry.Properties["allowedAttributesEffective"];
							List<string> MultiValuedAttributes = new List<string>();
							foreach (var attribute in attributes)
							{
								MultiValuedAttributes.Add(attribute.ToString().ToLower());
							}
							// With isRestoreAll, entries whose id is not in ItemGUIDEntryIDs first
							// have the fixed list in ClearingAttributes cleared, so stale values
							// do not survive the restore.
							if (isRestoreAll && !ItemGUIDEntryIDs.Contains(entry.Id))
							{
								entryLog.Append("-Reset the rest of the attributes" + System.Environment.NewLine);
								this.fnClearAttributes(dirEntry);
							}
							foreach (ADInteractionFacade.Model.Attribute item in entry.Attributes)
							{
								// Only names the account may write are restored, plus memberOf,
								// which is written on the group objects rather than on this entry.
								if (MultiValuedAttributes.Exists(x => x.Equals(item.Name, StringComparison.CurrentCultureIgnoreCase)) ||
									item.Name.Equals("memberOf", StringComparison.CurrentCultureIgnoreCase))
								{
									try
									{
										directoryRestoreAttribute(domainEntry, dirEntry, item);
										entryLog.Append("-Attribute updated:Yes. Name:" + item.Name + System.Environment.NewLine);
									}
									catch (ADException ex)
									{
										// Reloading the failed attribute drops its uncommitted
										// cached change; the remaining attributes are still tried
										// and the result turns false.
										dirEntry.RefreshCache(new string[] { item.Name });
										entryLog.Append("-Attribute updated:No. Name:" + item.Name + " Reason: Error - " + ex.Message);
										result = false;
									}

								}
								else
								{
									entryLog.Append("-Attribute updated:No. Name:" + item.Name + " Reason: Attribute either Not Available or Not-Writeable" + System.Environment.NewLine);
								}
							}
						}
						catch (ADException ex)
						{
							entryLog.Append("Error while restoring entry:" + entryDn + " \nErrorMessage:" + ex.Message + System.Environment.NewLine);
							result = false;
						}
						catch (Exception ex)
						{
							entryLog.Append("Error while restoring entry:" + entryDn + " \nErrorMessage:" + ex.Message + System.Environment.NewLine);
							result = false;
						}
						// The id advances even after a failure, so a failing entry is not fetched
						// again and the next batch starts after it.
						lastProcessedEntryId = entry.Id;
					}
					if (entryLog.Length > 0)
					{
						// One log message is written per batch, holding every entry and attribute
						// line of that batch.
						Logger.LogMessage(entryLog.ToString());
					}
					// The loop ends on the first empty batch, or once the restore is stopped. One
					// extra fetch always confirms that the batch is empty.
					fetch = entries.Count > 0 && !canceled;
				}
				while (fetch);
			}
			catch (ADException ex)
			{
				Logger.LogException(ex);
				result = false;

			}
			return result;
		}

		#region Links

		public string EntryPath(string domainController, string groupMemeber)
		{
			return "LDAP://" + domainController + "/" + groupMemeber;
		}

		/// <summary>
		/// Fixed set of attributes fnClearAttributes resets; ArrayList.Contains compares names
		/// exactly, so a name must match the cached property name including case.
		/// </summary>
		public ArrayList ClearingAttributes()
		{
			ArrayList attrlist = new ArrayList();
			attrlist.Add("physicalDeliveryOfficeName");
			attrlist.Add("facsimileTelephoneNumber");
			attrlist.Add("postOfficeBox");
			attrlist.Add("department");
			attrlist.Add("countryCode");
			attrlist.Add("c");
			attrlist.Add("l");
			attrlist.Add("streetAddress");
			attrlist.Add("postalCode");
			attrlist.Add("displayName");
			attrlist.Add("co");
			attrlist.Add("memberOf");
			attrlist.Add("member");
			attrlist.Add("managedBy");
			attrlist.Add("company");
			attrlist.Add("otherHomePhone");
			attrlist.Add("scriptPath");
			attrlist.Add("profilePath");
			attrlist.Add("description");
			attrlist.Add("telephoneNumber");
			attrlist.Add("wWWHomePage");
			attrlist.Add("otherFacsimileTelephoneNumber");
			attrlist.Add("userPrincipalName");
			attrlist.Add("otherIpPhone");
			attrlist.Add("msNPAllowDialin");
			attrlist.Add("mail");
			attrlist.Add("mobile");
			attrlist.Add("otherMobile");
			attrlist.Add("ipPhone");
			attrlist.Add("homePhone");
			attrlist.Add("pager");
			attrlist.Add("sn");
			attrlist.Add("st");
			attrlist.Add("initials");
			attrlist.Add("otherPager");
			attrlist.Add("title");
			attrlist.Add("givenName");
			attrlist.Add("otherTelephone");
			attrlist.Add("url");
			attrlist.Add("accountExpires");
			attrlist.Add("location");
			attrlist.Add("street");
			attrlist.Add("info");
			attrlist.Add("msExchRequireAuthToSendTo");
			attrlist.Add("msExchALObjectVersion");
			attrlist.Add("msExchPoliciesIncluded");
			attrlist.Add("delivContLength");
			attrlist.Add("proxyAddresses");
			attrlist.Add("legacyExchangeDN");
			attrlist.Add("reportToOriginator");
			attrlist.Add("homeMTA");
			attrlist.Add("displayNamePrintable");
			attrlist.Add("reportToOwner");
			attrlist.Add("mailNickname");
			attrlist.Add("textEncodedORAddress");
			attrlist.Add("manager");

			return attrlist;
		}


		/// <summary>
		/// Only entries of the listed classes are cleared, and the class names are compared
		/// exactly. Values are cleared in the cache and committed once at the end; any failure is
		/// logged and swallowed, so the caller goes on restoring as if the clear worked.
		/// </summary>
		public void fnClearAttributes(DirectoryEntry deobj)
		{
			ArrayList attrlist = ClearingAttributes();
			try
			{
				DirectoryEntry deobjGroup = null;
				if (deobj.SchemaClassName == "user" || deobj.SchemaClassName == "computer" || deobj.SchemaClassName == "group" ||
					deobj.SchemaClassName == "organizationalUnit" || deobj.SchemaClassName == "volume" || deobj.SchemaClassName == "contact" ||
					deobj.SchemaClassName == "site")
				{
					deobj.RefreshCache();
					PropertyCollection userProps = deobj.Properties;
					foreach (string Attr in userProps.PropertyNames)
					{
						if (attrlist.Contains(Attr))
						{
							if (userProps[Attr].PropertyName == "c" || userProps[Attr].PropertyName == "countryCode" || userProps[Attr].PropertyName == "accountExpires")
							{
								// These three are set to 0 instead of being cleared.
								userProps[Attr].Value = 0;
							}
							else
							{
								if (userProps[Attr].PropertyName == "memberOf")
								{
									foreach (var group in userProps[Attr])
									{
										// Membership is removed from the group side by calling the
										// ADSI "remove" method on each group, bound on the branch
										// controller, with this object's path; memberOf itself is
										// never written.
										string method = "remove";
										var grpPath = group.ToString();
										deobjGroup = new DirectoryEntry(this.EntryPath(this.branch.DomainController, grpPath), this.branch.UserName, this.branch.Password);
										deobjGroup.Invoke(method, new object[] { deobj.Path });
										deobjGroup.CommitChanges();
									}
									continue;
								}
								userProps[Attr].Value = null;
							}
						}
					}
				}
				deobj.CommitChanges();
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
			}
		}
		#endregion
		public Boolean DoWork(long backupId, bool isRestoreAll)
		{
			return DoWorkNew(backupId, isRestoreAll);
		}

		/// <summary>
		/// Without update, maxPass is reset and every item gets its depth as pass: roots
		/// (ParentEntryId 0) pass 0, their children 1, and so on. With update, no item's pass is
		/// changed and only maxPass can grow.
		/// </summary>
		protected void compileEntries(bool update)
		{
			if (!update)
			{
				this.maxPass = 0;
			}
			this.compileProcessChildrens(0, update, 0);
		}

		/// <summary>
		/// The pass passed down is one more than the current item's. compileSetMinMaxPass also runs
		/// for calls that find no children, so with items at depths 0, 1 and 2 maxPass ends at 3.
		/// In update mode a sibling with a higher pass raises the value used for the siblings after
		/// it.
		/// </summary>
		protected void compileProcessChildrens(long parentEntryId, bool update, int pass)
		{
			IList<RestoreItem> childrens = itemsGetChildrens(parentEntryId);
			compileSetMinMaxPass(pass);
			foreach (RestoreItem item in childrens)
			{
				if (canceled)
				{
					return;
				}
				if (!update)
				{
					item.Pass = pass;
				}
				else
				{
					if (item.Pass > pass)
					{
						pass = item.Pass;
					}
				}
				compileProcessChildrens(item.EntryId, update, pass + 1);
			}
		}

		/// <summary>
		/// Keeps maxPass at the largest pass seen; smaller values are ignored.
		/// </summary>
		protected void compileSetMinMaxPass(int pass)
		{
			if (this.maxPass < pass)
			{
				this.maxPass = pass;
			}
		}

		/// <summary>
		/// Each link pushes its source past its target: target pass 2 and source pass 1 give the
		/// source pass 3. Links are checked once in list order, so a later raise is not passed on
		/// to links already handled.
		/// </summary>
		protected void compileLinks()
		{
			foreach (RestoreItemLink itemLink in itemLinks)
			{
				if (canceled)
				{
					return;
				}
				RestoreItem item1 = itemsGetByEntryId(itemLink.EntryFromId);
				RestoreItem item2 = itemsGetByEntryId(itemLink.EntryToId);
				if (item1.Pass <= item2.Pass)
				{
					item1.Pass = item2.Pass + 1;
					compileSetMinMaxPass(item1.Pass);
				}
			}
		}

		/// <summary>
		/// Restores pass by pass from 0 to maxPass, so lower passes (parents, link targets) go
		/// first. Each item's entry is opened or created, then each of its planned attributes is
		/// loaded by id and written. Failures are logged and make the result false without stopping
		/// the loop, while Cancel stops it.
		/// </summary>
		protected bool restoreEntries()
		{
			bool result = true;
			DirectoryEntry domainEntry = new DirectoryEntry(branch.Url, branch.UserName, branch.Password);
			var domainNative = domainEntry.NativeObject;
			int maxPass = this.maxPass;
			for (int pass = 0; pass <= maxPass; pass++)
			{
				int itemNum = 1;
				IList<RestoreItem> items = itemsGetByPass(pass);
				if (items.Count > 0)
				{
					if (canceled)
					{
						result = false;
						break;
					}
					logMessage("Backup #" + items[0].BackupId + " Pass #" + pass);
					foreach (RestoreItem item in items)
					{
						if (canceled)
						{
							result = false;
							break;
						}
						// Log numbering: the third item of a pass is "3. " and its second
						// attribute "3.2 ".
						string numStr = itemNum + ". ";
						string entryDn = "";
						try
						{
							int linkNum = 1;
							Entry entry = entryGetById(item.EntryId);
							entryDn = entry.DN;
							// The total is taken from the planned item list, not from the database
							// count that StartEntryRestore uses.
							state.ItemsTotalCount = this.items.Count;
							state.ItemsCount = state.ItemsCount + 1;
							state.LastItem = entry.DN;
							state.LastItemTime = DateTime.Now;
							logMessage(numStr + "Restore entry " + entry.ToDisplayString());
							DirectoryEntry dirEntry = directoryOpenOrCreateEntry(entry);
							foreach (RestoreItemAttribute itemAttribute in item.Attributes)
							{
								numStr = itemNum + "." + linkNum + " ";
								try
								{
									Attribute attribute = attributeGetById(itemAttribute.AttributeId);
									logMessage(numStr + " Restore attribute " + attribute.ToDisplayString(false));
									directoryRestoreAttribute(domainEntry, dirEntry, attribute);
								}
								catch (ADException ex)
								{
									Logger.LogException(ex);
									logMessage(numStr + ex.Message);
									result = false;
								}
								linkNum++;
							}
						}
						catch (ADException ex)
						{
							Logger.LogException(ex);
							logMessage(numStr + ex.Message);
							result = false;
						}
						catch (Exception ex)
						{
							Logger.LogMessage("Error while restoring entry:" + entryDn, System.Reflection.MethodBase.GetCurrentMethod());
							Logger.LogException(ex);
							logMessage(numStr + ex.Message);
							result = false;
						}
						itemNum++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Adds at most one missing parent per call and returns true when it did, so a caller must
		/// repeat it until it returns false. A parent is needed when the entry's backed-up parent
		/// is neither planned nor present in the directory.
		/// </summary>
		protected bool addParents()
		{
			bool result = false;
			foreach (RestoreItem item in items)
			{
				if (canceled)
				{
					result = false;
					break;
				}
				if (itemIsHasParent(item) && !itemsIsContainsParent(item) && !directoryIsContainsParent(item))
				{
					this.itemsAddParent(item);
					result = true;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Collects entries linked through the filterLinkTo and filterLinkFrom rules. The first
		/// linked entry that is neither planned nor in the directory is added and the method
		/// returns true at once, so a caller repeats it until false; a linked entry that is not
		/// added is recorded as an edge in itemLinks.
		/// </summary>
		protected bool addLinks()
		{
			bool result = false;
			foreach (RestoreItem item in items)
			{
				if (canceled)
				{
					result = false;
					break;
				}
				foreach (EntryLink entryLink in itemGetLinkToEntries(item))
				{
					if (canceled)
					{
						result = false;
						break;
					}
					if (isMustRestoreEntry(entryLink.Entry))
					{
						itemsAddLinkEntry(entryLink);
						return true;
					}
					else
					{
						// Outgoing link: this item depends on the linked one, which compileLinks
						// then places in an earlier pass.
						RestoreItem itemTo = itemsGetByEntryId(entryLink.Entry.Id);
						itemLinksSet(item, itemTo);
					}
				}
				foreach (EntryLink entryLink in itemGetLinkFromEntries(item))
				{
					if (canceled)
					{
						result = false;
						break;
					}
					if (isMustRestoreEntry(entryLink.Entry))
					{
						itemsAddLinkEntry(entryLink);
						return true;
					}
					else
					{
						// Incoming link: the linking entry depends on this item, so the edge runs
						// from it to this item.
						RestoreItem itemFrom = itemsGetByEntryId(entryLink.Entry.Id);
						itemLinksSet(itemFrom, item);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// True only when the entry is neither in the plan nor can be opened in the directory.
		/// </summary>
		protected bool isMustRestoreEntry(Entry entry)
		{
			if (itemsIsContainsEntry(entry))
			{
				return false;
			}
			if (directoryIsContainsEntry(entry))
			{
				return false;
			}
			return true;
		}

		protected RestoreItem itemsAddLinkEntry(EntryLink entryLink)
		{
			RestoreItem result;
			// The link filter's options decide whether the linked entry's children come along.
			if (entryLink.Options.IsRestoreChildrens)
			{
				result = itemsAddEntryWithChildrens(entryLink.Entry);
			}
			else
			{
				result = itemsAddEntry(entryLink.Entry);
			}
			return result;
		}

		/// <summary>
		/// The entry is added before its children and each child recurses the same way, so parents
		/// precede descendants in items.
		/// </summary>
		protected RestoreItem itemsAddEntryWithChildrens(Entry entry)
		{
			IList<Entry> childrens = DAOFactory.Instance.EntryDao.SearchAllChildren(entry);
			RestoreItem item = itemsAddEntry(entry);
			foreach (Entry entryChild in childrens)
			{
				if (canceled)
				{
					break;
				}
				itemsAddEntryWithChildrens(entryChild);
			}
			return item;
		}

		/// <summary>
		/// ParentEntryId is set only when the backed-up parent is also planned; otherwise it
		/// becomes 0 and the item is a root for compileEntries.
		/// </summary>
		protected void linkParents()
		{
			foreach (RestoreItem item in items)
				{
				if (canceled)
				{
					return;
				}
				item.ParentEntryId = 0;
				Entry parentEntry = getEntryParentById(item.EntryId);
				if (parentEntry != null)
				{
					if (itemsGetByEntryId(parentEntry.Id) != null)
					{
						item.ParentEntryId = parentEntry.Id;
					}
				}
			}
		}

		/// <summary>
		/// Keeps itemLinks free of duplicate from/to pairs.
		/// </summary>
		protected void itemLinksSet(RestoreItem itemFrom, RestoreItem itemTo)
		{
			if (!itemLinksIsContains(itemFrom, itemTo))
			{
				itemLinksAdd(itemFrom, itemTo);
			}
		}

		protected void itemLinksAdd(RestoreItem itemFrom, RestoreItem itemTo)
		{
			RestoreItemLink itemLink = new RestoreItemLink(itemFrom.EntryId, itemTo.EntryId);
			itemLinks.Add(itemLink);
		}


		protected bool itemLinksIsContains(RestoreItem itemFrom, RestoreItem itemTo)
		{
			foreach (RestoreItemLink itemLink in itemLinks)
			{
				if (itemLink.EntryFromId == itemFrom.EntryId && itemLink.EntryToId == itemTo.EntryId)
				{
					return true;
				}
			}
			return false;
		}

		protected IList<EntryLink> itemGetLinkFromEntries(RestoreItem item)
		{
			return itemGetLinks(filterLinkFrom, item);
		}

		protected IList<EntryLink> itemGetLinkToEntries(RestoreItem item)
		{
			return itemGetLinks(filterLinkTo, item);
		}

		/// <summary>
		/// Loads the entry and, for each attribute the filter matches on the entry's DN and
		/// attribute name and marks as an entry link, looks up every link value as a DN in the same
		/// backup. Values with no backed-up entry are logged and left out.
		/// </summary>
		protected IList<EntryLink> itemGetLinks(FilterManager filterManager, RestoreItem item)
		{
			IList<EntryLink> entryLinks = new List<EntryLink>();
			Entry entry = entryGetById(item.EntryId);

			FilterEntry filterEntry = new FilterEntry();
			FilterAttribute filterAttribute = new FilterAttribute();
			foreach (Attribute attribute in entry.Attributes)
			{
				if (filterManager.MatchEntry(entry.DN, attribute.Name, out filterEntry, out filterAttribute))
				{
					foreach (string valueLink in attribute.ExtractValueLink())
					{
						if (filterAttribute.IsEntryLink)
						{
							Entry entryLink = DAOFactory.LazyInstance.EntryDao.SearchByDn(valueLink, item.BackupId);
							if (entryLink != null)
							{
								entryLinks.Add(new EntryLink(entryLink, filterAttribute));
							}
							else
							{
								logMessage("Entry not found. Link=" + valueLink);
							}
						}
					}
				}
			}
			return entryLinks;
		}

		protected void itemAddAttribute(RestoreItem item, Entry entry, Attribute attribute)
		{
			item.SetAttribute(filterRestore, entry, attribute);
		}

		/// <summary>
		/// True when an entry with this entry's parent DN exists in the same backup.
		/// </summary>
		protected bool itemIsHasParent(RestoreItem item)
		{
			if (getEntryParentById(item.EntryId) != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The new item carries the entry's backup and entry ids, and every attribute is offered to
		/// filterRestore before the item is appended.
		/// </summary>
		private RestoreItem itemsAddEntry(Entry entry)
		{
			RestoreItem item = new RestoreItem();
			item.BackupId = entry.BackupId;
			item.EntryId = entry.Id;
			foreach (Attribute attribute in entry.Attributes)
			{
				this.itemAddAttribute(item, entry, attribute);
			}
			this.itemsAdd(item);
			return item;
		}
		/// <summary>
		/// Assumes a backed-up parent exists; addParents checks itemIsHasParent before calling it.
		/// </summary>
		protected void itemsAddParent(RestoreItem item)
		{
			Entry parent = getEntryParentById(item.EntryId);
			itemsAddEntry(parent);
		}

		protected void itemsAdd(RestoreItem item)
		{
			items.Add(item);
			state.ItemsTotalCount = items.Count;
		}

		protected bool itemsIsContainsParent(RestoreItem item)
		{
			Entry parent = getEntryParentById(item.EntryId);
			if (parent != null)
			{
				return itemsIsContainsEntryId(parent.Id);
			}
			return false;
		}

		protected bool itemsIsContainsEntry(Entry entry)
		{
			return itemsIsContainsEntryId(entry.Id);
		}

		protected bool itemsIsContainsEntryId(long id)
		{
			if (itemsGetByEntryId(id) != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Linear search; returns the first match or null.
		/// </summary>
		protected RestoreItem itemsGetByEntryId(long id)
		{
			foreach (RestoreItem item in this.items)
			{
				if (item.EntryId == id)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// A parent id of 0 returns the root items.
		/// </summary>
		protected IList<RestoreItem> itemsGetChildrens(long parentEntryId)
		{
			IList<RestoreItem> itemsChildrens = new List<RestoreItem>();
			foreach (RestoreItem item in this.items)
			{
				if (item.ParentEntryId == parentEntryId)
				{
					itemsChildrens.Add(item);
				}
			}
			return itemsChildrens;

		}

		protected IList<RestoreItem> itemsGetByPass(int pass)
		{
			IList<RestoreItem> itemsByPass = new List<RestoreItem>();
			foreach (RestoreItem item in this.items)
			{
				if (item.Pass == pass)
				{
					itemsByPass.Add(item);
				}
			}
			return itemsByPass;
		}

		/// <summary>
		/// False when the entry has no parent in the backup.
		/// </summary>
		protected bool directoryIsContainsParent(RestoreItem item)
		{
			Entry parent = getEntryParentById(item.EntryId);
			if (parent != null)
			{
				return directoryIsContainsEntry(parent);
			}
			return false;
		}

		/// <summary>
		/// Existence test by trying to open the entry; any failure counts as absent and is logged.
		/// </summary>
		protected bool directoryIsContainsEntry(Entry entry)
		{
			try
			{
				this.directoryOpenEntry(entry);
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Any open failure leads to a create attempt; only an ADException from the create is
		/// rewrapped with the entry's id and DN, and other exceptions pass up unchanged.
		/// </summary>
		protected DirectoryEntry directoryOpenOrCreateEntry(Entry entry)
		{
			try
			{
				return this.OpenDirEntry(entry, branch.UserName, branch.Password);
			}
			catch
			{
				try
				{
					return this.CreateDirEntry(entry, branch.UserName, branch.Password);
				}
				catch (ADException ex)
				{
					Logger.LogException(ex);
					throw new ADException("Error open or create entry ID=" + entry.Id + " DN=" + entry.DN + "(" + ex.Message + ")");
				}
			}
		}

		protected DirectoryEntry directoryOpenEntry(Entry entry)
		{
			try
			{
				return this.OpenDirEntry(entry, branch.UserName, branch.Password);
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
				throw new ADException("Error opeing entry ID=" + entry.Id + " DN=" + entry.DN + "(" + ex.Message + ")");
			}
		}

		protected DirectoryEntry directoryCreateEntry(Entry entry)
		{
			try
			{
				return this.CreateDirEntry(entry, this.branch.UserName, this.branch.Password);
			}
			catch (Exception ex)
			{
				Logger.LogMessage("Error creating entry Name: " + entry.DN + "  ObjectGUID: " + entry.ObjectGUID + "  EntryId: " + entry.Id + "  SchemaClassName: " + entry.SchemaClassName, System.Reflection.MethodBase.GetCurrentMethod());
				Logger.LogException(ex);
				throw new ADException("Error creating entry ID=" + entry.Id + " DN=" + entry.DN + "(" + ex.Message + ")");
			}
		}
		/// <summary>
		/// This method restores a particular attribute of a AD entry
		/// </summary>
		/// <param name="domainEntry">ADEntry myapplication.domain.com/....,dc=myapplication,dc=com</param>
		/// <param name="dirEntry">AD Entry of CN=ImangeUser...OU=CITY</param>
		/// <param name="attr">Attribute to be restored</param>
		public void directoryRestoreAttribute(DirectoryEntry domainEntry, DirectoryEntry dirEntry, Attribute attr)
		{
			try
			{
				if (attr.Name.Equals("objectClass", StringComparison.CurrentCultureIgnoreCase))
				{
					return;
				}

				int valCount = 0;
				foreach (AttributeValue val in attr.Values)
				{
					var md = new ObjectMarshaller.MarshallingData();
					md.AdsType = val.Type;
					md.Data = (string)(val.Value);

					object v = ObjectMarshaller.UnmarshalValue(md);
					// Only this attribute is reloaded, which drops any uncommitted cached change
					// to it before the comparison.
					dirEntry.RefreshCache(new string[] { attr.Name });
					bool suceed = true;

					#region add attributes as events

					try
					{
						if (attr.Name.Equals("distinguishedName", StringComparison.CurrentCultureIgnoreCase))
						{
							String dn = v.ToString();
							string cn = dn.Replace("\\,", "\\2C").Split(',')[0].Replace("\\2C", "\\,");
							if (cn.Contains("\\0ACNF:"))
							{
								cn = cn.Substring(0, cn.IndexOf("\\0ACNF:"));
							}
							if (!dirEntry.Properties[attr.Name].Value.ToString().Equals(dn, StringComparison.CurrentCultureIgnoreCase))
							{
								var parentEntry = getEntryParentById(attr.EntryId);
								if (parentEntry.DN.EndsWith("/" + dirEntry.Parent.Properties[attr.Name].Value.ToString(), StringComparison.CurrentCultureIgnoreCase))
								{
									dirEntry.Rename(cn);
								}
								else
								{
									DirectoryEntry ReadEntry = OpenDirEntry(parentEntry, this.branch.UserName, this.branch.Password);
									
                    ReadEntry.RefreshCache();
                    if (dirEntry.Name.Equals(cn, StringComparison.CurrentCultureIgnoreCase))
                      dirEntry.MoveTo(ReadEntry);
                    else
                      dirEntry.MoveTo(ReadEntry, cn);
								}
								dirEntry.CommitChanges();
							}

							suceed = false;
						}

						if (attr.Name.Equals("cn", StringComparison.CurrentCultureIgnoreCase))
						{
							string newName = string.Format("cn={0}", v.ToString().Replace(",", "\\,"));
							if (newName.Contains("\nCNF:"))
							{
								newName = newName.Substring(0, newName.IndexOf("\nCNF:"));
							}
							if (!dirEntry.Name.Equals(newName, StringComparison.CurrentCultureIgnoreCase))
							{
								dirEntry.Rename(newName);
								dirEntry.CommitChanges();
							}

							suceed = false;
						}
						if (attr.Name.Equals("name", StringComparison.CurrentCultureIgnoreCase))
						{
							string newName = v.ToString();
							if (newName.Contains("\nCNF:"))
							{
								newName = newName.Substring(0, newName.IndexOf("\nCNF:"));
							}
							if (!dirEntry.Properties[attr.Name].Value.ToString().Equals(newName, StringComparison.CurrentCultureIgnoreCase))
							{
								dirEntry.Rename(newName);
								dirEntry.CommitChanges();
							}

							suceed = false;
						}

						if (attr.Name.Equals("member", StringComparison.CurrentCultureIgnoreCase))
						{
							suceed = IsUserExist(domainEntry, Convert.ToString(v));
						}

						if (attr.Name.Equals("memberOf", StringComparison.CurrentCultureIgnoreCase))
						{
							suceed = false;

							DirectoryEntry ParentGroup = new DirectoryEntry(branch.Url.Substring(0, branch.Url.LastIndexOf("/") + 1) + Convert.ToString(v), branch.UserName, branch.Password);

							string mls = dirEntry.Path.Substring(dirEntry.Path.LastIndexOf("/") + 1);
							// An index of -1 is never in range, so SetAttribute appends the member
							// instead of overwriting another member of the group; a member already
							// there is left alone (adding it again fails and would stop the other groups).
							if (!ParentGroup.Properties["member"].Contains(mls))
							{
								SetAttribute(ParentGroup, "member", -1, mls);
								ParentGroup.CommitChanges();
							}
						}

						if (attr.Name.Equals("accountexpires", StringComparison.CurrentCultureIgnoreCase))
						{
							if (md.Data == "9223372032559808511")
							{
								md.Data = "0";
							}
							v = ObjectMarshaller.UnmarshalValue(md);
						}

						if (suceed)
						{
							SetAttribute(dirEntry, attr.Name, valCount++, v);
							dirEntry.CommitChanges();

						}
					}
					catch (Exception ex)
					{
						// Rethrown so the first failing value ends the attribute; the outer
						// handlers pass ADException through and wrap anything else with the same
						// message.
						throw ex;
					}

					#endregion
				}
			}
			catch (ADException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new ADException(ex.Message);
			}
		}

		/// <summary>
		/// Searches below the given root, by the default subtree scope, for an object with exactly
		/// this DN; true when at least one result comes back, whatever the object's class.
		/// </summary>
		private bool IsUserExist(DirectoryEntry domainDE, string userDN)
		{
			using (DirectorySearcher search = new DirectorySearcher(domainDE))
			{
				search.Filter = "(distinguishedName=" + EscapeLdapFilterValue(userDN) + ")";
				using (SearchResultCollection results = search.FindAll())
				{
					var ins = false;
					if (results.Count > 0)
					{
						ins = true;
					}
					return ins;
				}
			}
		}

		/// <summary>
		/// Escapes the characters that would change an LDAP filter: "CN=Ann (NY)" becomes "CN=Ann
		/// \28NY\29" and a backslash becomes "\5c". Null or empty input is returned as is.
		/// </summary>
		private static string EscapeLdapFilterValue(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			StringBuilder escaped = new StringBuilder();
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\':
						escaped.Append("\\5c");
						break;
					case '*':
						escaped.Append("\\2a");
						break;
					case '(':
						escaped.Append("\\28");
						break;
					case ')':
						escaped.Append("\\29");
						break;
					case '\0':
						escaped.Append("\\00");
						break;
					default:
						escaped.Append(c);
						break;
				}
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Each call builds a new manager with the default restore rules; nothing is cached.
		/// </summary>
		protected FilterManager filterCreateRestore()
		{
			FilterManager filterManager = new FilterManager();
			filterManager.SetDefaultRestore();
			return filterManager;
		}

		protected FilterManager filterCreateLinkTo()
		{
			FilterManager filterManager = new FilterManager();
			filterManager.SetDefaultLinkTo();
			return filterManager;
		}

		protected FilterManager filterCreateLinkFrom()
		{
			FilterManager filterManager = new FilterManager();
			filterManager.SetDefaultLinkFrom();
			return filterManager;
		}

		protected long getBackUpID()
		{
			return DAOFactory.Instance.RestoreItemDao.getBackUpID();
		}

		/// <summary>
		/// Throws only on a null list; an empty list is returned.
		/// </summary>
		protected IList<RestoreItem> backendGetItemsByBackupId(long backupId)
		{
			IList<RestoreItem> items = DAOFactory.Instance.RestoreItemDao.GetListByBackupId(backupId);
			if (items == null)
			{
				throw new ADException("Restore items of backup not found in database BackupId=" + backupId);
			}
			return items;
		}

		/// <summary>
		/// Throws ADException naming the missing backup or branch, so callers never get a null
		/// branch.
		/// </summary>
		protected Branch backendGetBranchByBackupId(long backupId)
		{
			BackupData backup = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
			if (backup == null)
			{
				throw new ADException("Backup not found in database BackupId=" + backupId);
			}
			Branch branch = DAOFactory.LazyInstance.BranchDao.RetrieveById(backup.BranchId);
			if (branch == null)
			{
				throw new ADException("Branch not found in database BranchId=" + backup.BranchId);
			}
			return branch;
		}

		/// <summary>
		/// Throws instead of returning null, so callers up to restoreEntries see a missing entry as
		/// an ADException.
		/// </summary>
		protected Entry entryGetById(long id)
		{
			Entry entry = DAOFactory.Instance.EntryDao.RetrieveById(id);
			if (entry == null)
			{
				throw new ADException("Entry not found in database EntryId=" + id);
			}
			return entry;
		}

		protected Attribute attributeGetById(long id)
		{
			Attribute attribute = DAOFactory.Instance.AttributeDao.RetrieveById(id);
			if (attribute == null)
			{
				throw new ADException("Attribute not found in database AttributeId=" + id);
			}
			return attribute;
		}

		/// <summary>
		/// The entry itself must exist, or this throws; a parent DN not present in the same backup
		/// returns null.
		/// </summary>
		protected Entry getEntryParentById(long id)
		{
			Entry entryCurrent = this.entryGetById(id);
			Entry parent = DAOFactory.Instance.EntryDao.SearchByDn(entryCurrent.ParentDN, entryCurrent.BackupId);
			return parent;
		}

		/// <summary>
		/// Writes to the LogData store read with the restore, separate from the Logger file log.
		/// </summary>
		protected void logMessage(string message)
		{
			DAOFactory.Instance.LogDataDao.Add(new LogData(message));
		}

		/// <summary>
		/// Sets a flag that StartEntryRestore and the pass and link loops check between items. A
		/// running restore shows stopping until it ends, then canceled.
		/// </summary>
		public void Cancel()
		{
			canceled = true;
			// Only a running restore moves to stopping; any other status is left as it is.
			if (state.Status == WorkerState.WorkerStatus.PROCESSING)
				state.Status = WorkerState.WorkerStatus.STOPPING;
			logMessage("Restore is canceled...");
		}
		public WorkerState State
		{
			get
			{
				return state;
			}
		}

		/// <summary>
		/// Dependency edge between two planned entries: the "from" entry needs the "to" entry
		/// restored in an earlier pass.
		/// </summary>
		protected class RestoreItemLink
		{
			public long entryFromId;
			public long entryToId;
			public RestoreItemLink(long entryFromId, long entryToId)
			{
				this.entryFromId = entryFromId;
				this.entryToId = entryToId;
			}
			public long EntryFromId
			{
				get { return this.entryFromId; }
			}
			public long EntryToId
			{
				get { return this.entryToId; }
			}

		}

		/// <summary>
		/// A linked entry found through an attribute value, kept with the filter options that
		/// decide whether its children are planned too.
		/// </summary>
		protected class EntryLink
		{
			public Entry entry;
			public FilterOptions filterOptions;
			public EntryLink(Entry entry, FilterOptions filterOptions)
			{
				this.entry = entry;
				this.filterOptions = filterOptions;
			}
			public Entry Entry
			{
				get { return this.entry; }
			}
			public FilterOptions Options
			{
				get { return this.filterOptions; }
			}
		}
	}
}
