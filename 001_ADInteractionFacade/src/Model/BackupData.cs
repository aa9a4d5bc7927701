/*
 * A serializable record of one backup: an id, a branch id, a creation time, a list of Entry
 * objects held in Branches, and completion and restore flags.
 */
using System;
using System.Collections.Generic;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class BackupData
    {
        private long id;
        private long branchId;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Defaults to the local time when the instance is created; callers assign Date to record a
        /// different time.
        /// </summary>
        private DateTime date = DateTime.Now;

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        
        private IList<Entry> branches = new List<Entry>();
        public IList<Entry> Branches
        {
            get { return branches; }
            set { branches = value; }
        }
        public long BranchId
        {
            get { return branchId; }
            set { branchId = value; }
        }

        private bool isComplete;
        public bool IsComplete
        {
            get { return isComplete; }
            set { isComplete = value; }
        }

        private bool isRestoring;
        public bool IsRestoring
        {
            get { return isRestoring; }
            set { isRestoring = value; }
        }

        public string ToDisplayString()
        {
            // For example, id 12 gives "Backup #12 " followed by the date in the current culture's
            // default format.
            string s="Backup #"+id + " " + date.ToString();
            return s;
        }
    }
}
