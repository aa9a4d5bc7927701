/*
 * A serializable link from a restore item to one attribute: its own id, plus the entry id and
 * attribute id that RestoreItem.setAttribute fills in.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class RestoreItemAttribute
    {
        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        private long entryId;
        public long EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }
        private long attributeId;
        public long AttributeId
        {
            get { return attributeId; }
            set { attributeId = value; }
        }
    }
}
