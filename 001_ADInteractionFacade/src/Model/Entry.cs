/*
 * A serializable node of a backed-up directory tree. It holds a DN, a parent DN, a schema class, a
 * GUID, deletion details and flags, plus lists of its attributes and child entries. SetProperties
 * copies the scalar properties from another entry, and ToDisplayString shortens the DN through
 * DnUtils.
 */
using System;
using System.Collections.Generic;
using ADInteractionFacade.ActiveDirectory;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class Entry
    {
        private long id;

        /// <summary>
        /// These public fields are separate from Id and are not copied by SetProperties.
        /// </summary>
        public long refEntryId;
        public long refParentEntryId;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        private long backupId;
        public long BackupId
        {
            get { return backupId; }
            set { backupId = value; }
        }
        private string dn;
        public string DN
        {
            get { return dn; }
            set { dn = value; }
        }
        private string parentDN;
        public string ParentDN
        {
            get { return parentDN; }
            set { parentDN = value; }
        }
        /// <summary>
        /// Attributes and Children both start as empty lists, so they are non-null unless a caller
        /// assigns null.
        /// </summary>
        private IList<Attribute> attributes = new List<Attribute>();
        public IList<Attribute> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        private string schemaClassName;
        public string SchemaClassName
        {
            get { return schemaClassName; }
            set { schemaClassName = value; }
        }
        private long branchId;
        public long BranchId
        {
            get { return branchId; }
            set { branchId = value; }
        }
        private IList<Entry> children = new List<Entry>();
        public IList<Entry> Children
        {
            get { return children; }
            set { children = value; }
        }
        private string objectGUID;
        public string ObjectGUID
        {
            get { return objectGUID; }
            set { objectGUID = value; }
        }

        private string deletedDN;
        public string DeletedDN
        {
            get { return deletedDN; }
            set { deletedDN = value; }
        }

        private DateTime deletionDate;
        public DateTime DeletionDate
        {
            get { return deletionDate; }
            set { deletionDate = value; }
        }

        private bool isGPO;
        public bool IsGPO
        {
            get { return isGPO; }
            set { isGPO = value; }
        }

        private int filterBackup;

        public int FilterBackup
        {
            get { return filterBackup; }
            set { filterBackup = value; }
        }

        /// <summary>
        /// Copies scalar values only. Attributes, Children and the public ref fields keep their
        /// current contents, so the two entries do not end up sharing lists.
        /// </summary>
        public void SetProperties(Entry a)
        {
            Id = a.Id;
            DN = a.DN;
            ParentDN = a.ParentDN;
            DeletedDN = a.DeletedDN;
            ObjectGUID = a.ObjectGUID;
            DeletionDate = a.DeletionDate;
            BackupId = a.BackupId;
            BranchId = a.BranchId;
            SchemaClassName = a.SchemaClassName;
            IsGPO = a.IsGPO;
            FilterBackup = a.FilterBackup;
        }

        public string ToDisplayString()
        {
            // Passes dn to DnUtils.ExtractShortDn unchanged, including when it is null.
            string dnS = ADInteractionManager.ActiveDirectory.DnUtils.ExtractShortDn(dn);
            return dnS;
        }
    }
}
