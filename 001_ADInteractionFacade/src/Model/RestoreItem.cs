/*
 * A serializable description of one entry to restore from a backup, with the chosen attributes
 * kept as RestoreItemAttribute records. SetAttribute first asks the FilterManager whether the
 * entry's DN and the attribute name match a filter. A match whose attribute may not be restored is
 * refused; otherwise the attribute is recorded once per attribute id. The boolean result tells the
 * caller whether anything was added or changed.
 */
using System;
using System.Collections.Generic;

using ADInteractionFacade.ActiveDirectory;
using ADInteractionFacade.Model;
using ADInteractionManager.ActiveDirectory;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class RestoreItem
    {
        public RestoreItem()
		{
			// -1 marks no parent entry; the other ids default to 0.
			ParentEntryId = -1;
		}
        private long id;
        private long backupId;
        private long entryId;
        private long parentEntryId;
        private int pass;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        public long BackupId
        {
            get { return backupId; }
            set { backupId = value; }
        }
        public long EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }

        public long ParentEntryId
        {
            get { return parentEntryId; }
            set { parentEntryId = value; }
        }


        public int Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        /// <summary>
        /// Returns false when a matching filter forbids restoring the attribute. When no filter
        /// matches, the attribute goes straight to setAttribute.
        /// </summary>
        public bool SetAttribute(FilterManager filterManager, Entry entry, Attribute attribute)
        {
            FilterEntry filterEntry;
            FilterAttribute filterAttribute;
            if (filterManager.MatchEntry(entry.DN, attribute.Name, out filterEntry, out filterAttribute) == true)
            {
                if (filterAttribute.IsCanRestore == false)
                {
                    return false;
                }
            }
            return setAttribute(entry, attribute);
        }

        /// <summary>
        /// For example, the first call for attribute 7 adds a record with this EntryId and
        /// AttributeId 7 and returns true. A repeat call finds that record and returns false,
        /// unless EntryId changed in between, in which case the record is updated and true is
        /// returned.
        /// </summary>
        protected bool setAttribute(Entry entry, Attribute attribute)
        {
            bool isChanged = false;
            RestoreItemAttribute restoreItemAttribute = getAttributeByAttributeId(attribute.Id);
            if (restoreItemAttribute == null)
            {
                restoreItemAttribute = new RestoreItemAttribute();
                Attributes.Add(restoreItemAttribute);
                isChanged = true;
            }
            // The lookup matched by attribute id, so the AttributeId test differs only for a newly
            // created record; the EntryId test catches a changed EntryId.
            if(restoreItemAttribute.EntryId != EntryId || restoreItemAttribute.AttributeId!=attribute.Id)
            {
                restoreItemAttribute.EntryId = EntryId;
                restoreItemAttribute.AttributeId = attribute.Id;
                isChanged = true;                
            }
            return isChanged;
        }


        /// <summary>
        /// A linear search that returns the first record with this attribute id, or null when there
        /// is none.
        /// </summary>
        protected RestoreItemAttribute getAttributeByAttributeId(long attributeId)
        {
            foreach (RestoreItemAttribute ria in attributes)
            {
                if (ria.AttributeId == attributeId)
                {
                    return ria;
                }
            }
            return null;
        }

        private IList<RestoreItemAttribute> attributes = new List<RestoreItemAttribute>();
        public IList<RestoreItemAttribute> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
}
