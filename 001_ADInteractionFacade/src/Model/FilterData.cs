/*
 * A serializable triple of backup, entry and attribute ids, with an Id of its own. Each property
 * is a plain accessor, so nothing here checks that the ids refer to existing records.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class FilterData
    {
        private long id;
        private long backupId;
        private long entryId;
        private long attributeId;

        public FilterData()
        {
        }

        /// <summary>
        /// Sets the three linked ids and leaves Id at 0. The parameterless constructor leaves all
        /// four at 0.
        /// </summary>
        public FilterData(long backupId, long entryId, long attributeId)
        {
            this.backupId = backupId;
            this.entryId = entryId;
            this.attributeId = attributeId;
        }

        public long Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public long BackupId
        {
            get
            {
                return backupId;
            }

            set
            {
                backupId = value;
            }
        }

        public long EntryId
        {
            get
            {
                return entryId;
            }

            set
            {
                entryId = value;
            }
        }

        public long AttributeId
        {
            get
            {
                return attributeId;
            }

            set
            {
                attributeId = value;
            }
        }
    }
}
