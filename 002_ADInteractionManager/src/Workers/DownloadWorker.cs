using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace ADInteractionManager.Workers
{
    /// <summary>
    /// Moves one backup between the database and a .bin file in either direction. The status
    /// property reads 0x0001 while a download runs, 0x0002 while an upload runs, and 0 when idle.
    /// </summary>
    class DownloadWorker
    {
        public int downLoadStatus;
        public int Domain_Id;
        public int DownLoadBackupStatus
        {
            get { return downLoadStatus; }
            set { downLoadStatus = value; }
        }
        public DownloadWorker() { }
        public DownloadWorker(int DomainID)
        {
            this.Domain_Id = DomainID;
        }

        #region Backup to Stream
        protected void deleteFile()
        {
            try
            {
                foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.bin"))
                {
                    FileInfo delFile = new FileInfo(file);
                    delFile.Delete();
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        protected string getFileName()
        {
            try
            {
                // Only the first match is used. This relies on deleteFile having left a single
                // .bin in the base directory.
                string[] fileNames = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.bin");
                if (fileNames.Length > 0)
                {
                    return fileNames[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                throw e;
            }
        }

        private string getBackupFileName(ADDomainAccount account, BackupData backup)
        {
            // The pattern is controller-domain.day-month-year.hour-minute in 24-hour time. Only
            // dashes and dots separate the parts, so no colon reaches the file name.
            return account.DomainController + "-" + account.DomainName + "." + backup.Date.ToString("dd-MM-yyyy.HH-mm");
        }

        protected void BackupToStream(BackupData data)
        {
            int FirstBlockSize = 1000;
            int counter = 0;
            FileStream filestream = null;
            BinaryFormatter serializer = new BinaryFormatter();

            try
            {
                ADDomainAccount account = DAOFactory.LazyInstance.DomainAccountDao.RetrieveById(this.Domain_Id);
                // Delete old backup files from the basedirectory
                deleteFile();

                // Locate the server settings file
                String strSavePath = AppDomain.CurrentDomain.BaseDirectory;
                // LastIndexOf gives -1 when the base directory does not contain
                // "ADInteractionManager". Substring then throws, the catch below logs it, and no
                // file is written.
                strSavePath = strSavePath.Substring(0, strSavePath.LastIndexOf("ADInteractionManager")).ToString();
                strSavePath = strSavePath+"\\Scripts\\ServerSettings.XML";

                XmlDocument orderDoc = new XmlDocument();
                orderDoc.Load(strSavePath);

                // Getting the "Settings" root element
                XmlNodeList detailList = orderDoc.SelectNodes("Settings");
                string savePath = string.Empty;
                // If several nodes match, only the last one's value is kept.
                foreach (XmlNode detailNode in detailList)
                {
                    savePath = detailNode["SererName"].InnerText;
                }
                // For the settings(save path) available in Scripts\ServerSettings.xml backup will be saved at that folder path. 
                // If Settings(save path) is not available then backup will be saved in Basedirectory.
                if (savePath != "")
                {
                    // FileMode.Create overwrites an existing file of the same name. Because the
                    // name is built to the minute, two backups with the same domain and timestamp
                    // replace each other.
                    filestream = new FileStream(savePath + @"\" + getBackupFileName(account, data) + ".bin", FileMode.Create, FileAccess.Write, FileShare.None);
                }
                else
                {
                    filestream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\" + getBackupFileName(account, data) + ".bin", FileMode.Create, FileAccess.Write, FileShare.None);
                }
                // Save backupdata object to stream
                serializer.Serialize(filestream, data);

                // Get an IList of all the entries matching the backup data id.
                IList<Entry> entryIDs = DAOFactory.LazyInstance.EntryDao.RetrieveByBackup(data, false);
                List<Entry> entries = new List<Entry>(FirstBlockSize);

                foreach (Entry entry in entryIDs)
                {
                    IList<ADInteractionFacade.Model.Attribute> attributes = DAOFactory.LazyInstance.AttributeDao.RetrieveByEntry(entry);
                    foreach (ADInteractionFacade.Model.Attribute attribute in attributes)
                    {
                        attribute.Values = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attribute);
                    }
                    entry.Attributes = attributes;
                    entries.Add(entry);
                    counter++;
                    //We send data in smaller batches, when we reach a particular size, we send the block of data.
                    if (counter == FirstBlockSize)
                    {
                        serializer.Serialize(filestream, entries);
                        entries = new List<Entry>(FirstBlockSize);
                        counter = 0;
                    }
                }

                //Add the remaining entries to the list. 
                //This will serialize the final block with less than FirstBlockSize entries.
                if (entries.Count > 0)
                {
                    serializer.Serialize(filestream, entries);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so DoDownloadBackup always resets the
                // status, even when the file is incomplete.
                Logger.LogException(ex);
            }
            finally
            {
                //clean up resources
                if (filestream != null)
                {
                    filestream.Close();
                    filestream.Dispose();
                }
            }
        }

        public void DoDownloadBackup(Object backupId)
        {
            DownLoadBackupStatus = 0x0001;
            // The cast unboxes, so backupId must be a boxed Int64. A boxed int throws
            // InvalidCastException before the status is reset.
            BackupData data = DAOFactory.LazyInstance.BackupDataDao.RetrieveById((Int64)backupId);
            this.BackupToStream(data);
            DownLoadBackupStatus = 0;
        }
        #endregion

        #region Backup from Stream
        /// <summary>
        /// Deserializes the backup data from the temporary stream file.
        /// This is created after the download from the client.
        /// Because of the size of the data, we use this mechanism
        /// instead of simply using web-service.
        /// </summary>
        public void BackupFromStream(Int64 branchId)
        {
            int FirstBlockSize = 2000;

            BackupData data = null;

            //We use a stream because the data we need to seriailze is binary in some cases
            int buffer = 1024 * 1024 * 8;
            FileStream filestream = null;
            BinaryFormatter deserializer = new BinaryFormatter();
            // The uploaded file comes from a client: only the types an export writes are read.
            deserializer.Binder = new BackupFileBinder();

            DataTable entryTable = new DataTable();
            DataTable attributeTable = new DataTable();
            DataTable attributeValueTable = new DataTable();

            //Define our virtual data tables objects
            entryTable = new DataTable();
            entryTable.Columns.Add("f_branch_id", typeof(Int32));
            entryTable.Columns.Add("f_backup_id", typeof(Int32));
            entryTable.Columns.Add("f_parent_dn", typeof(String));
            entryTable.Columns.Add("f_schema_class", typeof(String));
            entryTable.Columns.Add("f_guid", typeof(String));
            entryTable.Columns.Add("f_dn", typeof(String));
            entryTable.Columns.Add("f_gpo", typeof(Int32));
            entryTable.Columns.Add("f_selectable", typeof(Int32));
            entryTable.Columns.Add("f_filter_backup", typeof(Int32));
            entryTable.Columns.Add("refEntryID", typeof(Int64));
            entryTable.Columns.Add("refParentEntryID", typeof(Int64));

            attributeTable = new DataTable();
            attributeTable.Columns.Add("f_name", typeof(String));
            attributeTable.Columns.Add("f_selectable", typeof(Int32));
            attributeTable.Columns.Add("f_filter_backup", typeof(Int32));
            attributeTable.Columns.Add("refEntryID", typeof(Int64));
            attributeTable.Columns.Add("refAttributeId", typeof(Int64));

            attributeValueTable = new DataTable();
            attributeValueTable.Columns.Add("f_value", typeof(String));
            attributeValueTable.Columns.Add("f_value_type", typeof(String));
            attributeValueTable.Columns.Add("f_selectable", typeof(Int32));
            attributeValueTable.Columns.Add("refAttributeId", typeof(Int64));
            attributeValueTable.Columns.Add("refAttributeValueId", typeof(Int64));

            Int64 currentObjectId = 1;
            Int64 currentAttrId = 1;
            Int64 currentAttrValueId = 1;
            try
            {
                // Read back temporary stream file

                filestream = new FileStream(getFileName(), FileMode.Open, FileAccess.Read, FileShare.Read, buffer);
                data = (BackupData)deserializer.Deserialize(filestream);
                // The id from the source database is dropped. The id used below for staging,
                // inserts and cleanup is whatever data holds after SaveOrUpdate, and the backup is
                // tied to the branch it is uploaded into.
                data.Id = 0;
                data.BranchId = branchId;

                //Save or update our backup data info information

                DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(data);

                //We need to initialize the table that stores the Backup Entities directly
                //This will prevent any issues from odd namespaces coming from the source backup database

                DAOFactory.LazyInstance.BackupDataDao.InitializeBackupStaging(data.Id);
                // If SaveOrUpdate or InitializeBackupStaging throws, this block is never entered,
                // so neither Delete nor ClearBackupStaging runs. The outer catch only logs.
                try
                {
                    // The file is one BackupData followed by List<Entry> blocks until the end of
                    // the stream. This only works because BackupToStream writes them in that
                    // order. The write block size of 1000 and the insert batch of 2000 do not need
                    // to match.
                    while (filestream.Position < filestream.Length)
                    {
                        List<Entry> entryList = (List<Entry>)deserializer.Deserialize(filestream);
                        foreach (Entry entry in entryList)
                        {
                            // The ref ids count from 1 across every block of this upload, so they
                            // are unique within it. The staging rows are linked only by these ids;
                            // refParentEntryId is always 0 here.
                            entry.refEntryId = currentObjectId;
                            entry.BranchId = branchId;
                            entry.BackupId = data.Id;
                            entry.refParentEntryId = 0;
                            entry.Id = 0;
                            currentObjectId++;

                            //add objects to our Entry object.

                            foreach (ADInteractionFacade.Model.Attribute attribute in entry.Attributes)
                            {
                                // entry.Id was set to 0 just above, so EntryId is always 0 here.
                                // The link to the entry is carried by refEntryId.
                                attribute.EntryId = entry.Id;
                                attribute.refAttributeId = currentAttrId;
                                attribute.refEntryId = entry.refEntryId;
                                attribute.Id = 0;
                                currentAttrId++;

                                foreach (AttributeValue attributeValue in attribute.Values)
                                {
                                    attributeValue.AttributeId = attribute.Id;
                                    attributeValue.refAttributeId = attribute.refAttributeId;
                                    attributeValue.refAttributeValueId = currentAttrValueId;
                                    attributeValue.Id = 0;
                                    currentAttrValueId++;

                                    DataRow drAV = attributeValueTable.NewRow();
                                    drAV["f_value"] = attributeValue.Value.ToString();
                                    drAV["f_value_type"] = attributeValue.Type;
                                    drAV["f_selectable"] = 0;
                                    drAV["refAttributeId"] = attributeValue.refAttributeId;
                                    drAV["refAttributeValueID"] = attributeValue.refAttributeValueId;

                                    attributeValueTable.Rows.Add(drAV);
                                }

                                DataRow dr1 = attributeTable.NewRow();
                                dr1["f_name"] = attribute.Name;
                                dr1["f_selectable"] = 0;
                                dr1["f_filter_backup"] = 0;
                                dr1["refEntryID"] = attribute.refEntryId;
                                dr1["refAttributeId"] = attribute.refAttributeId;

                                attributeTable.Rows.Add(dr1);
                            }

                            //Create our DataTable rows first so that the BackupDataDao.BulkInsert()
                            //function knows about the context of the data

                            DataRow dr = entryTable.NewRow();
                            dr["f_branch_id"] = entry.BranchId;
                            dr["f_backup_id"] = entry.BackupId;
                            dr["f_parent_dn"] = entry.ParentDN;
                            dr["f_schema_class"] = entry.SchemaClassName;
                            dr["f_guid"] = entry.ObjectGUID;
                            dr["f_dn"] = entry.DN;
                            dr["f_gpo"] = entry.IsGPO == true ? 1 : 0;
                            dr["f_selectable"] = 0;
                            dr["f_filter_backup"] = 0;
                            dr["refEntryID"] = entry.refEntryId;
                            dr["refParentEntryID"] = entry.refParentEntryId;
                            entryTable.Rows.Add(dr);

                            //Once we reach the block size, we insert this data buffer into the database

                            if (entryTable.Rows.Count % FirstBlockSize == 0)
                            {
                                DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, entryTable, 0);
                                entryTable.Clear();
                                DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, attributeTable, 1);
                                attributeTable.Clear();
                                DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, attributeValueTable, 2);
                                attributeValueTable.Clear();
                            }
                        }
                    }

                    //Final check for any data in the table

                    if (entryTable.Rows.Count > 0)
                    {
                        DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, entryTable, 0);
                        entryTable.Clear();
                        DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, attributeTable, 1);
                        attributeTable.Clear();
                        DAOFactory.LazyInstance.BackupDataDao.BulkInsert(data.Id, attributeValueTable, 2);
                        attributeValueTable.Clear();
                    }

                    //We send the sql process command to save our processed results into our main database
                    DAOFactory.LazyInstance.BackupDataDao.SaveStagingUpdates(data.Id);
                }
                catch (Exception e)
                {
                    //if there is an error, cancel the operation by deleting the backup data
                    DAOFactory.LazyInstance.BackupDataDao.Delete(data);
                    // The outer catch logs this and does not rethrow, so UploadBackUp still resets
                    // the status to 0.
                    throw e;
                }
                finally
                {
                    //Finalization code, we have to make sure this function is called so that staging tables can be freed

                    DAOFactory.LazyInstance.BackupDataDao.ClearBackupStaging(data.Id);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            finally
            {
                //clean up resources
                if (filestream != null)
                {
                    filestream.Close();
                    filestream.Dispose();
                }
            }
        }

        public void UploadBackUp(Object branchId)
        {
            downLoadStatus = 0x0002;
            // branchId must be a boxed long for the same reason, or the status stays at 0x0002.
            this.BackupFromStream((long)branchId);
            downLoadStatus = 0;
        }

        /// <summary>
        /// Binds only the types BackupToStream writes: the backup, its entries, attributes and
        /// values, and lists and arrays of them. Any other type in the file is refused.
        /// </summary>
        private sealed class BackupFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // A name that cannot be resolved gives null. It then matches nothing below and is
                // refused with the same exception.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type element = type != null && type.IsArray ? type.GetElementType() : type;
                if (element != null && element.IsGenericType && element.GetGenericTypeDefinition() == typeof(List<>))
                {
                    element = element.GetGenericArguments()[0];
                }
                // One array level or one List<T> has already been unwrapped, so List<Entry>,
                // Entry[] and List<Entry>[] pass here. Dictionaries, other generics and deeper
                // nesting are refused.
                if (element == typeof(BackupData) || element == typeof(Entry) || element == typeof(ADInteractionFacade.Model.Attribute) || element == typeof(AttributeValue))
                {
                    return type;
                }
                throw new SerializationException("Type not allowed in a backup file: " + typeName);
            }
        }
        #endregion
    }
}
