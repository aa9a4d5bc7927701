/*
 * A serializable pair of GUID strings, Guid and GuidNew, with a record id. Both strings are stored
 * as given, with no parsing or format check.
 */
using System;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class RestoreItemGuid
    {
        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        private string guid;
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        private string guidNew;
        public string GuidNew
        {
            get { return guidNew; }
            set { guidNew = value; }
        }
    }
}
